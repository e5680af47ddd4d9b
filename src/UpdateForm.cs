/*
 * Downloads a named file from a server whose address comes from configuration, then either runs it
 * as an SQL script through the database object or starts it as a program and forces the main form
 * to exit. Each button copies its text box into txt and sets one of the scr and exe flags,
 * BeginDownload starts an asynchronous WebClient download, DownloadProgress reports status, and
 * EndDownload resets the controls and acts on the flag. While either flag is set, closing the form
 * is refused and the user is asked whether to cancel. SetDb must run before any download.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace MelviRia {
    public partial class UpdateForm : Form {
        public UpdateForm() {
            InitializeComponent();
        }

        private void UpdateForm_Load(object sender, EventArgs e) {
            Top = 50;
            Left = 50;
            Client.DownloadFileCompleted += new AsyncCompletedEventHandler(EndDownload);
            Client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgress);
        }

        public void SetDb(Db _db, MainForm _m) {
            db = _db;
            m = _m;
            // label1 is the only place the server address is kept, and BeginDownload reads it back
            // from here.
            label1.Text = db.GetKonfig("UPGRADE_SERVER");
        }

        private void UpdateForm_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                e.Handled = true;
                this.Close();
            }
        }
        private void scriptButton_Click(object sender, EventArgs e) {
            txt = scriptTextBox.Text;
            scriptTextBox.Text = "";
            scr = true;
            exe = false;
            this.BeginDownload();
        }
        private void exeButton_Click(object sender, EventArgs e) {
            txt = exeTextBox.Text;
            exeTextBox.Text = "";
            exe = true;
            scr = false;
            BeginDownload();
        }
        private void BeginDownload() {
            // An empty name reports an error for whichever flag is set, then clears both flags so
            // the form can close again.
            if (txt.Length == 0) {
                if (scr) Commo.Err("Nie podano skryptu!");
                if (exe) Commo.Err("Nie podano pliku aktualizacji!");
                scr = false;
                exe = false;
                return;
            }
            if (!(exe || scr)) return;
            exeButton.Enabled = false;
            scriptButton.Enabled = false;
            escButton.Text = "Escape - przerwij operację";
            try {
                StatusLabel.Text = "Rozpoczęcie pobierania pliku";
                ProgressBar1.Value = 0;
                // With server address S and name f.sql, the request goes to S/f.sql and is saved
                // as f.sql relative to the current directory. A bad address throws here rather
                // than in EndDownload, so the catch must clear the flags and re-enable the
                // buttons.
                Client.DownloadFileAsync(new Uri(label1.Text + "/" + txt), txt); 
            } catch (Exception err) {
                Commo.Err(err.Message); 
                scr = false;
                exe = false;
                exeButton.Enabled = true;
                scriptButton.Enabled = true;
            }
        }
        private void DownloadProgress(object sender, DownloadProgressChangedEventArgs e) {
            ProgressBar1.Value = e.ProgressPercentage;
            StatusLabel.Text = "Pobrano " + e.BytesReceived.ToString() + " z " + e.TotalBytesToReceive.ToString() + " B.";
        }
        /// <summary>
        /// Removes a partly downloaded file and ignores any error while doing so.
        /// </summary>
        private void TryDelete() {
            try {
                if (txt.Length > 0)
                    if (File.Exists(txt))
                        File.Delete(txt);
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Runs after success, cancellation or error alike, so the controls are reset before the
        /// outcome is checked.
        /// </summary>
        private void EndDownload(object sender, AsyncCompletedEventArgs e) {
            exeButton.Enabled = true;
            scriptButton.Enabled = true;
            StatusLabel.Text = "";
            ProgressBar1.Value = 0;
            escButton.Text = "Escape - zamknij formularz";
            if (e.Cancelled) {
                Commo.Err("Pobieranie pliku przerwane!");
                scr = false;
                exe = false;
                TryDelete();
                return;
            }
            if (e.Error != null) {
                Commo.Err("Błąd pobierania pliku: " + e.Error.Message);
                scr = false;
                exe = false;
                TryDelete();
                return;
            }
            if (scr) {
                scr = false;
                db.RunScript(txt, false);
                return;
            }
            if (exe) {
                // The flag is cleared before Close, because a set flag would make FormClosing
                // cancel the close.
                exe = false;
                try {
                    Process p = new Process();
                    // With shell execution off, FileName is started directly as an executable.
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.FileName = txt;
                    p.Start();
                    m.ForceExit();
                    this.Close();
                } catch (Exception err) {
                    Commo.Err(err.Message);
                }
            }
        }
        private void IfCancelDownload() {
            if (scr || exe) {
                if (MessageBox.Show("Czy przerwać pobieranie pliku?", "Przerwanie operacji", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    // Cancelling makes EndDownload run with Cancelled set, which clears the flags
                    // and deletes the partial file.
                    Client.CancelAsync();
                }
            }
        }
        private void UpdateForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (scr || exe) {
                // The form stays open even after a cancel is requested, so the user must close it
                // again once the download has ended.
                e.Cancel = true;
                IfCancelDownload();
            }
        }
        private void escButton_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
