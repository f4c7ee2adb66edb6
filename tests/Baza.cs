using System;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using i_Kontrola;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The SQL Server stand-in, started once on a free loopback port with the seed script.</summary>
static class Baza
{
    public static readonly string Polaczenie = Start();

    private static string Start()
    {
        SqlServer.Server serwer = new SqlServer.Server(0, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.sql")));
        new Thread(serwer.Run) { IsBackground = true }.Start();
        return "Data Source=127.0.0.1," + serwer.Port + ";User ID=test;Password=test";
    }

    /// <summary>Loads into dok through a new connection, as WczytajDokument does.</summary>
    public static DokumentDoWeryfikacji Wczytaj(bool gt, int id, int mag, DokumentDoWeryfikacji dok = null)
    {
        dok = dok ?? new DokumentDoWeryfikacji();
        SqlConnection myConn = new SqlConnection(Polaczenie);
        myConn.Open();
        try
        {
            if (gt)
                dok.DokumentDoWeryfikacjiGT(ref myConn, id, mag);
            else
                dok.DokumentDoWeryfikacjiNexo(ref myConn, id, mag);
        }
        finally
        {
            myConn.Close();
        }
        return dok;
    }
}
