/*
 * Drives the WinForms windows through private fields read by reflection (Pole) and a Dialogi
 * instance. Dialogi's timer sets each message box's result to Odpowiedz and records its text in
 * Komunikaty, and passes any other modal window to PrzyOtwarciu before closing it. WczytajDokument
 * looks a document up by the typed code and opens Kontrola modally. Kontrola is opened directly by
 * Otworz for scanning tests. Settings.Default is shared across tests, so tests reset or reload it
 * to avoid picking up options saved by another test.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using i_Kontrola;
using Telerik.WinControls.UI;
using Xunit;
using static Okna;

public class OknaTests
{
    /// <summary>
    /// Lists each line as "verified/status", e.g. "2/1 1/1 0/0" means the first two lines got 2 and
    /// 1 scans with status 1 and the third none.
    /// </summary>
    private static string Zweryfikowane(DokumentDoWeryfikacji dok)
    {
        return string.Join(" ", dok.Pozycje.Select(p => p.IloscZweryf + "/" + p.Status));
    }

    [Fact]
    public void SeededIdOpensKontrolaInEitherLayout()
    {
        List<string> otwarte = new List<string>();
        // WczytajDokument reads its connection string from the settings, so it must point at the
        // test database before the window opens.
        i_Kontrola.Properties.Settings.Default["PolaczenieSql"] = Baza.Polaczenie;
        using (WczytajDokument okno = new WczytajDokument())
        using (Dialogi dialogi = new Dialogi { PrzyOtwarciu = k => otwarte.Add(k.Text + Pole<RadGridView>(k, "gvPozycje").Rows.Count) })
        {
            okno.Show();
            Pole<RadTextBox>(okno, "radKodKreskowy").Text = "1";
            Pole<RadButton>(okno, "radKontrola").PerformClick();
            // The second lookup switches to the GT layout, which loads only documents of the
            // configured warehouse.
            i_Kontrola.Properties.Settings.Default["UkladBazy"] = "GT";
            i_Kontrola.Properties.Settings.Default["MagId"] = 1;
            Pole<RadTextBox>(okno, "radKodKreskowy").Text = "12";
            Pole<RadButton>(okno, "radKontrola").PerformClick();
            Assert.Empty(dialogi.Komunikaty);
        }
        // Each entry is a Kontrola title followed by its grid row count, 3 for the first-layout
        // document and 2 for the GT one.
        Assert.Equal(new[] { "Weryfikacja dokumentu WZ 1/2026.3", "Weryfikacja dokumentu FS 1/2026.2" }, otwarte);
    }

    [Fact]
    public void WrongCodeShowsErrorAndOpensNothing()
    {
        int otwarte = 0;
        // Reset clears a GT layout or warehouse left in the settings by an earlier test, so the
        // codes are looked up in the first layout.
        i_Kontrola.Properties.Settings.Default.Reset();
        i_Kontrola.Properties.Settings.Default["PolaczenieSql"] = Baza.Polaczenie;
        using (WczytajDokument okno = new WczytajDokument())
        using (Dialogi dialogi = new Dialogi { PrzyOtwarciu = k => otwarte++ })
        {
            okno.Show();
            // An id with no document and text that is not a number both end in the same not-found
            // message.
            foreach (string kod in new[] { "999", "abc" })
            {
                Pole<RadTextBox>(okno, "radKodKreskowy").Text = kod;
                Pole<RadButton>(okno, "radKontrola").PerformClick();
            }
            Assert.Equal(new[] { "Nie znaleziono dokumentu <999>.", "Nie znaleziono dokumentu <abc>." }, dialogi.Komunikaty);
        }
        Assert.Equal(0, otwarte);
    }

    [Fact]
    public void FullVerificationByBarcodeAndSymbolEndsInYes()
    {
        DokumentDoWeryfikacji dok;
        // Yes answers the closing question, so Kontrola should close once every unit is verified.
        using (Dialogi dialogi = new Dialogi { Odpowiedz = DialogResult.Yes })
        {
            Kontrola kontrola = Otworz(1, out dok);
            // An empty code is ignored, with no message and no count change, as the assertions
            // below show.
            Skanuj(kontrola, "");
            Skanuj(kontrola, "5900000000011");
            // Switching matching from barcode to symbol makes MLOT count towards the first line.
            Pole<RadCheckBox>(kontrola, "radCBKodKreskowy").Checked = false;
            Pole<RadCheckBox>(kontrola, "radCBSymbol").Checked = true;
            Skanuj(kontrola, "MLOT");
            Skanuj(kontrola, "WKR");
            // The repeated WKR scan later goes to the third line, because the second is already
            // full. Progress counts units, so three of the four quantities are verified.
            Assert.Equal("2/1 1/1 0/0", Zweryfikowane(dok));
            Assert.Equal("3 z 4", Pole<RadProgressBar>(kontrola, "radProgressBar1").Text);
            Assert.Equal(2m, ((DataGridView)Pole<RadGridView>(kontrola, "gvPozycje"))["IloscZweryf", 0].Value);
            // Finishing stays disabled while any unit is unverified.
            Assert.False(Pole<RadButton>(kontrola, "btnZapisz").Enabled);
            Assert.Empty(dialogi.Komunikaty);

            Skanuj(kontrola, "WKR");
            Assert.Equal("2/1 1/1 1/1", Zweryfikowane(dok));
            Assert.Equal(new[] { "Dokument został zweryfikowany poprawnie.\nCzy chcesz zakończyć kontrolę?." }, dialogi.Komunikaty);
            Assert.Equal(DialogResult.OK, kontrola.DialogResult);
            Assert.False(kontrola.Visible);
        }
    }

    [Fact]
    public void ErrorsThenSplitLinesFillInOrder()
    {
        DokumentDoWeryfikacji dok;
        using (Dialogi dialogi = new Dialogi { Odpowiedz = DialogResult.No })
        {
            Kontrola kontrola = Otworz(1, out dok);
            // An unknown code and a second scan of a full line each show a message and change
            // nothing.
            Skanuj(kontrola, "123");
            Skanuj(kontrola, "5900000000028");
            Skanuj(kontrola, "5900000000028");
            Assert.Equal(new[] { "Produkt <123> nie znajduje sie na liście lub jest już wystarczająca ilość.",
                "Jest już wystarczająca ilość produktu <5900000000028>." }, dialogi.Komunikaty);
            Assert.Equal("0/0 1/1 0/0", Zweryfikowane(dok));
            // The code field is emptied after a scan, even a failed one.
            Assert.Equal("", Pole<RadTextBox>(kontrola, "radKodKreskowy").Text);
            kontrola.Close();

            // Without quantity control, split lines of one product fill in order.
            dialogi.Komunikaty.Clear();
            // Document 2 splits one product over two lines. With quantity control off, scans fill
            // the first line, then the rest go to the second, which ends above its quantity. The
            // No answer keeps the window open.
            kontrola = Otworz(2, out dok);
            Pole<RadCheckBox>(kontrola, "radCBKontrolujIlosc").Checked = false;
            Pole<RadCheckBox>(kontrola, "radCBRozbiciePozycji").Checked = true;
            for (int i = 0; i < 3; i++)
                Skanuj(kontrola, "5900000000011");
            Assert.Equal("1/1 2/1", Zweryfikowane(dok));
            Assert.Single(dialogi.Komunikaty);
            Assert.True(kontrola.Visible);
            kontrola.Close();
        }
    }

    [Fact]
    public void ResetClearsCountsAndFinishing()
    {
        DokumentDoWeryfikacji dok;
        using (Dialogi dialogi = new Dialogi { Odpowiedz = DialogResult.No })
        {
            Kontrola kontrola = Otworz(1, out dok);
            // These four scans cover all four units, which enables the finish button.
            foreach (string kod in new[] { "5900000000011", "5900000000011", "5900000000028", "5900000000035" })
                Skanuj(kontrola, kod);
            RadButton zakoncz = Pole<RadButton>(kontrola, "btnZapisz");
            Assert.True(zakoncz.Enabled);

            Pole<RadTextBox>(kontrola, "radKodKreskowy").Text = "59";
            // btnCzysc empties only the code field. btnWyczysc below zeroes every count and the
            // progress, and disables finishing.
            Pole<RadButton>(kontrola, "btnCzysc").PerformClick();
            Assert.Equal("", Pole<RadTextBox>(kontrola, "radKodKreskowy").Text);

            Pole<RadButton>(kontrola, "btnWyczysc").PerformClick();
            Assert.Equal("0/0 0/0 0/0", Zweryfikowane(dok));
            Assert.Equal("0 z 4", Pole<RadProgressBar>(kontrola, "radProgressBar1").Text);
            Assert.False(zakoncz.Enabled);
            Skanuj(kontrola, "5900000000011");
            Assert.Equal("1 z 4", Pole<RadProgressBar>(kontrola, "radProgressBar1").Text);

            Pole<RadCheckBox>(kontrola, "radCBShowProgress").Checked = false;
            Assert.False(Pole<RadProgressBar>(kontrola, "radProgressBar1").Visible);
            Pole<RadCheckBox>(kontrola, "radCBShowProgress").Checked = true;
            Assert.True(Pole<RadProgressBar>(kontrola, "radProgressBar1").Visible);

            // Clicking finish closes the window with OK.
            zakoncz.Enabled = true;
            zakoncz.PerformClick();
            Assert.Equal(DialogResult.OK, kontrola.DialogResult);
            Assert.False(kontrola.Visible);
        }
    }

    [Fact]
    public void OptionsAndPositionSurviveCloseAndReopen()
    {
        // Every option is inverted and the window moved before closing, so reopening proves that
        // closing saved each one.
        string[] opcje = { "radCBKodKreskowy", "radCBKodyDodatkowe", "radCBSymbol", "radCBSymbolUDostawcy", "radCBKontrolujIlosc", "radCBShowProgress", "radCBRozbiciePozycji" };
        DokumentDoWeryfikacji dok;
        Kontrola kontrola = Otworz(1, out dok);
        bool[] zmienione = opcje.Select(o => !Pole<RadCheckBox>(kontrola, o).Checked).ToArray();
        for (int i = 0; i < opcje.Length; i++)
            Pole<RadCheckBox>(kontrola, opcje[i]).Checked = zmienione[i];
        kontrola.Location = new Point(120, 80);
        kontrola.Close();
        // Closing also stores the grid column layout in the settings.
        Assert.Contains("IloscZweryf:6:", i_Kontrola.Properties.Settings.Default.GV_Pozycje_Ustawienia);

        // Reload rereads the saved settings. Passing false to Otworz skips Reset so they apply.
        i_Kontrola.Properties.Settings.Default.Reload();
        kontrola = Otworz(1, out dok, false);
        Assert.Equal(zmienione, opcje.Select(o => Pole<RadCheckBox>(kontrola, o).Checked));
        Assert.Equal(new Point(120, 80), kontrola.Location);
        // The progress bar stays hidden because the inverted show-progress option now reads false.
        Assert.False(Pole<RadProgressBar>(kontrola, "radProgressBar1").Visible);
        kontrola.Close();
        // Reset keeps the saved options from leaking into later tests.
        i_Kontrola.Properties.Settings.Default.Reset();
    }
}
