/*
 * Asks for a document id, loads that document over a new SQL connection using the database layout
 * and warehouse from settings, and opens Kontrola on it as a modal dialog. The connection stays
 * open while the check runs and is closed in a finally block once the dialog ends or loading
 * stops.
 */
#region using

using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Telerik.WinControls;

#endregion

namespace i_Kontrola
{
    public class WczytajDokument : Telerik.WinControls.UI.RadForm
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadButton radCzysc;
        private Telerik.WinControls.UI.RadTextBox radKodKreskowy;
        private Telerik.WinControls.UI.RadButton radKontrola;

        public WczytajDokument()
        {
            InitializeComponent();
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
        /// Creates the code box and the two buttons, places them, and wires the clear and check
        /// click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WczytajDokument));
            this.radCzysc = new Telerik.WinControls.UI.RadButton();
            this.radKodKreskowy = new Telerik.WinControls.UI.RadTextBox();
            this.radKontrola = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radCzysc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKodKreskowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKontrola)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radCzysc
            // 
            this.radCzysc.Location = new System.Drawing.Point(239, 10);
            this.radCzysc.Name = "radCzysc";
            this.radCzysc.Size = new System.Drawing.Size(45, 22);
            this.radCzysc.TabIndex = 4;
            this.radCzysc.Text = "&Czyść";
            this.radCzysc.Click += new System.EventHandler(this.radCzysc_Click);
            // 
            // radKodKreskowy
            // 
            this.radKodKreskowy.Location = new System.Drawing.Point(12, 12);
            this.radKodKreskowy.Name = "radKodKreskowy";
            this.radKodKreskowy.Size = new System.Drawing.Size(123, 20);
            this.radKodKreskowy.TabIndex = 3;
            // 
            // radKontrola
            // 
            this.radKontrola.Location = new System.Drawing.Point(12, 61);
            this.radKontrola.Name = "radKontrola";
            this.radKontrola.Size = new System.Drawing.Size(272, 22);
            this.radKontrola.TabIndex = 5;
            this.radKontrola.Text = "&Kontrola";
            this.radKontrola.Click += new System.EventHandler(this.radKontrola_Click);
            // 
            // WczytajDokument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(298, 105);
            this.Controls.Add(this.radKontrola);
            this.Controls.Add(this.radCzysc);
            this.Controls.Add(this.radKodKreskowy);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WczytajDokument";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Wczytaj dokument";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.radCzysc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKodKreskowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKontrola)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void radCzysc_Click(object sender, EventArgs e)
        {
            radKodKreskowy.Text = "";
            radKodKreskowy.Focus();
        }

        /// <summary>
        /// Loads the document whose id is typed, through the layout and warehouse from the
        /// settings, and opens its check. Pozycje stays null when no document matches.
        /// </summary>
        private void radKontrola_Click(object sender, EventArgs e)
        {
            int id_dokumentu;
            DokumentDoWeryfikacji Dokument = new DokumentDoWeryfikacji();
            // Created before parsing so the finally block can close it on every path, including an
            // id that does not parse and the early return.
            SqlConnection myConn = new SqlConnection(Properties.Settings.Default.PolaczenieSql);
            try
            {
                // Text that is not an int skips the database and goes straight to the Pozycje
                // check.
                if (int.TryParse(radKodKreskowy.Text, out id_dokumentu))
                {
                    myConn.Open();
                    // "GT" selects the GT loader; any other value uses the Nexo one.
                    if (Properties.Settings.Default.UkladBazy == "GT")
                        Dokument.DokumentDoWeryfikacjiGT(ref myConn, id_dokumentu, Properties.Settings.Default.MagId);
                    else
                        Dokument.DokumentDoWeryfikacjiNexo(ref myConn, id_dokumentu, Properties.Settings.Default.MagId);
                }
                if (Dokument.Pozycje == null)
                {
                    RadMessageBox.Show(String.Format("Nie znaleziono dokumentu <{0}>.", radKodKreskowy.Text), "Wczytaj dokument", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                // The using block disposes the check form after its modal run, before the
                // connection is closed.
                using (Kontrola kontrola = new Kontrola(ref myConn, ref Dokument))
                    kontrola.ShowDialog(this);
            }
            finally
            {
                myConn.Close();
            }
            // Not reached after the not-found message, since that path returns early.
            radKodKreskowy.Focus();
        }
    }
}
