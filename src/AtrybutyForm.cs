using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Katalog atrybutów (atrybuty) z podpowiedziami wartości każdego atrybutu (atrybuty_val).
    /// Poziom "SK" pokazuje i tworzy tylko atrybuty zlecenia.
    /// </summary>
    public class AtrybutyForm : Form
    {
        private static AtrybutyForm m_AtrybutyForm;

        private Db db;
        private DataSet DS = new DataSet();
        private DataTable DT = new DataTable();
        private BindingSource atBindingSource = new BindingSource();

        // Podpowiedzi wartości bieżącego atrybutu
        private DataSet valDS = new DataSet();
        private DataTable valDT = new DataTable();
        private BindingSource valBindingSource = new BindingSource();

        private DataGridView current_grid;
        private DataSet current_DS;
        private bool queryMode = false;
        private string filter = "";
        private List<string> qvals = new List<string>();
        private string poziom = "";
        private string loaded_at_id = "";
        private string m_caption = "Atrybuty";

        public DataSet[] dsets = new DataSet[2];
        public List<DataGridView> grids = new List<DataGridView>();

        public static AtrybutyForm GetAtrybutyFormInstance()
        {
            if (m_AtrybutyForm == null) m_AtrybutyForm = new AtrybutyForm();
            return m_AtrybutyForm;
        }

        public AtrybutyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// poziom "" = wszystkie atrybuty; caption, gdy niepusty, zastępuje tytuł okna.
        /// </summary>
        public void SetDb(Db _db, string _poziom, string caption)
        {
            db = _db;
            poziom = _poziom;
            if (caption.Length > 0) Text = caption;
            // Poziom ustalony przez wywołującego nie jest do zmiany.
            at_poziom.Visible = poziom.Length == 0;
            dsets[0] = DS;
            dsets[1] = valDS;
            grids.Add(dataGridView1);
            grids.Add(valGridView);
            LoadData();
            dataGridView1_Enter(null, null);
        }

        public bool AnyHasChanges()
        {
            foreach (DataSet ds in dsets)
                if (ds.HasChanges()) return true;
            return false;
        }

        private bool Commit(bool data_refresh)
        {
            this.Validate();
            bool ok = true;
            // Atrybuty przed podpowiedziami.
            foreach (DataSet ds in dsets)
            {
                if (!ds.HasChanges()) continue;
                try
                {
                    ok = db.DoCommit(ds);
                }
                catch (Exception ex)
                {
                    Commo.Err(ex.Message);
                    return false;
                }
            }
            if (data_refresh)
            {
                callbackLoadData(current_grid.Name);
                callbackGridEnter(null, null);
            }
            return ok;
        }

        public void callbackLoadData(string Name)
        {
            if (Name == "dataGridView1") LoadData(); else valLoadData();
        }

        public void callbackGridEnter(object sender, EventArgs e)
        {
            if (current_grid == dataGridView1) dataGridView1_Enter(sender, e); else valGridView_Enter(sender, e);
        }

        public void LoadData()
        {
            queryMode = false;
            string q = "select at_id,at_symbol,at_nazwa,at_typ,at_poziom,at_druk,at_status from atrybuty where at_id is not null";
            db.ClrParams();
            if (poziom.Length > 0)
            {
                db.AddParam("@v_poziom", poziom);
                q += " and at_poziom= @v_poziom";
            }
            if (filter.Length > 1) q += " and " + filter;
            for (int i = 0; i < qvals.Count; i++) db.AddParam("@q" + i, qvals[i]);
            q += " order by at_symbol";
            DS = db.LoadData(q);
            DT = DS.Tables[0];
            DT.TableName = "atrybuty";
            dsets[0] = DS;
            if (DT.Rows.Count == 0 && filter.Length > 0) MessageBox.Show("Zapytanie nie znalazło żadnego atrybutu", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            filter = "";
            atBindingSource = new BindingSource(DT, "");
            dbNavigator.BindingSource = atBindingSource;
            dataGridView1.DataSource = atBindingSource;
            GridNewRow.Mend(dataGridView1);
            DT.TableNewRow += new DataTableNewRowEventHandler(DT_TableNewRow);
        }

        public void valLoadData()
        {
            if (valDS.HasChanges())
                if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
            // Nowy, niezapisany atrybut nie ma jeszcze podpowiedzi.
            if (loaded_at_id.Length == 0) { valDS.Clear(); valGridView.Enabled = false; return; }
            valGridView.Enabled = true;
            string q = "select av_id,av_at_id,av_wartosc from atrybuty_val where av_at_id= @v_at_id";
            db.ClrParams();
            db.AddParam("@v_at_id", loaded_at_id);
            if (filter.Length > 1) q += " and " + filter;
            for (int i = 0; i < qvals.Count; i++) db.AddParam("@q" + i, qvals[i]);
            valDS = db.LoadData(q);
            dsets[1] = valDS;
            valDT = valDS.Tables[0];
            valDT.TableName = "atrybuty_val";
            if (valDT.Rows.Count == 0 && filter.Length > 0) MessageBox.Show(m_caption + ": Zapytanie nie znalazło elementów", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            filter = "";
            valBindingSource = new BindingSource(valDT, "");
            valGridView.DataSource = valBindingSource;
            GridNewRow.Mend(valGridView);
            valDT.TableNewRow += new DataTableNewRowEventHandler(valDT_TableNewRow);
        }

        private void DT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            loaded_at_id = "";
            if (valDS.HasChanges())
                if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
            valDT.Clear();
            if (!queryMode)
            {
                e.Row["at_status"] = "T";
                e.Row["at_symbol"] = "NN";
                e.Row["at_nazwa"] = "NN";
                e.Row["at_typ"] = "TEXT";
                e.Row["at_poziom"] = poziom;
                e.Row["at_druk"] = "N";
            }
        }

        private void valDT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            if (!queryMode) e.Row["av_at_id"] = loaded_at_id;
        }

        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            string at_id = "";
            if (dataGridView1.Rows[e.RowIndex].Cells["at_id"].Value != null)
                at_id = dataGridView1.Rows[e.RowIndex].Cells["at_id"].Value.ToString();
            if (loaded_at_id != at_id)
            {
                loaded_at_id = at_id;
                valLoadData();
            }
        }

        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);
            dbNavigator.BindingSource = atBindingSource;
            current_grid = dataGridView1;
            current_DS = DS;
            Commo.EnterGrid(current_grid);
        }

        private void valGridView_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);
            dbNavigator.BindingSource = valBindingSource;
            current_grid = valGridView;
            current_DS = valDS;
            Commo.EnterGrid(current_grid);
        }

        private bool CanContinue(bool data_refresh)
        {
            this.Validate();
            if (AnyHasChanges())
            {
                DialogResult dr = Commo.AskCommit(m_caption);
                if (dr == DialogResult.Cancel) return false;
                if (dr == DialogResult.Yes) Commit(data_refresh);
            }
            return true;
        }

        private void EndQuery()
        {
            current_DS.Clear();
            queryMode = false;
            AddButton.Visible = true;
            bindingNavigatorDeleteItem.Visible = true;
            commitButton.Visible = true;
            statusLabel.Text = "";
            entQueryButton.Enabled = true;
        }

        private void EnterQuery()
        {
            if (!CanContinue(false)) return;
            filter = "";
            queryMode = true;
            current_DS.Clear();
            current_grid.Focus();
            statusLabel.Text = "Tryb zapytań";
            entQueryButton.Enabled = false;
            AddButton.Visible = false;
            bindingNavigatorDeleteItem.Visible = false;
            commitButton.Visible = false;
        }

        private void ExecuteQuery()
        {
            // Poza trybem zapytań F12 tylko odświeża dane.
            if (!queryMode) if (!CanContinue(true)) return;
            DataTable dt = current_DS.Tables[0];
            filter = "";
            qvals.Clear();
            string gridName = current_grid.Name;
            if (queryMode)
            {
                this.Validate();
                // Każda wypełniona komórka pierwszego wiersza daje warunek "like".
                for (int i = 1; i < dt.Columns.Count; i++)
                {
                    string cName = dt.Columns[i].ColumnName;
                    if (current_grid.Rows[0].Cells[cName].Value == null) continue;
                    string filtr = current_grid.Rows[0].Cells[cName].Value.ToString();
                    if (filtr.Length == 0) continue;
                    qvals.Add(filtr);
                    filtr = " " + cName + " like @q" + (qvals.Count - 1) + " ";
                    if (filter.Length == 0) filter = filtr; else filter += " and " + filtr;
                }
            }
            EndQuery();
            callbackLoadData(gridName);
            callbackGridEnter(null, null);
        }

        private void AtrybutyForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
            else if (e.KeyCode == Keys.F4) Commit(true);
            else if (e.KeyCode == Keys.F11 && !queryMode) EnterQuery();
            else if (e.KeyCode == Keys.F12) ExecuteQuery();
        }

        private void AtrybutyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Validate();
            if (queryMode)
            {
                MessageBox.Show("Anulowano zapytanie", m_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                EndQuery();
                e.Cancel = true;
            }
            else if (AnyHasChanges())
            {
                DialogResult dr = Commo.AskCommit();
                if (dr == DialogResult.Yes) Commit(false);
                if (dr == DialogResult.Cancel) e.Cancel = true;
            }
        }

        private void AtrybutyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_AtrybutyForm = null;
        }

        private void exitButton_Click(object sender, EventArgs e) { Close(); }
        private void commitButton_Click(object sender, EventArgs e) { Commit(true); }
        private void exeQueryButton_Click(object sender, EventArgs e) { ExecuteQuery(); }
        private void entQueryButton_Click(object sender, EventArgs e) { if (!queryMode) EnterQuery(); }
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e) { }

        private IContainer components = null;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel;
        private BindingNavigator dbNavigator;
        private ToolStripButton AddButton;
        private ToolStripButton bindingNavigatorDeleteItem;
        private ToolStripButton exeQueryButton;
        private ToolStripButton entQueryButton;
        private ToolStripButton commitButton;
        private ToolStripButton exitButton;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn at_id;
        private DataGridViewTextBoxColumn at_symbol;
        private DataGridViewTextBoxColumn at_nazwa;
        private DataGridViewComboBoxColumn at_typ;
        private DataGridViewComboBoxColumn at_poziom;
        private DataGridViewCheckBoxColumn at_druk;
        private DataGridViewCheckBoxColumn at_status;
        private DataGridView valGridView;
        private DataGridViewTextBoxColumn av_id;
        private DataGridViewTextBoxColumn av_at_id;
        private DataGridViewTextBoxColumn av_wartosc;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AtrybutyForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.dbNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.AddButton = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.exeQueryButton = new System.Windows.Forms.ToolStripButton();
            this.entQueryButton = new System.Windows.Forms.ToolStripButton();
            this.commitButton = new System.Windows.Forms.ToolStripButton();
            this.exitButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.at_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.at_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.at_nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.at_typ = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.at_poziom = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.at_druk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.at_status = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.valGridView = new System.Windows.Forms.DataGridView();
            this.av_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.av_at_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.av_wartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).BeginInit();
            this.dbNavigator.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            // 
            // dbNavigator
            // 
            this.dbNavigator.AddNewItem = this.AddButton;
            GridNewRow.AddButton(this.dbNavigator);
            this.dbNavigator.DeleteItem = this.bindingNavigatorDeleteItem;
            this.dbNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddButton,
            this.bindingNavigatorDeleteItem,
            this.exeQueryButton,
            this.entQueryButton,
            this.commitButton,
            this.exitButton});
            this.dbNavigator.Name = "dbNavigator";
            // 
            // AddButton
            // 
            this.AddButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddButton.Image = ((System.Drawing.Image)(resources.GetObject("AddButton.Image")));
            this.AddButton.Name = "AddButton";
            this.AddButton.Text = "Dodaj";
            // 
            // bindingNavigatorDeleteItem
            // 
            this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.Text = "Usuń";
            // 
            // exeQueryButton
            // 
            this.exeQueryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exeQueryButton.Image = ((System.Drawing.Image)(resources.GetObject("exeQueryButton.Image")));
            this.exeQueryButton.Name = "exeQueryButton";
            this.exeQueryButton.Text = "F12 - Wykonaj zapytanie";
            this.exeQueryButton.Click += new System.EventHandler(this.exeQueryButton_Click);
            // 
            // entQueryButton
            // 
            this.entQueryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.entQueryButton.Image = ((System.Drawing.Image)(resources.GetObject("entQueryButton.Image")));
            this.entQueryButton.Name = "entQueryButton";
            this.entQueryButton.Text = "F11 - Tryb zapytań";
            this.entQueryButton.Click += new System.EventHandler(this.entQueryButton_Click);
            // 
            // commitButton
            // 
            this.commitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.commitButton.Image = ((System.Drawing.Image)(resources.GetObject("commitButton.Image")));
            this.commitButton.Name = "commitButton";
            this.commitButton.Text = "F4 - Zapamiętaj zmiany";
            this.commitButton.Click += new System.EventHandler(this.commitButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exitButton.Image = ((System.Drawing.Image)(resources.GetObject("exitButton.Image")));
            this.exitButton.Name = "exitButton";
            this.exitButton.Text = "Esc - Wyjdź";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.valGridView);
            this.splitContainer1.Size = new System.Drawing.Size(800, 403);
            this.splitContainer1.SplitterDistance = 480;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.at_id,
            this.at_symbol,
            this.at_nazwa,
            this.at_typ,
            this.at_poziom,
            this.at_druk,
            this.at_status});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.Enter += new System.EventHandler(this.dataGridView1_Enter);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // at_id
            // 
            this.at_id.DataPropertyName = "at_id";
            this.at_id.Name = "at_id";
            this.at_id.Visible = false;
            // 
            // at_symbol
            // 
            this.at_symbol.DataPropertyName = "at_symbol";
            this.at_symbol.HeaderText = "Symbol";
            this.at_symbol.Name = "at_symbol";
            // 
            // at_nazwa
            // 
            this.at_nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.at_nazwa.DataPropertyName = "at_nazwa";
            this.at_nazwa.HeaderText = "Nazwa";
            this.at_nazwa.Name = "at_nazwa";
            // 
            // at_typ
            // 
            this.at_typ.DataPropertyName = "at_typ";
            this.at_typ.HeaderText = "Typ";
            this.at_typ.Items.AddRange(new object[] {
            "TEXT",
            "INT",
            "DOUBLE",
            "DATE",
            "BOOL",
            "EMAIL",
            "IP",
            "COM"});
            this.at_typ.Name = "at_typ";
            this.at_typ.Width = 70;
            // 
            // at_poziom
            // 
            this.at_poziom.DataPropertyName = "at_poziom";
            this.at_poziom.HeaderText = "Poziom";
            this.at_poziom.Items.AddRange(new object[] {
            "P",
            "K",
            "SK",
            "M"});
            this.at_poziom.Name = "at_poziom";
            this.at_poziom.Width = 55;
            // 
            // at_druk
            // 
            this.at_druk.DataPropertyName = "at_druk";
            this.at_druk.FalseValue = "N";
            this.at_druk.HeaderText = "Drk.";
            this.at_druk.Name = "at_druk";
            this.at_druk.TrueValue = "T";
            this.at_druk.Width = 35;
            // 
            // at_status
            // 
            this.at_status.DataPropertyName = "at_status";
            this.at_status.FalseValue = "N";
            this.at_status.HeaderText = "Akt.";
            this.at_status.Name = "at_status";
            this.at_status.TrueValue = "T";
            this.at_status.Width = 35;
            // 
            // valGridView
            // 
            this.valGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.av_id,
            this.av_at_id,
            this.av_wartosc});
            this.valGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valGridView.Enabled = false;
            this.valGridView.Name = "valGridView";
            this.valGridView.TabIndex = 1;
            this.valGridView.Enter += new System.EventHandler(this.valGridView_Enter);
            // 
            // av_id
            // 
            this.av_id.DataPropertyName = "av_id";
            this.av_id.Name = "av_id";
            this.av_id.Visible = false;
            // 
            // av_at_id
            // 
            this.av_at_id.DataPropertyName = "av_at_id";
            this.av_at_id.Name = "av_at_id";
            this.av_at_id.Visible = false;
            // 
            // av_wartosc
            // 
            this.av_wartosc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.av_wartosc.DataPropertyName = "av_wartosc";
            this.av_wartosc.HeaderText = "Podpowiedzi wartości";
            this.av_wartosc.Name = "av_wartosc";
            // 
            // AtrybutyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.dbNavigator);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "AtrybutyForm";
            this.Text = "Atrybuty";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AtrybutyForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AtrybutyForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AtrybutyForm_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).EndInit();
            this.dbNavigator.ResumeLayout(false);
            this.dbNavigator.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
