/*
 * Runs the scanning check of one loaded document: each code typed into the text box and confirmed
 * with Enter is matched against the document's positions by barcode or symbol, and the first
 * eligible match has its verified count raised by one. The constructor sums the expected
 * quantities for the progress bar and restores the option checkboxes and window position from the
 * application settings, which the closing handler writes back. WczytajKod shares the running scan
 * count with the reset handler, and GetIndexRow maps a position back to its grid row for
 * highlighting. Once no position is left unverified, saving becomes possible and the user is
 * offered to finish with an OK result.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using PomocneRad;
using Telerik.WinControls;
using Telerik.WinControls.UI;

#endregion

namespace i_Kontrola
{
    public partial class Kontrola : RadForm
    {
        #region Fields

        /// <summary>
        /// Document being checked; its positions are the grid's data source and are changed in
        /// place as codes are scanned.
        /// </summary>
        private DokumentDoWeryfikacji _DokDoWeryfikacji;
        private SqlConnection _myConn;
        /// <summary>
        /// Expected number of units, the sum of every position's Ilosc converted to int; used as
        /// the progress bar's maximum.
        /// </summary>
        private int iIleDoWczytania;
        /// <summary>
        /// Units accepted since the form opened or since the last reset; starts at zero as a field
        /// default.
        /// </summary>
        private int iIleWczytano;

        private System.ComponentModel.IContainer components;
        private RadButton btnCzysc;
        private RadTextBox radKodKreskowy;
        private RadGridView gvPozycje;
        private BindingSource pozycjeDokumentuBindingSource;
        private RadButton btnWyczysc;
        private RadButton btnZapisz;
        private RadGroupBox radGroupBox1;
        private RadCheckBox radCBSymbolUDostawcy;
        private RadCheckBox radCBSymbol;
        private RadCheckBox radCBKodyDodatkowe;
        private RadCheckBox radCBKodKreskowy;
        private RadCheckBox radCBKontrolujIlosc;
        private RadProgressBar radProgressBar1;
        private RadCheckBox radCBShowProgress;
        private RadCheckBox radCBRozbiciePozycji;

        #endregion

        #region Constructors

        public Kontrola(ref SqlConnection myConn, ref DokumentDoWeryfikacji Dokument)
        {
            InitializeComponent();

            // Window position and the seven option checkboxes are restored from settings here and
            // written back in Kontrola_FormClosing, so the two lists must name the same settings.
            Location = Properties.Settings.Default.Kontrola_Gdzie;

            radCBKodKreskowy.Checked = Properties.Settings.Default.Kontrola_KodPodstawowy;
            radCBKodyDodatkowe.Checked = Properties.Settings.Default.Kontrola_KodDodatkowy;
            radCBSymbol.Checked = Properties.Settings.Default.Kontrola_Symbol;
            radCBSymbolUDostawcy.Checked = Properties.Settings.Default.Kontrola_SymbolDostawcy;
            radCBKontrolujIlosc.Checked = Properties.Settings.Default.Kontrola_Zatrzymaj;
            radCBShowProgress.Checked = Properties.Settings.Default.Kontrola_PokazujProgresik;
            radCBRozbiciePozycji.Checked = Properties.Settings.Default.Kontrola_UwzgledniajRozbicie;

            _DokDoWeryfikacji = Dokument;
            _myConn = myConn;
            Text = String.Format("Weryfikacja dokumentu {0}.", Dokument.NrDokumentu);
            // Binding the grid to Pozycje lets it show the counts as WczytajKod changes them; the
            // grid is redrawn with Refresh after each change.
            gvPozycje.DataSource = _DokDoWeryfikacji.Pozycje;
            gvPozycje.Refresh();

            // Example: positions with Ilosc 3 and 2 give a total of 5 units to scan.
            iIleDoWczytania = 0;
            foreach (PozycjaDokumentu pd in _DokDoWeryfikacji.Pozycje)
            {
                iIleDoWczytania += Convert.ToInt32(pd.Ilosc);
                gvPozycje.Refresh();
            }
            // Saving stays disabled until every position is verified in WczytajKod; the reset
            // handler disables it again.
            btnZapisz.Enabled = false;
            radKodKreskowy.Focus();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the index of the row bound to this position, and -1 when the grid is empty or
        /// no row matches.
        /// </summary>
        private int GetIndexRow(PozycjaDokumentu Pozycja)
        {
            int iIdx = -1;

            if (gvPozycje.Rows.Count == 0)
                return -1;

            for (int i = 0; i < gvPozycje.Rows.Count; i++)
            {
                // Matching is by reference to the bound object, not by field values, so two
                // positions with equal data still map to their own rows.
                if (gvPozycje.Rows[i].DataBoundItem == Pozycja)
                {
                    iIdx = i;
                    break;
                }
            }

            return iIdx;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles one code held in radKodKreskowy: finds candidate positions, credits one unit to
        /// the first that may still accept it, moves the grid highlight and progress, and reports
        /// an error when no position can take the unit.
        /// </summary>
        private void WczytajKod()
        {
            bool bFound = false;
            bool bCzyPozycjaIstniala = false;

            gvPozycje.ClearSelection();

            // With the split option on, only positions still Niezweryfikowana are candidates, so a
            // product spread over several positions fills them one after another; with it off,
            // every position is a candidate. Only the barcode and symbol checkboxes take part in
            // the match.
            bool UwzglPozDostawy = radCBRozbiciePozycji.Checked;
            IEnumerable<PozycjaDokumentu> PasujacePozycje =
                from pd in _DokDoWeryfikacji.Pozycje
                where ((UwzglPozDostawy && (pd.Status == (int)PozycjaDokumentu.StatusPozycji.Niezweryfikowana)) || (!UwzglPozDostawy))
                      && ((radCBKodKreskowy.Checked && pd.KodKreskowy == radKodKreskowy.Text)
                          || (radCBSymbol.Checked && pd.Symbol == radKodKreskowy.Text))
                select pd;

            // The query is deferred, so Count() and the loop each run it against the current
            // positions and text. bCzyPozycjaIstniala records that the code exists in the document
            // even when no unit can be credited.
            if (PasujacePozycje != null && PasujacePozycje.Count() > 0)
            {
                bCzyPozycjaIstniala = true;
                foreach (PozycjaDokumentu pd in PasujacePozycje)
                {
                    // With quantity control off, the first candidate is credited even past its
                    // Ilosc; with it on, only an unverified position still below its Ilosc
                    // qualifies.
                    if (!radCBKontrolujIlosc.Checked
                        || (pd.Status == (int)PozycjaDokumentu.StatusPozycji.Niezweryfikowana
                            && pd.IloscZweryf < pd.Ilosc))
                    {
                        pd.IloscZweryf++;
                        iIleWczytano++;
                        bFound = true;
                        radKodKreskowy.Text = "";
                        // Status becomes Zweryfikowana only at exact equality: with Ilosc 2 the
                        // first scan leaves the position unverified and the second verifies it; a
                        // third scan, possible with quantity control off, gives 3 and sets it back
                        // to Niezweryfikowana.
                        pd.Status = (pd.IloscZweryf == pd.Ilosc ? (int)PozycjaDokumentu.StatusPozycji.Zweryfikowana : (int)PozycjaDokumentu.StatusPozycji.Niezweryfikowana);
                        int iIndex = GetIndexRow(pd);

                        if (iIndex > -1)
                        {
                            // Moves the grid to the credited row and highlights its IloscZweryf
                            // and Ilosc cells, leaving the grid in cell selection mode.
                            gvPozycje.Rows[iIndex].IsCurrent = true;
                            gvPozycje.Rows[iIndex].IsSelected = true;
                            gvPozycje.SelectionMode = GridViewSelectionMode.FullRowSelect;
                            gvPozycje.Rows[iIndex].Cells["IloscZweryf"].IsSelected = true;
                            gvPozycje.Rows[iIndex].Cells["Ilosc"].IsSelected = true;
                            gvPozycje.SelectionMode = GridViewSelectionMode.CellSelect;
                        }

                        radProgressBar1.Maximum = iIleDoWczytania;
                        // Min keeps the bar within its maximum when scans exceed the total, while
                        // the text shows the real count: a total of 10 with 12 scans gives a full
                        // bar labelled "12 z 10".
                        radProgressBar1.Value1 = Math.Min(iIleDoWczytania, iIleWczytano);
                        radProgressBar1.Text = String.Format("{0} z {1}", iIleWczytano, iIleDoWczytania);
                        radProgressBar1.Refresh();

                        // Completion is judged on statuses, not on iIleWczytano, so the prompt
                        // appears only when every position is Zweryfikowana. Answering No keeps
                        // the form open with saving enabled.
                        IEnumerable<PozycjaDokumentu> Niezweryfikowane = from spd in _DokDoWeryfikacji.Pozycje where spd.Status == (int)PozycjaDokumentu.StatusPozycji.Niezweryfikowana select spd;
                        if (Niezweryfikowane != null && Niezweryfikowane.Count() == 0)
                        {
                            btnZapisz.Enabled = true;
                            if (RadMessageBox.Show("Dokument został zweryfikowany poprawnie.\nCzy chcesz zakończyć kontrolę?.", "Kontrola", MessageBoxButtons.YesNo, RadMessageIcon.Info)
                                == DialogResult.Yes)
                            {
                                DialogResult = DialogResult.OK;
                                Close();
                            }
                        }
                        // Stops after the first credited position so one scan counts exactly one
                        // unit.
                        break;
                    }

                }
            }
            // The code is still in the box here, since it is cleared only on success, so the
            // message can quote it before clearing.
            if (!bFound)
            {
                RadMessageBox.Show(bCzyPozycjaIstniala ?
                    String.Format("Jest już wystarczająca ilość produktu <{0}>.", radKodKreskowy.Text)
                    : String.Format("Produkt <{0}> nie znajduje sie na liście lub jest już wystarczająca ilość.", radKodKreskowy.Text),
                       "Kontrola", MessageBoxButtons.OK, RadMessageIcon.Error);
                radKodKreskowy.Text = "";
            }

            gvPozycje.Refresh();
            radKodKreskowy.Focus();
        }

        #endregion


        #region Event Handlers

        private void radKodKreskowy_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on an empty box only refocuses it.
                if (radKodKreskowy.Text.Length > 0)
                    WczytajKod();

                radKodKreskowy.Focus();
            }
        }
        private void radCzysc_Click(object sender, EventArgs e)
        {
            radKodKreskowy.Text = "";
            radKodKreskowy.Focus();

        }
        /// <summary>
        /// Restarts the check: zeroes the scan count, every position's verified quantity and status
        /// and the progress display, and disables saving. The row loop walks every row the same way
        /// WczytajKod highlights one, leaving the last row current.
        /// </summary>
        private void radWyczysc_Click(object sender, EventArgs e)
        {
            iIleWczytano = 0;
            radProgressBar1.Value1 = iIleWczytano;
            radProgressBar1.Text = String.Format("{0} z {1}", iIleWczytano, iIleDoWczytania);
            radProgressBar1.Refresh();
            foreach (PozycjaDokumentu pd in _DokDoWeryfikacji.Pozycje)
            {
                pd.Status = (int)PozycjaDokumentu.StatusPozycji.Niezweryfikowana;
                pd.IloscZweryf = 0;
            }

            for (int i = 0; i < gvPozycje.RowCount; i++)
            {
                gvPozycje.Rows[i].IsCurrent = true;
                gvPozycje.Rows[i].IsSelected = true;
                gvPozycje.SelectionMode = GridViewSelectionMode.FullRowSelect;
                gvPozycje.Rows[i].Cells["IloscZweryf"].IsSelected = true;
                gvPozycje.Rows[i].Cells["Ilosc"].IsSelected = true;
                gvPozycje.SelectionMode = GridViewSelectionMode.CellSelect;
            }
            radKodKreskowy.Text = "";
            btnZapisz.Enabled = false;
            gvPozycje.Refresh();
            radKodKreskowy.Focus();
        }
        private void radCBShowProgress_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Only hides or shows the bar; the scan counts keep updating while it is hidden.
            radProgressBar1.Visible = radCBShowProgress.Checked;
            radKodKreskowy.Focus();
        }

        private void Kontrola_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including after OK from btnZapisz or the completion prompt,
            // saving the grid layout from PomocneGridView together with the options restored in
            // the constructor.
            Properties.Settings.Default.GV_Pozycje_Ustawienia = PomocneGridView.DajUstawieniaGrida(ref gvPozycje);
            Properties.Settings.Default.Kontrola_Gdzie = Location;
            Properties.Settings.Default.Kontrola_KodPodstawowy = radCBKodKreskowy.Checked;
            Properties.Settings.Default.Kontrola_KodDodatkowy = radCBKodyDodatkowe.Checked;
            Properties.Settings.Default.Kontrola_Symbol = radCBSymbol.Checked;
            Properties.Settings.Default.Kontrola_SymbolDostawcy = radCBSymbolUDostawcy.Checked;
            Properties.Settings.Default.Kontrola_Zatrzymaj = radCBKontrolujIlosc.Checked;
            Properties.Settings.Default.Kontrola_PokazujProgresik = radCBShowProgress.Checked;
            Properties.Settings.Default.Kontrola_UwzgledniajRozbicie = radCBRozbiciePozycji.Checked;
            Properties.Settings.Default.Save();
        }
        private void btnZapisz_Click(object sender, EventArgs e)
        {
            // Closes with OK; the settings are then saved by Kontrola_FormClosing.
            DialogResult = DialogResult.OK;
            Close();
        }
        private void radCB_Click(object sender, EventArgs e)
        {
            // Returns focus to the code box after a checkbox click so the next scan still goes
            // there.
            radKodKreskowy.Focus();
        }
        #endregion
    }
}
