/*
 * Edits a list of machines in one grid and, in a second grid, the connection settings
 * (protokoly_at rows) of the machine selected in the first. Entering a machine row reloads the
 * settings, but first it offers to save pending setting edits against the machine they were loaded
 * for. Both data sets sit in dsets, so change checks, the close prompt and Commit cover both.
 * Machines are saved through Db.DoCommit and settings through DoCommitDevAt with dev_loaded_id.
 * F11 turns the machine grid into a query template whose filled cells become like filters on F12,
 * and SetDb must run before use because it assigns db and loads the data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Urządzenia (maszyny) z ustawieniami połączenia każdego z nich (protokoly_at).
    /// </summary>
    public class DevForm : Form
    {
        /// <summary>
        /// The single instance handed out by GetDevFormInstance; FormClosed sets it back to null,
        /// so the next request builds a fresh form.
        /// </summary>
        private static DevForm m_DevForm;

        private Db db;
        private DataSet DS = new DataSet();
        private DataTable DT = new DataTable();
        private BindingSource maszBindingSource = new BindingSource();

        // Ustawienia bieżącego urządzenia: każdy atrybut poziomu M z wartością, o ile jest
        private DataSet devDS = new DataSet();
        private DataTable devDT = new DataTable();
        private BindingSource devBindingSource = new BindingSource();

        /// <summary>
        /// Grid that last got focus; Commit's refresh, query mode and EndQuery act on it and on
        /// current_DS.
        /// </summary>
        private DataGridView current_grid;
        private DataSet current_DS;
        private bool queryMode = false;
        private string filter = "";
        private List<string> qvals = new List<string>();
        private bool read_only = false;
        /// <summary>
        /// Id of the machine row the grid is on, or empty for a new unsaved row; RowEnter compares
        /// against it to skip needless reloads.
        /// </summary>
        private string loaded_masz_id = "";
        // Urządzenie, którego ustawienia są wczytane; przy zmianie wiersza zapis idzie jeszcze do niego.
        private string dev_loaded_id = "";
        private string m_caption = "Urządzenia";

        /// <summary>
        /// Index 0 holds the machine set and index 1 the settings set; both loaders reassign their
        /// slot, so AnyHasChanges and Commit always see the current objects.
        /// </summary>
        public DataSet[] dsets = new DataSet[2];
        public List<DataGridView> grids = new List<DataGridView>();

        public static DevForm GetDevFormInstance()
        {
            if (m_DevForm == null) m_DevForm = new DevForm();
            return m_DevForm;
        }

        public DevForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wczytuje urządzenia i pokazuje formularz; wywołujący ustawia tylko MdiParent.
        /// </summary>
        public void SetDb(Db _db, bool _read_only)
        {
            db = _db;
            read_only = _read_only;
            dsets[0] = DS;
            dsets[1] = devDS;
            grids.Add(dataGridView1);
            grids.Add(devGridView);
            LoadData();
            // Makes the machine grid current, so current_grid is set before any commit, query or
            // grid switch reads it.
            dataGridView1_Enter(null, null);
            WindowState = FormWindowState.Maximized;
            Show();
        }

        public bool AnyHasChanges()
        {
            foreach (DataSet ds in dsets)
                if (ds.HasChanges()) return true;
            return false;
        }

        /// <summary>
        /// Pushes the edited cell into the data, then saves each changed set. An exception shows
        /// its message and returns false at once, leaving later sets and the refresh undone. The
        /// value returned is that of the last set saved, or true when nothing changed. With
        /// data_refresh the focused grid is reloaded and its enter handler re-run to rebind the
        /// navigator.
        /// </summary>
        private bool Commit(bool data_refresh)
        {
            this.Validate();
            bool ok = true;
            foreach (DataSet ds in dsets)
            {
                if (!ds.HasChanges()) continue;
                try
                {
                    if (ds == DS) ok = db.DoCommit(ds); else ok = db.DoCommitDevAt(ds, dev_loaded_id);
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
            if (Name == "dataGridView1") LoadData(); else devLoadData();
        }

        public void callbackGridEnter(object sender, EventArgs e)
        {
            if (current_grid == dataGridView1) dataGridView1_Enter(sender, e); else devGridView_Enter(sender, e);
        }

        /// <summary>
        /// Each call builds a new data set and binding source, rebinds the grid and navigator to
        /// them and attaches the new-row handler to the new table; the left outer join keeps
        /// machines without a protocol, with an empty symbol.
        /// </summary>
        public void LoadData()
        {
            queryMode = false;
            string q = "select masz_id,masz_nazwa,masz_prot_id,prot_symbol dsp_prot_symbol,masz_status " +
                "from maszyny left outer join protokoly on masz_prot_id=prot_id where masz_id is not null";
            // The "masz_id is not null" term keeps a where clause in place, so a filter can always
            // be joined with "and".
            if (filter.Length > 1) q += " and " + filter;
            // Binds qvals[i] as @q{i}, the names ExecuteQuery wrote into filter; qvals ["Pr%"]
            // gives @q0 = "Pr%".
            for (int i = 0; i < qvals.Count; i++) db.AddParam("@q" + i, qvals[i]);
            q += " order by masz_nazwa";
            DS = db.LoadData(q);
            DT = DS.Tables[0];
            DT.TableName = "maszyny";
            dsets[0] = DS;
            if (DT.Rows.Count == 0 && filter.Length > 0) MessageBox.Show("Zapytanie nie znalazło żadnego urządzenia", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Cleared after use, so the next reload, such as the refresh after F4, shows the full
            // list again.
            filter = "";
            maszBindingSource = new BindingSource(DT, "");
            dbNavigator.BindingSource = maszBindingSource;
            dataGridView1.DataSource = maszBindingSource;
            GridNewRow.Mend(dataGridView1);
            // The symbol comes from the joined protocol table; it is shown locked and changed only
            // through the picker on double-click.
            dataGridView1.Columns["dsp_prot_symbol"].DefaultCellStyle = Commo.LockStyle;
            DT.TableNewRow += new DataTableNewRowEventHandler(DT_TableNewRow);
            if (read_only)
            {
                dataGridView1.ReadOnly = true;
                AddButton.Visible = false;
                bindingNavigatorDeleteItem.Visible = false;
                commitButton.Visible = false;
                dataGridView1.AllowUserToAddRows = false;
                dataGridView1.AllowUserToDeleteRows = false;
            }
        }

        /// <summary>
        /// Loads one row per active machine-level attribute, with the stored value where one
        /// exists. Three such attributes with one stored value give three rows, two of them with
        /// empty dev_id and dev_val.
        /// </summary>
        public void devLoadData()
        {
            // Tylko ustawienia: zapis listy urządzeń odświeżyłby siatkę, w której właśnie zmienia się wiersz.
            if (devDS.HasChanges())
                if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) db.DoCommitDevAt(devDS, dev_loaded_id);
            // Must follow the save above, which still targets the previous machine; from here on
            // commits go to the new one.
            dev_loaded_id = loaded_masz_id;
            // Niezapisane urządzenie nie ma jeszcze ustawień.
            if (loaded_masz_id.Length == 0) { devDS.Clear(); devGridView.Enabled = false; return; }
            devGridView.Enabled = true;
            // Brakujące ustawienie dostaje protokół urządzenia, bo DoCommitDevAt szuka wiersza po nim.
            string q = "select dev_id,dev_masz_id,ifnull(dev_prot_id,masz_prot_id) dev_prot_id,at_id dev_at_id,dev_val," +
                "at_nazwa dsp_at_nazwa,at_typ dsp_at_typ from maszyny,atrybuty " +
                "left outer join protokoly_at on dev_masz_id=masz_id and dev_at_id=at_id " +
                "where masz_id= @v_masz_id and at_poziom='M' and at_status='T' order by at_id";
            db.ClrParams();
            db.AddParam("@v_masz_id", loaded_masz_id);
            devDS = db.LoadData(q);
            dsets[1] = devDS;
            devDT = devDS.Tables[0];
            devDT.TableName = "protokoly_at";
            devBindingSource = new BindingSource(devDT, "");
            devGridView.DataSource = devBindingSource;
        }

        /// <summary>
        /// A new machine row has no id, so the settings grid is emptied. Pending setting edits are
        /// offered for saving first, and Commit(false) then saves both sets, machines included. In
        /// query mode the row is the filter template and gets no defaults.
        /// </summary>
        private void DT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            loaded_masz_id = "";
            if (devDS.HasChanges())
                if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
            devDT.Clear();
            if (!queryMode)
            {
                e.Row["masz_status"] = "T";
                e.Row["masz_nazwa"] = "NN";
            }
        }

        /// <summary>
        /// A new row reads as an empty id. Moving from machine 5 to the new row compares "" with
        /// "5", so devLoadData runs and only disables the settings grid.
        /// </summary>
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            string masz_id = "";
            if (dataGridView1.Rows[e.RowIndex].Cells["masz_id"].Value != null)
                masz_id = dataGridView1.Rows[e.RowIndex].Cells["masz_id"].Value.ToString();
            if (loaded_masz_id != masz_id)
            {
                loaded_masz_id = masz_id;
                devLoadData();
            }
        }

        /// <summary>
        /// The chosen protocol is read back from db.dRow and fills both the shown symbol and the
        /// hidden masz_prot_id; nothing changes when db.dRow is null.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || read_only) return;
            if (e.ColumnIndex != dataGridView1.Columns["dsp_prot_symbol"].Index) return;
            ListForm lst = new ListForm();
            lst.ShowList(db, "Wybór protokołu komunikacyjnego", "select prot_id id,prot_symbol dsp from protokoly", false, 0, 0, 300, 300);
            lst.ShowDialog();
            if (db.dRow != null)
            {
                dataGridView1.Rows[e.RowIndex].Cells["dsp_prot_symbol"].Value = db.dRow.Cells["dsp"].Value.ToString();
                dataGridView1.Rows[e.RowIndex].Cells["masz_prot_id"].Value = db.dRow.Cells["id"].Value.ToString();
            }
        }

        /// <summary>
        /// Wartość ustawienia edytuje EditorForm według typu atrybutu. Błędny adres IP lub liczba
        /// zostaje odrzucona z komunikatem; pusta wartość przywraca wartość domyślną.
        /// </summary>
        private void devGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || read_only) return;
            // The grid is read-only, so the value is written straight into the bound DataRow; that
            // edit is what devDS.HasChanges later sees.
            DataRow r = ((DataRowView)devGridView.Rows[e.RowIndex].DataBoundItem).Row;
            string typ = r["dsp_at_typ"].ToString();
            string val = r["dev_val"].ToString();
            // EditorForm zna typy TEXT, IP, BOOL i COM; liczbę edytuje się jako tekst.
            EditorForm ed = new EditorForm();
            ed.ShowEditor(db, typ == "INT" ? "TEXT" : typ, val, r["dsp_at_nazwa"].ToString(), Cursor.Position.X, Cursor.Position.Y, 400, 110);
            // The editor leaves its result in db.Cur_val; an unchanged value returns without
            // touching the row, so no change is recorded.
            if (db.Cur_val == val) return;
            // BOOL daje TRUE/FALSE, a tego Commo.CheckBool (T/N) nie przyjmuje.
            if (db.Cur_val.Length > 0 && typ != "BOOL")
                if (!(typ == "IP" ? Commo.CheckIp(db.Cur_val) : Commo.CheckField(db.Cur_val, typ))) return;
            r["dev_val"] = db.Cur_val;
        }

        /// <summary>
        /// LeaveGrid receives the previous grid, which is null on the first call from SetDb; add
        /// and delete come back unless the form is in query mode or read-only.
        /// </summary>
        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);
            dbNavigator.BindingSource = maszBindingSource;
            current_grid = dataGridView1;
            current_DS = DS;
            if (!queryMode && !read_only)
            {
                AddButton.Visible = true;
                bindingNavigatorDeleteItem.Visible = true;
            }
            Commo.EnterGrid(current_grid);
        }

        private void devGridView_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);
            dbNavigator.BindingSource = devBindingSource;
            current_grid = devGridView;
            current_DS = devDS;
            // Lista ustawień jest stała: tylko wartości się zmienia.
            AddButton.Visible = false;
            bindingNavigatorDeleteItem.Visible = false;
            Commo.EnterGrid(current_grid);
        }

        /// <summary>
        /// Returns false only when the user cancels; Yes saves first, and No continues with the
        /// edits still pending. Read-only forms never ask.
        /// </summary>
        private bool CanContinue(bool data_refresh)
        {
            this.Validate();
            if (AnyHasChanges() && !read_only)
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
            if (read_only)
            {
                current_grid.ReadOnly = true;
                current_grid.AllowUserToAddRows = false;
            }
            else
            {
                AddButton.Visible = true;
                bindingNavigatorDeleteItem.Visible = true;
                commitButton.Visible = true;
            }
            statusLabel.Text = "";
            entQueryButton.Enabled = true;
        }

        /// <summary>
        /// The grid is opened for typing even on a read-only form, so the new row can take search
        /// patterns.
        /// </summary>
        private void EnterQuery()
        {
            // Zapytania tylko o urządzenia.
            if (current_grid != dataGridView1) return;
            if (!CanContinue(false)) return;
            filter = "";
            queryMode = true;
            current_grid.ReadOnly = false;
            current_DS.Clear();
            current_grid.Focus();
            statusLabel.Text = "Tryb zapytań";
            current_grid.AllowUserToAddRows = true;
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

        /// <summary>
        /// KeyPreview lets the form see keys before the grids; Esc closes through FormClosing, so
        /// the save prompt still applies.
        /// </summary>
        private void DevForm_KeyDown(object sender, KeyEventArgs e)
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

        /// <summary>
        /// In query mode closing only cancels the query and the form stays open; otherwise Cancel
        /// in the save prompt keeps it open.
        /// </summary>
        private void DevForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Validate();
            if (queryMode)
            {
                MessageBox.Show("Anulowano zapytanie", m_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                EndQuery();
                e.Cancel = true;
            }
            else if (AnyHasChanges() && !read_only)
            {
                DialogResult dr = Commo.AskCommit();
                if (dr == DialogResult.Yes) Commit(false);
                if (dr == DialogResult.Cancel) e.Cancel = true;
            }
        }

        private void DevForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_DevForm = null;
        }

        private void exitButton_Click(object sender, EventArgs e) { Close(); }
        private void commitButton_Click(object sender, EventArgs e) { Commit(true); }
        private void exeQueryButton_Click(object sender, EventArgs e) { ExecuteQuery(); }
        private void entQueryButton_Click(object sender, EventArgs e) { if (!queryMode) EnterQuery(); }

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
        private DataGridViewTextBoxColumn masz_id;
        private DataGridViewTextBoxColumn masz_nazwa;
        private DataGridViewTextBoxColumn masz_prot_id;
        private DataGridViewTextBoxColumn dsp_prot_symbol;
        private DataGridViewCheckBoxColumn masz_status;
        private DataGridView devGridView;
        private DataGridViewTextBoxColumn dsp_at_nazwa;
        private DataGridViewTextBoxColumn dev_val;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The settings grid starts disabled and read-only and shows only the name and value
        /// columns, though its query returns more; the status checkbox maps checked to "T" and
        /// cleared to "N".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevForm));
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
            this.masz_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.masz_nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.masz_prot_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsp_prot_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.masz_status = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.devGridView = new System.Windows.Forms.DataGridView();
            this.dsp_at_nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dev_val = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).BeginInit();
            this.dbNavigator.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devGridView)).BeginInit();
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
            this.splitContainer1.Panel2.Controls.Add(this.devGridView);
            this.splitContainer1.Size = new System.Drawing.Size(800, 403);
            this.splitContainer1.SplitterDistance = 400;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.masz_id,
            this.masz_nazwa,
            this.masz_prot_id,
            this.dsp_prot_symbol,
            this.masz_status});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.Enter += new System.EventHandler(this.dataGridView1_Enter);
            // 
            // masz_id
            // 
            this.masz_id.DataPropertyName = "masz_id";
            this.masz_id.Name = "masz_id";
            this.masz_id.Visible = false;
            // 
            // masz_nazwa
            // 
            this.masz_nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.masz_nazwa.DataPropertyName = "masz_nazwa";
            this.masz_nazwa.HeaderText = "Nazwa";
            this.masz_nazwa.Name = "masz_nazwa";
            // 
            // masz_prot_id
            // 
            this.masz_prot_id.DataPropertyName = "masz_prot_id";
            this.masz_prot_id.Name = "masz_prot_id";
            this.masz_prot_id.Visible = false;
            // 
            // dsp_prot_symbol
            // 
            this.dsp_prot_symbol.DataPropertyName = "dsp_prot_symbol";
            this.dsp_prot_symbol.HeaderText = "Protokół";
            this.dsp_prot_symbol.Name = "dsp_prot_symbol";
            this.dsp_prot_symbol.ReadOnly = true;
            // 
            // masz_status
            // 
            this.masz_status.DataPropertyName = "masz_status";
            this.masz_status.FalseValue = "N";
            this.masz_status.HeaderText = "Akt.";
            this.masz_status.Name = "masz_status";
            this.masz_status.TrueValue = "T";
            this.masz_status.Width = 35;
            // 
            // devGridView
            // 
            this.devGridView.AllowUserToAddRows = false;
            this.devGridView.AllowUserToDeleteRows = false;
            this.devGridView.AutoGenerateColumns = false;
            this.devGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dsp_at_nazwa,
            this.dev_val});
            this.devGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devGridView.Enabled = false;
            this.devGridView.Name = "devGridView";
            this.devGridView.ReadOnly = true;
            this.devGridView.TabIndex = 1;
            this.devGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.devGridView_CellDoubleClick);
            this.devGridView.Enter += new System.EventHandler(this.devGridView_Enter);
            // 
            // dsp_at_nazwa
            // 
            this.dsp_at_nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dsp_at_nazwa.DataPropertyName = "dsp_at_nazwa";
            this.dsp_at_nazwa.HeaderText = "Ustawienie";
            this.dsp_at_nazwa.Name = "dsp_at_nazwa";
            // 
            // dev_val
            // 
            this.dev_val.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dev_val.DataPropertyName = "dev_val";
            this.dev_val.HeaderText = "Wartość (dwuklik - edycja)";
            this.dev_val.Name = "dev_val";
            // 
            // DevForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.dbNavigator);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "DevForm";
            this.Text = "Urządzenia";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DevForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DevForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DevForm_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).EndInit();
            this.dbNavigator.ResumeLayout(false);
            this.dbNavigator.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
