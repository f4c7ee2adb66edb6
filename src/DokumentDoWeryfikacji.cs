/*
 * Loads one document header and its positions from SQL Server so they can be checked, using two
 * parallel query paths: the Nexo methods read the ModelDanychContainer tables and the GT methods
 * read the dok__ and tw__ tables. Each document loader runs one parameterised query. It maps the
 * row through ObiektZReadera into a temporary DokumentDoWeryfikacji, copies selected fields onto
 * the current instance, then asks PozycjeDokumentu for the positions on the same connection.
 * ObiektZReadera relies on SqlDataHelper to turn DBNull into defaults, so every query feeding it
 * must return the same column aliases. ItemObject is a separate key/value pair whose text and hash
 * come from its key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;

namespace i_Kontrola
{
    /// <summary>
    /// Mutable holder for one document header and its positions. Create it with the parameterless
    /// constructor, then call one of the two loader methods below to fill it in place.
    /// </summary>
    public class DokumentDoWeryfikacji
    {
        private int _id_dokumentu;
        private int _id_magazynu;
        private string _NrDokumentu;
        private string _OsobaKontaktowa;
        private string _Odebral;
        private string _Wystawil;
        /// <summary>
        /// Stays null until a loader finds the document; the loaders then assign a
        /// PozycjeDokumentu, which is itself a List&lt;PozycjaDokumentu&gt;.
        /// </summary>
        private List<PozycjaDokumentu> _Pozycje;
        /// <summary>
        /// Holds status text taken from a name column, not the numeric
        /// PozycjaDokumentu.StatusPozycji used for positions.
        /// </summary>
        private string _Status;
        private string _Uwagi;

        private string _Flaga;
        private string _Kategoria;
        private string _Wprowadzający;

        public int id_dokumentu
        {
            get
            {
                return _id_dokumentu;
            }
            set
            {
                _id_dokumentu = value;
            }
        }

        public int id_magazynu
        {
            get
            {
                return _id_magazynu;
            }
            set
            {
                _id_magazynu = value;
            }
        }

        public string NrDokumentu
        {
            get
            {
                return _NrDokumentu;
            }
            set
            {
                _NrDokumentu = value;
            }
        }

        public string OsobaKontaktowa
        {
            get
            {
                return _OsobaKontaktowa;
            }
            set
            {
                _OsobaKontaktowa = value;
            }
        }

        public string Wystawil
        {
            get
            {
                return _Wystawil;
            }
            set
            {
                _Wystawil = value;
            }
        }
        public string Odebral
        {
            get
            {
                return _Odebral;
            }
            set
            {
                _Odebral = value;
            }
        }

        public List<PozycjaDokumentu> Pozycje
        {
            get
            {
                return _Pozycje;
            }
            set
            {
                _Pozycje = value;
            }
        }

        public string Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }

        public string Uwagi
        {
            get
            {
                return _Uwagi;
            }
            set
            {
                _Uwagi = value;
            }
        }

        public string Flaga
        {
            get
            {
                return _Flaga;
            }
            set
            {
                _Flaga = value;
            }
        }

        public string Kategoria
        {
            get
            {
                return _Kategoria;
            }
            set
            {
                _Kategoria = value;
            }
        }

        public string Wprowadzający
        {
            get
            {
                return _Wprowadzający;
            }
            set
            {
                _Wprowadzający = value;
            }
        }

        public DokumentDoWeryfikacji()
        {

        }

        /// <summary>
        /// Fills this instance from the Nexo tables. The connection must already be open, because
        /// ExecuteReader is called directly and nothing here opens or closes it. A MagId of -1
        /// turns off the warehouse filter; any other value must equal the document's MagazynId. If
        /// no row matches, the instance is left as it was, including any earlier Pozycje.
        /// </summary>
        public void DokumentDoWeryfikacjiNexo(ref SqlConnection myConn, int id_dokumentu, int MagId)
        {
            // Stays null when the query returns no row, which is the signal to skip the copy step
            // below.
            DokumentDoWeryfikacji _Dokument = null;

            SqlCommand Command = new SqlCommand();
            StringBuilder SqlQuery = new StringBuilder();

            // The LEFT JOINs keep the document even when its status, category or flag row is
            // missing; those names arrive as NULL and become empty strings in
            // SqlDataHelper.GetString. Every alias read by ObiektZReadera.DajDokzReader must
            // appear here, or GetOrdinal throws while mapping.
            SqlQuery.Append(@"
SELECT
	D.Id  AS id_dokumentu 
	,D.NumerWewnetrzny_PelnaSygnatura AS NrDokumentu 
	,D.Wystawil AS OsobaKontaktowa 
	,D.Wystawil AS Wystawil 
	,D.Odebral AS Odebral
	,D.MagazynId AS id_magazynu 
	,D.Tytul
	,D.Podtytul
	,D.Uwagi
	--,D.FlagHeader_Description
	,D.NumerReferencyjny
	,D.KategoriaDokumentuId
	,K.Nazwa AS [Kategoria]
	,D.StatusDokumentuId
	,S.Nazwa AS [Status]
	,D.Dokument_FlagaWlasna_Id
	,F.Nazwa AS Flaga
FROM ModelDanychContainer.Dokumenty D  
LEFT JOIN ModelDanychContainer.StatusyDokumentow S ON (S.id=D.StatusDokumentuId)
LEFT JOIN ModelDanychContainer.KategorieDokumentow K ON (K.Id=D.KategoriaDokumentuId)
LEFT JOIN ModelDanychContainer.FlagiWlasne F ON (F.Id=D.Dokument_FlagaWlasna_Id)
WHERE D.Id=@dok_Id AND (@id_magazynu=-1 OR D.MagazynId=@id_magazynu)
");

            Command.CommandText = SqlQuery.ToString();
            Command.CommandType = System.Data.CommandType.Text;
            Command.Parameters.AddWithValue("dok_Id", id_dokumentu);
            Command.Parameters.AddWithValue("id_magazynu", MagId);
            Command.Connection = myConn;

            // The reader is disposed at the end of this block, before the positions query runs on
            // the same connection. A SqlConnection normally allows only one open reader at a time,
            // so moving the positions call inside this block would fail.
            using (System.Data.IDataReader dataReader = Command.ExecuteReader())
            {
                // If several rows came back, each one replaces the previous result, so the last
                // row read wins.
                while (dataReader.Read())
                {
                    _Dokument = ObiektZReadera.DajDokzReader(dataReader);
                }
            }

            // Only the id, number, contact person and status are copied. id_magazynu, Uwagi,
            // Wystawil, Odebral, Flaga and Kategoria on this instance are not set here, even
            // though DajDokzReader read them.
            if (_Dokument != null)
            {
                this._id_dokumentu = _Dokument.id_dokumentu;
                this._NrDokumentu = _Dokument.NrDokumentu;
                this._OsobaKontaktowa = _Dokument.OsobaKontaktowa;
                this._Status = _Dokument.Status;
                // Positions are looked up by the copied id, so they belong to the row that won the
                // loop above. A throwaway PozycjeDokumentu is created only to call the loader.
                this._Pozycje = new PozycjeDokumentu().DajWszystkiePozycjeDokumentuNexo(ref myConn, this._id_dokumentu);
            }
        }

        /// <summary>
        /// Follows the same flow as the Nexo loader but reads dok__Dokument. The warehouse filter
        /// has no -1 wildcard, so MagId must equal dok_MagId exactly, and the positions come from
        /// DajWszystkiePozycjeDokumentuGT.
        /// </summary>
        public void DokumentDoWeryfikacjiGT(ref SqlConnection myConn, int id_dokumentu, int MagId)
        {
            DokumentDoWeryfikacji _Dokument = null;

            SqlCommand Command = new SqlCommand();
            StringBuilder SqlQuery = new StringBuilder();

            // Each fragment ends with a space, so the tokens stay separated when the pieces are
            // joined.
            SqlQuery.Append("select ");
            SqlQuery.Append("dok_Id AS id_dokumentu ");
            SqlQuery.Append(",dok_NrPelny AS NrDokumentu ");
            SqlQuery.Append(",dok_Wystawil AS OsobaKontaktowa ");
            // Status, Flaga and Kategoria are constant literals here. After a successful load,
            // _Status holds the text 'Status' rather than a stored value.
            SqlQuery.Append(",'Status' AS [Status] ");
            SqlQuery.Append(",dok_MagId AS id_magazynu ");
            SqlQuery.Append(",dok_Uwagi AS Uwagi ");
            SqlQuery.Append(",dok_Wystawil AS Wystawil ");
            SqlQuery.Append(",dok_Odebral AS Odebral ");
            SqlQuery.Append(",'' AS Flaga ");
            SqlQuery.Append(",'' AS Kategoria ");
            SqlQuery.Append("from dok__Dokument D  ");
            SqlQuery.Append("where dok_Id=@dok_Id and dok_MagId=@id_magazynu");

            Command.CommandText = SqlQuery.ToString();
            Command.CommandType = System.Data.CommandType.Text;
            Command.Parameters.AddWithValue("dok_Id", id_dokumentu);
            Command.Parameters.AddWithValue("id_magazynu", MagId);
            Command.Connection = myConn;

            using (System.Data.IDataReader dataReader = Command.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    _Dokument = ObiektZReadera.DajDokzReader(dataReader);
                }
            }

            if (_Dokument != null)
            {
                this._id_dokumentu = _Dokument.id_dokumentu;
                this._NrDokumentu = _Dokument.NrDokumentu;
                this._OsobaKontaktowa = _Dokument.OsobaKontaktowa;
                this._Status = _Dokument.Status;
                this._Pozycje = new PozycjeDokumentu().DajWszystkiePozycjeDokumentuGT(ref myConn, this._id_dokumentu);
            }
        }
    }

    /// <summary>
    /// One document position, holding the quantity supplied by the query (Ilosc) and a separate
    /// IloscZweryf that the reader mapper always starts at 0.
    /// </summary>
    public class PozycjaDokumentu
    {
        /// <summary>
        /// Stored through the int Status property rather than as the enum type: Niezweryfikowana is
        /// 0 and Zweryfikowana follows as 1.
        /// </summary>
        public enum StatusPozycji
        {
            Niezweryfikowana = 0,
            Zweryfikowana
        }

        private int _id_pozycji;
        private int _id_towaru;
        private string _Symbol;
        private string _Nazwa;
        private string _KodKreskowy;
        /// <summary>
        /// From the Nexo path this is IloscWJednostceBazowej. From the GT path it is the sum
        /// computed in the inner query.
        /// </summary>
        private decimal _Ilosc;
        private decimal _IloscZweryf;
        private string _Jm;
        private int _Status;
        private string _OpisPozycji;

        public int id_pozycji
        {
            get
            {
                return _id_pozycji;
            }
            set
            {
                _id_pozycji = value;
            }
        }

        public int id_towaru
        {
            get
            {
                return _id_towaru;
            }
            set
            {
                _id_towaru = value;
            }
        }

        public string Symbol
        {
            get
            {
                return _Symbol;
            }
            set
            {
                _Symbol = value;
            }
        }

        public string Nazwa
        {
            get
            {
                return _Nazwa;
            }
            set
            {
                _Nazwa = value;
            }
        }

        public string KodKreskowy
        {
            get
            {
                return _KodKreskowy;
            }
            set
            {
                _KodKreskowy = value;
            }
        }

        public decimal Ilosc
        {
            get
            {
                return _Ilosc;
            }
            set
            {
                _Ilosc = value;
            }
        }

        public decimal IloscZweryf
        {
            get
            {
                return _IloscZweryf;
            }
            set
            {
                _IloscZweryf = value;
            }
        }

        public string Jm
        {
            get
            {
                return _Jm;
            }
            set
            {
                _Jm = value;
            }
        }

        public int Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }

        public string OpisPozycji
        {
            get
            {
                return _OpisPozycji;
            }
            set
            {
                _OpisPozycji = value;
            }
        }

        public PozycjaDokumentu()
        {

        }
    }

    /// <summary>
    /// A list of positions that also carries the loaders. The loaders ignore the instance they are
    /// called on and return a new list.
    /// </summary>
    public class PozycjeDokumentu : List<PozycjaDokumentu>
    {
        /// <summary>
        /// Returns one entry per result row, or an empty list when the document has no matching
        /// rows. The connection must be open and have no other open reader.
        /// </summary>
        public PozycjeDokumentu DajWszystkiePozycjeDokumentuNexo(ref SqlConnection myConn, int id_dokumentu)
        {
            PozycjeDokumentu list = new PozycjeDokumentu();

            SqlCommand Command = new SqlCommand();
            StringBuilder SqlQuery = new StringBuilder();

            // The inner JOINs drop a position whose item has no unit row or no barcode row linked
            // through JednostkiMiarAsortymentow. A position whose item has several such rows comes
            // back once per match. Jm is the item's unit symbol.
            SqlQuery.Append(@"
SELECT 
   	P.Id AS [id_pozycji], 
    P.AsortymentAktualnyId AS [id_towar], 
    --P.Ilosc AS [Ilosc], 
	P.IloscWJednostceBazowej AS [Ilosc], 
	P.JednostkaMiaryAsId ,
    P.JednostkaMiaryAsId,
	J.Symbol AS [Jm], 
	--JMP.Symbol AS [jm-dok],
    KK.Kod AS [KodKreskowy], 
    T.Nazwa AS [Nazwa], 
	T.Opis AS [Opis], 
	T.Symbol AS [Symbol] 
FROM ModelDanychContainer.PozycjeDokumentu P
JOIN ModelDanychContainer.Asortymenty T ON (T.Id = p.AsortymentAktualnyId)
JOIN ModelDanychContainer.JednostkiMiarAsortymentow JM ON (T.id = JM.Asortyment_Id)
JOIN ModelDanychContainer.JednostkiMiar J ON (J.Id = JM.JednostkaMiary_Id)
--LEFT JOIN ModelDanychContainer.JednostkiMiar JMP ON (J.Id = P.JednostkaMiaryAsId)
JOIN ModelDanychContainer.KodyKreskowe KK ON (JM.Id = KK.JednostkaMiaryAsortymentuZKodemPodstawowym_Id)
WHERE 
--[__MdmDiscriminator__] IN (N'PozycjaDokumentu') AND 
Dokument_Id = @dok_Id 
            ");

            Command.CommandText = SqlQuery.ToString();
            Command.CommandType = System.Data.CommandType.Text;
            Command.Parameters.AddWithValue("dok_Id", id_dokumentu);
            Command.Connection = myConn;

            // Rows come in whatever order the database returns them, since the query has no ORDER
            // BY.
            using (System.Data.IDataReader dataReader = Command.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    PozycjaDokumentu poz = ObiektZReadera.DajPozDokzReader(dataReader);
                    list.Add(poz);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the positions for a GT document. A document without positions yields an empty
        /// list, as the outer join below explains.
        /// </summary>
        public PozycjeDokumentu DajWszystkiePozycjeDokumentuGT(ref SqlConnection myConn, int id_dokumentu)
        {
            PozycjeDokumentu list = new PozycjeDokumentu();

            SqlCommand Command = new SqlCommand();
            StringBuilder SqlQuery = new StringBuilder();

            SqlQuery.Append("select ");
            SqlQuery.Append("[id_pozycji], ");
            SqlQuery.Append("[id_towar], ");
            SqlQuery.Append("[Ilosc], ");
            SqlQuery.Append("[Jm], ");
            SqlQuery.Append("tw_PodstKodKresk AS [KodKreskowy], ");
            SqlQuery.Append("tw_Nazwa AS [Nazwa], ");
            SqlQuery.Append("tw_Symbol AS [Symbol] ");
            SqlQuery.Append("from ");
            SqlQuery.Append("( ");
            SqlQuery.Append("select ");
            // PM joins only for dok_Typ values in the first list and PH only for the second. The
            // lists share no value, so at most one of them matches for a given document. isNull
            // then takes whichever is present, checking PM first.
            SqlQuery.Append("isNull(PM.ob_Id,PH.ob_Id) AS [id_pozycji], ");
            SqlQuery.Append("isNull(PM.ob_TowId,PH.ob_TowId) AS [id_towar],  ");
            // Each missing quantity counts as 0. Example: no PM row, PH.ob_IloscMag 5 and a linked
            // PW row with 2 gives 0 + 5 + 2 = 7.
            SqlQuery.Append("isNull(PM.ob_IloscMag,0)+isNull(PH.ob_IloscMag,0)+isNull(PW.ob_IloscMag, 0) AS [Ilosc], ");
            SqlQuery.Append("isNull(PM.ob_Jm,PH.ob_Jm) AS [Jm] ");
            SqlQuery.Append("from dok__Dokument D ");
            SqlQuery.Append("left join dok_pozycja PM ON D.dok_Id=PM.ob_DokMagId AND D.dok_Typ in (9,10,11,12,13) ");
            SqlQuery.Append("left join dok_pozycja PH ON D.dok_Id=PH.ob_DokHanId AND D.dok_Typ in (1,2,5,6,15,16,21) ");
            // PW is reached only through PH.ob_DoId, and only when dok_Podtyp is 2. In every other
            // case it is NULL and adds 0.
            SqlQuery.Append("left join dok_pozycja PW ON PH.ob_DoId = PW.ob_Id AND D.dok_Podtyp=2 ");
            SqlQuery.Append("where dok_Id = @dok_Id ");
            SqlQuery.Append(") a ");
            // This inner join keeps only items whose tw_Rodzaj is 1 or 8. It also removes the
            // all-NULL row that the LEFT JOINs produce for a document without positions, which is
            // why such a document gives an empty list.
            SqlQuery.Append("join tw__Towar T ON T.tw_Id = a.id_towar  and tw_Rodzaj in (1,8) ");

            Command.CommandText = SqlQuery.ToString();
            Command.CommandType = System.Data.CommandType.Text;
            Command.Parameters.AddWithValue("dok_Id", id_dokumentu);
            Command.Connection = myConn;

            using (System.Data.IDataReader dataReader = Command.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    PozycjaDokumentu poz = ObiektZReadera.DajPozDokzReader(dataReader);
                    list.Add(poz);
                }
            }

            return list;
        }
    }

    /// <summary>
    /// Maps the current reader row to objects by column alias. Both loader paths share these
    /// mappers, so every query feeding them must supply each alias they read.
    /// </summary>
    public static class ObiektZReadera
    {
        /// <summary>
        /// The id_towar column lands in id_towaru. Status and IloscZweryf are not read from the
        /// row, so every position starts as Niezweryfikowana with 0 checked. Both id columns must
        /// be SQL int, because GetInt unboxes directly.
        /// </summary>
        public static PozycjaDokumentu DajPozDokzReader(System.Data.IDataReader dataReader)
        {
            return new PozycjaDokumentu
            {
                id_pozycji = SqlDataHelper.GetInt(dataReader, "id_pozycji"),
                id_towaru = SqlDataHelper.GetInt(dataReader, "id_towar"),
                Status = (int)PozycjaDokumentu.StatusPozycji.Niezweryfikowana,
                Ilosc = SqlDataHelper.GetDecimal(dataReader, "Ilosc"),
                IloscZweryf = 0,
                Jm = SqlDataHelper.GetString(dataReader, "Jm"),
                KodKreskowy = SqlDataHelper.GetString(dataReader, "KodKreskowy"),
                Nazwa = SqlDataHelper.GetString(dataReader, "Nazwa"),
                Symbol = SqlDataHelper.GetString(dataReader, "Symbol")
            };
        }

        /// <summary>
        /// A NULL text column becomes an empty string, so the mapped string properties are never
        /// null. Pozycje and Wprowadzający are left unset.
        /// </summary>
        public static DokumentDoWeryfikacji DajDokzReader(System.Data.IDataReader dataReader)
        {
            return new DokumentDoWeryfikacji
            {
                id_dokumentu = SqlDataHelper.GetInt(dataReader, "id_dokumentu"),
                id_magazynu = SqlDataHelper.GetInt(dataReader, "id_magazynu"),
                NrDokumentu = SqlDataHelper.GetString(dataReader, "NrDokumentu"),
                OsobaKontaktowa = SqlDataHelper.GetString(dataReader, "OsobaKontaktowa"),
                Status = SqlDataHelper.GetString(dataReader, "Status"),
                Uwagi = SqlDataHelper.GetString(dataReader, "Uwagi"),
                Wystawil = SqlDataHelper.GetString(dataReader, "Wystawil"),
                Odebral = SqlDataHelper.GetString(dataReader, "Odebral"),
                Flaga = SqlDataHelper.GetString(dataReader, "Flaga"),
                Kategoria = SqlDataHelper.GetString(dataReader, "Kategoria"),
            };
        }
    }

    /// <summary>
    /// Simple key-value object
    /// </summary>
    public class ItemObject
    {
        /// <summary>
        /// Backs Key, ToString and GetHashCode alike.
        /// </summary>
        private string key;

        /// <summary>
        /// Key of the item, is also responsible for display
        /// </summary>
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        private object valueOfKey;

        /// <summary>
        /// Value of the item key
        /// </summary>
        public object ValueOfKey
        {
            get
            {
                return valueOfKey;
            }
            set { valueOfKey = value; }
        }

        /// <summary>
        /// Constructor for the object
        /// </summary>
        /// <param name="key">A string value of the key</param>
        /// <param name="valueOfKey">A value of the key, can be object. If it is not a string, supply 
        /// the key overrides the ToString() method otherwise the system will display the specified valeOfKey type name</param>
        public ItemObject(string key, object valueOfKey)
        {
            this.key = key;
            this.valueOfKey = valueOfKey;
        }

        /// <summary>
        /// Both fields start as empty strings, so ToString returns an empty string rather than
        /// null.
        /// </summary>
        public ItemObject()
        {
            key = string.Empty;
            valueOfKey = string.Empty;
        }

        public override string ToString()
        {
            return key;
        }

        /// <summary>
        /// The hash depends only on the key text, so two items with the same key hash alike
        /// whatever their values. A null key passed to the other constructor makes this call throw
        /// NullReferenceException.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }

    /// <summary>
    /// Typed readers that look up a column by name and return a fixed default for DBNull. A name
    /// absent from the result set makes GetOrdinal throw, so a misspelled alias fails at read time
    /// instead of silently giving the default.
    /// </summary>
    public class SqlDataHelper
    {
        /// <summary>
        /// Convert.ToBoolean accepts bit and numeric values. NULL gives false, which cannot be told
        /// apart from a stored false.
        /// </summary>
        public static bool GetBoolean(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                return Convert.ToBoolean(rdr[col]);
            }
            else
                return false;
        }

        public static byte[] GetBytes(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                // Direct cast, so the column must be binary. NULL gives null.
                return (byte[])rdr[col];
            }
            else
                return null;
        }

        public static DateTime GetDateTime(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                // Direct unboxing, so the column must be a datetime type. NULL gives
                // DateTime.MinValue.
                return (DateTime)rdr[col];
            }
            else
                return DateTime.MinValue;
        }

        public static DateTime GetUtcDateTime(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                // SpecifyKind only relabels the value: a stored 12:00 comes back as 12:00 UTC,
                // with no shift from local time.
                DateTime dt = (DateTime)rdr[col];
                return DateTime.SpecifyKind(dt, DateTimeKind.Utc);
            }
            else
                return DateTime.MinValue;
        }

        public static Guid? GetNullableGuid(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                // Unlike GetGuid, NULL stays distinguishable from Guid.Empty here.
                return (Guid)rdr[col];
            }
            else
                return null;
        }

        public static DateTime? GetNullableDateTime(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                return (DateTime)rdr[col];
            }
            else
                return null;
        }

        public static DateTime? GetNullableUtcDateTime(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                DateTime dt = (DateTime)rdr[col];
                return DateTime.SpecifyKind(dt, DateTimeKind.Utc);
            }
            else
                return null;
        }

        public static decimal GetDecimal(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                // Convert.ToDecimal accepts any numeric column type; for example, an int 5 becomes
                // 5m. NULL gives 0, the same as a stored zero.
                return Convert.ToDecimal(rdr[col]);
            }
            else
                return 0;
        }

        public static double GetDouble(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                // Direct unboxing works only for a SQL float column. A real column arrives as
                // float and throws InvalidCastException.
                return (double)rdr[col];
            }
            else
                return 0;
        }

        public static Guid GetGuid(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                return (Guid)rdr[col];
            }
            else
                return Guid.Empty;
        }

        public static int GetInt(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                // The value must be a boxed Int32 (SQL int); bigint, smallint or decimal columns
                // throw InvalidCastException. NULL gives 0, the same as a stored 0.
                return (int)rdr[col];
            }
            else
                return 0;
        }

        public static int? GetNullableInt(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                // Same Int32 rule as GetInt, but NULL stays null instead of becoming 0.
                return (int)rdr[col];
            }
            else
                return null;
        }

        public static string GetString(System.Data.IDataReader rdr, string columnName)
        {
            int col = rdr.GetOrdinal(columnName);
            if (!rdr.IsDBNull(col))
            {
                // Only text columns work here. NULL becomes string.Empty, so this method never
                // returns null.
                return (string)rdr[col];
            }
            else
                return string.Empty;
        }
    }
}
