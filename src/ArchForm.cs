using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Archiving: copies lab.db to an archive file and empties the working tables (Db.Kasowanie),
    /// switches to a listed archive (read-only, db.Arch_mode) and back. SetDb runs the dialog.
    /// </summary>
    public class ArchForm : Form
    {
        private static ArchForm m_ArchForm = null;

        private IContainer components = null;
        private DataGridView archGridView;
        private Label opisLabel;
        private TextBox opisTextBox;
        private CheckBox patCheckBox;
        private Button archButton;
        private Button browseButton;
        private Button backButton;
        private Db db;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.archGridView = new System.Windows.Forms.DataGridView();
            this.opisLabel = new System.Windows.Forms.Label();
            this.opisTextBox = new System.Windows.Forms.TextBox();
            this.patCheckBox = new System.Windows.Forms.CheckBox();
            this.archButton = new System.Windows.Forms.Button();
            this.browseButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.archGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // archGridView
            // 
            this.archGridView.AllowUserToAddRows = false;
            this.archGridView.AllowUserToDeleteRows = false;
            this.archGridView.Location = new System.Drawing.Point(5, 5);
            this.archGridView.Name = "archGridView";
            this.archGridView.ReadOnly = true;
            this.archGridView.RowHeadersVisible = false;
            this.archGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.archGridView.Size = new System.Drawing.Size(520, 200);
            this.archGridView.TabIndex = 0;
            // 
            // opisLabel
            // 
            this.opisLabel.AutoSize = true;
            this.opisLabel.Location = new System.Drawing.Point(5, 216);
            this.opisLabel.Name = "opisLabel";
            this.opisLabel.Text = "Opis:";
            // 
            // opisTextBox
            // 
            this.opisTextBox.Location = new System.Drawing.Point(45, 213);
            this.opisTextBox.Name = "opisTextBox";
            this.opisTextBox.Size = new System.Drawing.Size(480, 20);
            this.opisTextBox.TabIndex = 1;
            // 
            // patCheckBox
            // 
            this.patCheckBox.AutoSize = true;
            this.patCheckBox.Location = new System.Drawing.Point(45, 239);
            this.patCheckBox.Name = "patCheckBox";
            this.patCheckBox.TabIndex = 2;
            this.patCheckBox.Text = "Usuń również pacjentów";
            // 
            // archButton
            // 
            this.archButton.Location = new System.Drawing.Point(5, 265);
            this.archButton.Name = "archButton";
            this.archButton.Size = new System.Drawing.Size(170, 23);
            this.archButton.TabIndex = 3;
            this.archButton.Text = "Archiwizuj";
            this.archButton.Click += new System.EventHandler(this.archButton_Click);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(180, 265);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(170, 23);
            this.browseButton.TabIndex = 4;
            this.browseButton.Text = "Przeglądaj archiwum";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(355, 265);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(170, 23);
            this.backButton.TabIndex = 5;
            this.backButton.Text = "Powrót do bazy bieżącej";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // ArchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 295);
            this.Controls.Add(this.archGridView);
            this.Controls.Add(this.opisLabel);
            this.Controls.Add(this.opisTextBox);
            this.Controls.Add(this.patCheckBox);
            this.Controls.Add(this.archButton);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.backButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "ArchForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Archiwizacje";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ArchForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ArchForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.archGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ArchForm()
        {
            InitializeComponent();
        }

        public static ArchForm GetArchFormInstance()
        {
            if (m_ArchForm == null) m_ArchForm = new ArchForm();
            return m_ArchForm;
        }

        /// <summary>
        /// Lists the archives and runs the dialog; the main form reads db.Arch_mode afterwards.
        /// </summary>
        public void SetDb(Db _db, Form m)
        {
            db = _db;
            archGridView.DataSource = db.LoadData("select arch_id,arch_plik,arch_opis,arch_time from archiwum order by arch_id desc").Tables[0];
            archButton.Enabled = !db.Arch_mode;
            patCheckBox.Enabled = !db.Arch_mode;
            backButton.Enabled = db.Arch_mode;
            ShowDialog(m);
        }

        private void archButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Czy zarchiwizować i wyczyścić bieżącą bazę?", "Archiwizacja", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            string plik = "arch_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".db";
            try
            {
                db.ConClose();
                File.Copy(Path.Combine(db.CurDir(), db.dbfile()), Path.Combine(db.CurDir(), plik));
                db.Kasowanie(patCheckBox.Checked, plik, opisTextBox.Text, Commo.Now());
                this.Close();
            }
            catch (Exception err)
            {
                Commo.Err(err.Message);
            }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            if (archGridView.CurrentRow == null) return;
            string plik = Path.Combine(db.CurDir(), archGridView.CurrentRow.Cells["arch_plik"].Value.ToString());
            if (!File.Exists(plik))
            {
                Commo.Err("Brak pliku archiwum " + plik + "!");
                return;
            }
            db.ConnectArchBase(plik);
            this.Close();
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            db.ConnectCurrentBase();
            this.Close();
        }

        private void ArchForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_ArchForm = null;
        }

        private void ArchForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }
    }
}
