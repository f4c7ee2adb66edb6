/*
 * Tests the SqlDataHelper getters against an IDataReader built from a one-row DataTable, plus
 * ItemObject's text and hash. Null columns give each getter's default. Filled columns come back
 * converted, with GetDecimal accepting any numeric type and GetInt unboxing strictly. Columns are
 * named after the CLR type's Name, such as "Int32" or "Byte[]".
 */
using System;
using System.Data;
using i_Kontrola;
using Xunit;

public class SqlDataHelperTests
{
    /// <summary>
    /// Column order is fixed, so the arguments must follow it: bool, bytes, DateTime, Guid, int,
    /// double, decimal, string. Read is called here so the getters can be used at once.
    /// </summary>
    private static IDataReader Czytnik(params object[] wiersz)
    {
        DataTable tabela = new DataTable();
        foreach (Type typ in new[] { typeof(bool), typeof(byte[]), typeof(DateTime), typeof(Guid), typeof(int), typeof(double), typeof(decimal), typeof(string) })
            tabela.Columns.Add(typ.Name, typ);
        tabela.Rows.Add(wiersz);
        IDataReader czytnik = tabela.CreateDataReader();
        czytnik.Read();
        return czytnik;
    }

    [Fact]
    public void NullGivesEachGettersDefault()
    {
        // Non-nullable getters return zero, MinValue, Guid.Empty or false. GetString returns ""
        // rather than null. Nullable getters and GetBytes return null.
        IDataReader r = Czytnik(DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
        Assert.False(SqlDataHelper.GetBoolean(r, "Boolean"));
        Assert.Null(SqlDataHelper.GetBytes(r, "Byte[]"));
        Assert.Equal(DateTime.MinValue, SqlDataHelper.GetDateTime(r, "DateTime"));
        Assert.Equal(DateTime.MinValue, SqlDataHelper.GetUtcDateTime(r, "DateTime"));
        Assert.Null(SqlDataHelper.GetNullableDateTime(r, "DateTime"));
        Assert.Null(SqlDataHelper.GetNullableUtcDateTime(r, "DateTime"));
        Assert.Equal(Guid.Empty, SqlDataHelper.GetGuid(r, "Guid"));
        Assert.Null(SqlDataHelper.GetNullableGuid(r, "Guid"));
        Assert.Equal(0, SqlDataHelper.GetInt(r, "Int32"));
        Assert.Null(SqlDataHelper.GetNullableInt(r, "Int32"));
        Assert.Equal(0, SqlDataHelper.GetDouble(r, "Double"));
        Assert.Equal(0m, SqlDataHelper.GetDecimal(r, "Decimal"));
        Assert.Equal("", SqlDataHelper.GetString(r, "String"));
    }

    [Fact]
    public void ValuesComeBackConverted()
    {
        DateTime czas = new DateTime(2026, 12, 13, 10, 30, 0);
        Guid guid = Guid.NewGuid();
        IDataReader r = Czytnik(true, new byte[] { 7 }, czas, guid, 42, 2.5, 3.25m, "MLOT");
        Assert.True(SqlDataHelper.GetBoolean(r, "Boolean"));
        Assert.Equal(new byte[] { 7 }, SqlDataHelper.GetBytes(r, "Byte[]"));
        Assert.Equal(czas, SqlDataHelper.GetNullableDateTime(r, "DateTime"));
        // The UTC getter keeps the ticks unchanged and only marks the kind as Utc; it does not
        // convert from local time.
        DateTime utc = SqlDataHelper.GetUtcDateTime(r, "DateTime");
        Assert.Equal(DateTimeKind.Utc, utc.Kind);
        Assert.Equal(czas.Ticks, utc.Ticks);
        Assert.Equal(guid, SqlDataHelper.GetNullableGuid(r, "Guid"));
        Assert.Equal(42, SqlDataHelper.GetNullableInt(r, "Int32"));
        Assert.Equal(2.5, SqlDataHelper.GetDouble(r, "Double"));
        Assert.Equal("MLOT", SqlDataHelper.GetString(r, "String"));
        // GetDecimal takes any numeric column.
        Assert.Equal(42m, SqlDataHelper.GetDecimal(r, "Int32"));
        Assert.Equal(2.5m, SqlDataHelper.GetDecimal(r, "Double"));
        Assert.Equal(3.25m, SqlDataHelper.GetDecimal(r, "Decimal"));
        // GetInt and GetDouble unbox, so another numeric type throws.
        Assert.Throws<InvalidCastException>(() => SqlDataHelper.GetInt(r, "Decimal"));
    }

    [Fact]
    public void ItemObjectShowsAndHashesByKey()
    {
        // ToString and GetHashCode both follow the first constructor argument, so a null one makes
        // GetHashCode throw. A default ItemObject prints "".
        ItemObject item = new ItemObject("Magazyn", 5);
        Assert.Equal("Magazyn", item.ToString());
        Assert.Equal("Magazyn".GetHashCode(), item.GetHashCode());
        Assert.Equal("", new ItemObject().ToString());
        Assert.Throws<NullReferenceException>(() => new ItemObject(null, 5).GetHashCode());
    }
}
