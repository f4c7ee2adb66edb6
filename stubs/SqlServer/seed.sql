-- Seed script for the SQL Server stand-in (stubs/SqlServer): the tables of both database layouts,
-- with just the columns that i_Kontrola's queries read, and a few documents to try.

-- First layout (DokumentDoWeryfikacjiNexo): documents 1 (warehouse 1) and 2 (warehouse 2).
ATTACH ':memory:' AS ModelDanychContainer;
CREATE TABLE ModelDanychContainer.StatusyDokumentow (Id int, Nazwa text);
CREATE TABLE ModelDanychContainer.KategorieDokumentow (Id int, Nazwa text);
CREATE TABLE ModelDanychContainer.FlagiWlasne (Id int, Nazwa text);
CREATE TABLE ModelDanychContainer.Dokumenty (Id int, NumerWewnetrzny_PelnaSygnatura text, Wystawil text,
    Odebral text, MagazynId int, Tytul text, Podtytul text, Uwagi text, NumerReferencyjny text,
    KategoriaDokumentuId int, StatusDokumentuId int, Dokument_FlagaWlasna_Id int);
CREATE TABLE ModelDanychContainer.PozycjeDokumentu (Id int, Dokument_Id int, AsortymentAktualnyId int,
    IloscWJednostceBazowej decimal, JednostkaMiaryAsId int);
CREATE TABLE ModelDanychContainer.Asortymenty (Id int, Nazwa text, Opis text, Symbol text);
CREATE TABLE ModelDanychContainer.JednostkiMiar (Id int, Symbol text);
CREATE TABLE ModelDanychContainer.JednostkiMiarAsortymentow (Id int, Asortyment_Id int, JednostkaMiary_Id int);
CREATE TABLE ModelDanychContainer.KodyKreskowe (Kod text, JednostkaMiaryAsortymentuZKodemPodstawowym_Id int);

INSERT INTO ModelDanychContainer.StatusyDokumentow VALUES (1, 'Wystawiony');
INSERT INTO ModelDanychContainer.KategorieDokumentow VALUES (1, 'Sprzedaż');
INSERT INTO ModelDanychContainer.FlagiWlasne VALUES (1, 'Do kontroli');
INSERT INTO ModelDanychContainer.Dokumenty VALUES
    (1, 'WZ 1/2026', 'Jan Kowalski', 'Anna Nowak', 1, 'Wydanie', NULL, 'Pilne', 'REF-1', 1, 1, 1),
    (2, 'WZ 2/2026', 'Ewa Zielińska', NULL, 2, 'Wydanie', NULL, NULL, NULL, 1, 1, NULL);
-- Wkrętak has two barcodes (listed twice), the service has none (dropped).
INSERT INTO ModelDanychContainer.Asortymenty VALUES
    (1, 'Młotek', NULL, 'MLOT'), (2, 'Wkrętak', NULL, 'WKR'), (3, 'Usługa montażu', NULL, 'MONT');
INSERT INTO ModelDanychContainer.JednostkiMiar VALUES (1, 'szt.');
INSERT INTO ModelDanychContainer.JednostkiMiarAsortymentow VALUES (1, 1, 1), (2, 2, 1), (3, 3, 1);
INSERT INTO ModelDanychContainer.KodyKreskowe VALUES ('5900000000011', 1), ('5900000000028', 2), ('5900000000035', 2);
-- Document 2 holds Młotek split over two lines.
INSERT INTO ModelDanychContainer.PozycjeDokumentu VALUES
    (1, 1, 1, 2, 1), (2, 1, 2, 1, 1), (3, 1, 3, 1, 1), (4, 2, 1, 1, 1), (5, 2, 1, 2, 1);

-- Second layout (DokumentDoWeryfikacjiGT): 11 is a warehouse document, 12 a commercial one of
-- subtype 2 (both warehouse 1), 13 a warehouse document in warehouse 2.
CREATE TABLE dok__Dokument (dok_Id int, dok_NrPelny text, dok_Wystawil text, dok_Odebral text,
    dok_Uwagi text, dok_MagId int, dok_Typ int, dok_Podtyp int);
CREATE TABLE dok_Pozycja (ob_Id int, ob_DokMagId int, ob_DokHanId int, ob_DoId int, ob_TowId int,
    ob_IloscMag decimal, ob_Jm text);
CREATE TABLE tw__Towar (tw_Id int, tw_Symbol text, tw_Nazwa text, tw_PodstKodKresk text, tw_Rodzaj int);

INSERT INTO tw__Towar VALUES
    (1, 'MLOT', 'Młotek', '5900000000011', 1), (2, 'WKR', 'Wkrętak', '5900000000028', 8),
    (3, 'MONT', 'Usługa montażu', NULL, 2);
INSERT INTO dok__Dokument VALUES
    (11, 'MM 1/2026', 'Jan Kowalski', 'Anna Nowak', 'Pilne', 1, 9, 0),
    (12, 'FS 1/2026', 'Jan Kowalski', NULL, NULL, 1, 2, 2),
    (13, 'WZ 3/2026', 'Ewa Zielińska', NULL, NULL, 2, 11, 0);
-- Position 4 of document 12 is linked to position 6, whose quantity is added to it.
INSERT INTO dok_Pozycja VALUES
    (1, 11, NULL, NULL, 1, 2, 'szt.'), (2, 11, NULL, NULL, 2, 1, 'szt.'), (3, 11, NULL, NULL, 3, 1, 'szt.'),
    (4, NULL, 12, 6, 1, 3, 'szt.'), (5, NULL, 12, NULL, 2, 1, 'szt.'), (6, NULL, NULL, NULL, 1, 2, 'szt.'),
    (7, 13, NULL, NULL, 1, 1, 'szt.');
