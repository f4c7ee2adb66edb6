using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.SqlClient;
using System.Windows.Forms;
using i_Kontrola;
using Telerik.WinControls.UI;

static class Okna
{
    public static T Pole<T>(object okno, string nazwa)
    {
        return (T)okno.GetType().GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
    }

    /// <summary>Opens Kontrola on a first-layout document as WczytajDokument does, with the default options unless told otherwise.</summary>
    public static Kontrola Otworz(int id, out DokumentDoWeryfikacji dok, bool domyslne = true)
    {
        if (domyslne)
            i_Kontrola.Properties.Settings.Default.Reset();
        dok = Baza.Wczytaj(false, id, -1);
        SqlConnection myConn = new SqlConnection(Baza.Polaczenie);
        Kontrola kontrola = new Kontrola(ref myConn, ref dok);
        kontrola.Show();
        return kontrola;
    }

    /// <summary>Types the code into the code field and presses Enter there.</summary>
    public static void Skanuj(Kontrola kontrola, string kod)
    {
        RadTextBox pole = Pole<RadTextBox>(kontrola, "radKodKreskowy");
        pole.Text = kod;
        typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pole, new object[] { new KeyEventArgs(Keys.Enter) });
    }
}

/// <summary>
/// Answers the modal windows that open while it lives: a message box with Odpowiedz, any other
/// window is handed to PrzyOtwarciu and closed.
/// </summary>
sealed class Dialogi : IDisposable
{
    public readonly List<string> Komunikaty = new List<string>();
    public DialogResult Odpowiedz = DialogResult.OK;
    public Action<Form> PrzyOtwarciu;
    private readonly HashSet<Form> obsluzone = new HashSet<Form>();
    private readonly Timer timer = new Timer { Interval = 50 };

    public Dialogi()
    {
        timer.Tick += (s, e) =>
        {
            foreach (Form okno in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && obsluzone.Add(f)).ToList())
            {
                FieldInfo tekst = okno.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (tekst != null)
                {
                    Komunikaty.Add((string)tekst.GetValue(okno));
                    okno.DialogResult = Odpowiedz;
                    continue;
                }
                PrzyOtwarciu(okno);
                okno.Close();
            }
        };
        timer.Start();
    }

    public void Dispose()
    {
        timer.Dispose();
    }
}
