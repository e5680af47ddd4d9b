/*
 * Lets the user tick the tests and profiles of one order in two grids and saves the ticks. SetDb
 * must follow the constructor: it loads both lists with a '1'/'0' flag per row and binds them
 * through Bind. Each tick reaches its DataRow at once, and AnyHasChanges decides whether there is
 * anything to save. Saving goes through Commit, either from OK/F4 or from the prompt in
 * ZlForm_FormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Choice of the tests and profiles ordered on one order (zlecone). Ticked rows are saved with
    /// Db.DoCommitZlBad / DoCommitZlPro, then Db.Pozycje brings the order's positions and samples
    /// up to date.
    /// </summary>
    public class ZlForm : Form
    {
        private IContainer components = null;
        private DataGridView badGridView;
        private DataGridView proGridView;
        private Panel buttonPanel;
        private Button OkBtn;
        private Button EscBtn;

        private Db db;
        /// <summary>
        /// These stay empty until SetDb replaces them; AnyHasChanges reads Tables[0], so SetDb must
        /// run before the form is closed.
        /// </summary>
        private DataSet badDS = new DataSet();
        private DataSet proDS = new DataSet();
        private string sk_id = "";
        private string k_id = "";
        private bool ins_mode = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added with the Fill grid first because docking lays out the last added
        /// control first, so the bottom panel and the left grid take their space before proGridView
        /// fills the rest. KeyPreview lets F4 and Esc reach ZlForm_KeyDown while a grid has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.badGridView = new System.Windows.Forms.DataGridView();
            this.proGridView = new System.Windows.Forms.DataGridView();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.OkBtn = new System.Windows.Forms.Button();
            this.EscBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.badGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proGridView)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // badGridView
            // 
            this.badGridView.AllowUserToAddRows = false;
            this.badGridView.AllowUserToDeleteRows = false;
            this.badGridView.Dock = System.Windows.Forms.DockStyle.Left;
            this.badGridView.Name = "badGridView";
            this.badGridView.RowHeadersVisible = false;
            this.badGridView.Width = 390;
            this.badGridView.TabIndex = 0;
            this.badGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.GridView_CurrentCellDirtyStateChanged);
            // 
            // proGridView
            // 
            this.proGridView.AllowUserToAddRows = false;
            this.proGridView.AllowUserToDeleteRows = false;
            this.proGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proGridView.Name = "proGridView";
            this.proGridView.RowHeadersVisible = false;
            this.proGridView.TabIndex = 1;
            this.proGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.GridView_CurrentCellDirtyStateChanged);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.OkBtn);
            this.buttonPanel.Controls.Add(this.EscBtn);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Height = 35;
            this.buttonPanel.Name = "buttonPanel";
            // 
            // OkBtn
            // 
            this.OkBtn.Location = new System.Drawing.Point(12, 6);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(130, 23);
            this.OkBtn.TabIndex = 2;
            this.OkBtn.Text = "[F4] Zatwierdź";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // EscBtn
            // 
            this.EscBtn.Location = new System.Drawing.Point(150, 6);
            this.EscBtn.Name = "EscBtn";
            this.EscBtn.Size = new System.Drawing.Size(127, 23);
            this.EscBtn.TabIndex = 3;
            this.EscBtn.Text = "[Esc] Zrezygnuj";
            this.EscBtn.UseVisualStyleBackColor = true;
            this.EscBtn.Click += new System.EventHandler(this.EscBtn_Click);
            // 
            // ZlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 500);
            this.Controls.Add(this.proGridView);
            this.Controls.Add(this.badGridView);
            this.Controls.Add(this.buttonPanel);
            this.KeyPreview = true;
            this.Name = "ZlForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wybór badań";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ZlForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ZlForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.badGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proGridView)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public ZlForm()
        {
            InitializeComponent();
        }

        public void SetDb(Db _db, string _sk_id, string _k_id, bool _ins_mode)
        {
            db = _db;
            sk_id = _sk_id;
            k_id = _k_id;
            ins_mode = _ins_mode;

            List<SQLiteParameter> pars = new List<SQLiteParameter>();
            pars.Add(new SQLiteParameter("@sk_id", sk_id));
            // Each query marks a row '1' when a zlecone row of this order already points at that
            // test or profile, and '0' otherwise. Only active single tests and non-group profiles
            // are listed.
            badDS = db.LoadData("select bad_id,bad_symbol,bad_nazwa," +
                "case when exists(select 1 from zlecone where zl_sk_id=@sk_id and zl_bad_id=bad_id) then '1' else '0' end has_bad " +
                "from badania where bad_status='T' and bad_single='T' order by bad_lp", pars);
            pars = new List<SQLiteParameter>();
            pars.Add(new SQLiteParameter("@sk_id", sk_id));
            proDS = db.LoadData("select pro_id,pro_symbol,pro_nazwa," +
                "case when exists(select 1 from zlecone where zl_sk_id=@sk_id and zl_pro_id=pro_id) then '1' else '0' end has_pro " +
                "from profile where pro_status='T' and pro_typ<>'GRUPA' order by pro_lp", pars);
            Bind(badGridView, badDS, "has_bad", "Badanie");
            Bind(proGridView, proDS, "has_pro", "Profil");
        }

        private void Bind(DataGridView grid, DataSet ds, string flag, string title)
        {
            grid.AutoGenerateColumns = false;
            DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
            chk.DataPropertyName = flag;
            chk.Name = flag;
            chk.HeaderText = "";
            // A tick is written back as the same '1'/'0' text the query produced, so the change
            // shows up as a modified row.
            chk.TrueValue = "1";
            chk.FalseValue = "0";
            chk.Width = 30;
            grid.Columns.Add(chk);
            // Columns 1 and 2 of the query are shown as read-only text: for badania, i=1 gives
            // bad_symbol under "Badanie" and i=2 gives bad_nazwa under "Nazwa". The id and the
            // flag are not shown as text.
            for (int i = 1; i <= 2; i++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = ds.Tables[0].Columns[i].ColumnName;
                col.Name = col.DataPropertyName;
                col.HeaderText = i == 1 ? title : "Nazwa";
                col.ReadOnly = true;
                col.AutoSizeMode = i == 1 ? DataGridViewAutoSizeColumnMode.AllCells : DataGridViewAutoSizeColumnMode.Fill;
                grid.Columns.Add(col);
            }
            grid.DataSource = ds.Tables[0];
        }

        private void GridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box counts as changed at once, not only when the row is left.
            DataGridView grid = (DataGridView)sender;
            if (grid.IsCurrentCellDirty) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private bool AnyHasChanges()
        {
            // Pending cell edits are pushed into the DataRows first; otherwise a tick still held
            // by the grid or the binding would not count in HasChanges.
            this.Validate();
            badGridView.EndEdit();
            proGridView.EndEdit();
            BindingContext[badDS.Tables[0]].EndCurrentEdit();
            BindingContext[proDS.Tables[0]].EndCurrentEdit();
            return badDS.HasChanges() || proDS.HasChanges();
        }

        private void Commit()
        {
            if (!AnyHasChanges()) return;
            try
            {
                db.DoCommitZlBad(badDS, sk_id, k_id);
                db.DoCommitZlPro(proDS, sk_id, k_id);
                db.Pozycje(sk_id);
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, so OkBtn_Click still closes the form
                // afterwards.
                Commo.Err(ex.Message);
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            Commit();
            this.Close();
        }

        private void EscBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ZlForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4)
            {
                e.Handled = true;
                OkBtn_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                // Close still raises FormClosing, so unsaved ticks are asked about rather than
                // dropped; the same holds for EscBtn.
                this.Close();
            }
        }

        private void ZlForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (AnyHasChanges())
            {
                DialogResult dr = Commo.AskCommit("Wybór badań");
                // Cancel keeps the form open, Yes saves, and any other answer closes without
                // saving.
                if (dr == DialogResult.Cancel) e.Cancel = true;
                else if (dr == DialogResult.Yes) Commit();
            }
        }
    }
}
