/*
 * Lists persons from the osoby table, with an in-memory filter panel, a query mode and, below, the
 * attribute values of the selected person, and saves edits to both through Db. SetDb must come
 * first: it fixes the mode and read-only state and calls LoadData, which builds the main query
 * from the doctor flag, the query-mode filter and its parameters. Moving to another person reloads
 * the attributes through atLoadData, which first offers to save pending edits. Commit saves
 * persons, then attributes; CanContinue guards entering a query, refreshing and closing.
 * GetListaOsobFormInstance hands out one shared instance, which is forgotten when it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Persons catalogue (osoby) with the doctor flag (attribute LEK) and the persons' attributes.
    /// Mode "LEK" lists doctors only. As a picker (select) Enter or a double-click leaves the
    /// chosen person, saved first, in db.Cur_p_id; Esc leaves it as the caller set it ("").
    /// </summary>
    public class ListaOsobForm : Form
    {
        /// <summary>
        /// Instance handed out by GetListaOsobFormInstance; FormClosed clears it, so the next call
        /// builds a new form.
        /// </summary>
        private static ListaOsobForm m_ListaOsobForm;

        public static ListaOsobForm GetListaOsobFormInstance()
        {
            if (m_ListaOsobForm == null) m_ListaOsobForm = new ListaOsobForm();
            return m_ListaOsobForm;
        }

        private Db db;
        /// <summary>
        /// DS holds the persons table, named osoby, and atDS the attribute rows of loaded_p_id;
        /// both are replaced on every reload.
        /// </summary>
        private DataSet DS = new DataSet();
        private DataSet atDS = new DataSet();
        private BindingSource osBindingSource = new BindingSource();
        private BindingSource atBindingSource = new BindingSource();
        /// <summary>
        /// True while the grid holds a query row instead of data; new rows then get no defaults and
        /// PESEL is not checked.
        /// </summary>
        private bool queryMode = false;
        private string filter = "";
        private List<string> qvals = new List<string>();
        private string mode = "";
        private bool read_only = false;
        private bool select_mode = false;
        /// <summary>
        /// p_id whose attributes atGridView shows; "" for a new unsaved row, which disables the
        /// attribute grid.
        /// </summary>
        private string loaded_p_id = "";
        private string m_caption = "Osoby";

        private IContainer components = null;
        private BindingNavigator dbNavigator;
        private ToolStripButton AddButton;
        private ToolStripButton bindingNavigatorDeleteItem;
        private ToolStripButton commitButton;
        private ToolStripLabel statusLabel;
        private TextBox FiltrNazwiskoTextBox;
        private TextBox FiltrImieTextBox;
        private TextBox FiltrPeselTextBox;
        private DataGridView dataGridView1;
        private DataGridView atGridView;

        public ListaOsobForm()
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
        /// Image-only toolbar button whose picture is the resource "&lt;name&gt;.Image"; click is
        /// null for the add, delete and move buttons, which the BindingNavigator drives itself.
        /// </summary>
        private ToolStripButton NavButton(ComponentResourceManager resources, string name, string text, EventHandler click)
        {
            ToolStripButton b = new ToolStripButton(text, (Image)resources.GetObject(name + ".Image"), click, name);
            b.DisplayStyle = ToolStripItemDisplayStyle.Image;
            return b;
        }

        /// <summary>
        /// Adds a label over a text box at x; the box's Tag holds the data column it filters, which
        /// Filtry reads, and every change reapplies the filter.
        /// </summary>
        private TextBox Filtr(Panel panel, string label, string column, int x, int width)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new Point(x, 4);
            l.Text = label;
            TextBox t = new TextBox();
            t.Location = new Point(x, 20);
            t.Width = width;
            t.Tag = column;
            t.TextChanged += new EventHandler(Filtry);
            panel.Controls.Add(l);
            panel.Controls.Add(t);
            return t;
        }

        /// <summary>
        /// The column's Name equals its data column, so cells can be looked up by data name, as
        /// Cells["p_id"].
        /// </summary>
        private DataGridViewColumn Column(DataGridViewColumn c, string name, string header)
        {
            c.DataPropertyName = name;
            c.Name = name;
            c.HeaderText = header;
            return c;
        }

        /// <summary>
        /// Builds the form in code: a toolbar bound to osBindingSource, the filter panel above the
        /// persons grid and the attributes grid in the lower split pane.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListaOsobForm));
            SplitContainer splitContainer1 = new SplitContainer();
            Panel filtrPanel = new Panel();
            this.dataGridView1 = new DataGridView();
            this.atGridView = new DataGridView();
            this.dbNavigator = new BindingNavigator(this.components);
            this.AddButton = NavButton(resources, "AddButton", "Dodaj", null);
            this.bindingNavigatorDeleteItem = NavButton(resources, "bindingNavigatorDeleteItem", "Usuń", null);
            this.commitButton = NavButton(resources, "commitButton", "F4 - Zapamiętaj zmiany", new EventHandler(commitButton_Click));
            this.statusLabel = new ToolStripLabel();
            ToolStripTextBox positionItem = new ToolStripTextBox();
            positionItem.AutoSize = false;
            positionItem.Width = 50;
            // 
            // dbNavigator
            // 
            this.dbNavigator.AddNewItem = this.AddButton;
            GridNewRow.AddButton(this.dbNavigator);
            this.dbNavigator.DeleteItem = this.bindingNavigatorDeleteItem;
            this.dbNavigator.MoveFirstItem = NavButton(resources, "bindingNavigatorMoveFirstItem", "Pierwszy element", null);
            this.dbNavigator.MovePreviousItem = NavButton(resources, "bindingNavigatorMovePreviousItem", "Poprzedni", null);
            this.dbNavigator.MoveNextItem = NavButton(resources, "bindingNavigatorMoveNextItem", "Następny", null);
            this.dbNavigator.MoveLastItem = NavButton(resources, "bindingNavigatorMoveLastItem", "Ostatni", null);
            this.dbNavigator.PositionItem = positionItem;
            this.dbNavigator.CountItem = new ToolStripLabel();
            this.dbNavigator.CountItemFormat = "z {0}";
            this.dbNavigator.Items.AddRange(new ToolStripItem[] {
            this.dbNavigator.MoveFirstItem,
            this.dbNavigator.MovePreviousItem,
            positionItem,
            this.dbNavigator.CountItem,
            this.dbNavigator.MoveNextItem,
            this.dbNavigator.MoveLastItem,
            new ToolStripSeparator(),
            this.AddButton,
            this.bindingNavigatorDeleteItem,
            new ToolStripSeparator(),
            NavButton(resources, "exeQueryButton", "F12 - Wykonaj zapytanie", new EventHandler(exeQueryButton_Click)),
            NavButton(resources, "entQueryButton", "F11 - Tryb zapytań", new EventHandler(entQueryButton_Click)),
            new ToolStripSeparator(),
            this.commitButton,
            NavButton(resources, "exitButton", "Esc - Wyjdź", new EventHandler(exitButton_Click)),
            new ToolStripSeparator(),
            this.statusLabel});
            this.dbNavigator.BindingSource = this.osBindingSource;
            // 
            // filtrPanel
            // 
            filtrPanel.Dock = DockStyle.Top;
            filtrPanel.Height = 43;
            this.FiltrNazwiskoTextBox = Filtr(filtrPanel, "Nazwisko", "p_nazwisko", 3, 200);
            this.FiltrImieTextBox = Filtr(filtrPanel, "Imię", "p_imie", 206, 120);
            this.FiltrPeselTextBox = Filtr(filtrPanel, "PESEL", "p_pid", 329, 100);
            // 
            // dataGridView1
            // 
            DataGridViewColumn p_id = Column(new DataGridViewTextBoxColumn(), "p_id", "p_id");
            p_id.Visible = false;
            DataGridViewColumn p_nazwisko = Column(new DataGridViewTextBoxColumn(), "p_nazwisko", "Nazwisko");
            p_nazwisko.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridViewComboBoxColumn p_plec = new DataGridViewComboBoxColumn();
            p_plec.Items.AddRange(new object[] { "M", "K", "N" });
            DataGridViewCheckBoxColumn dsp_lekarz = new DataGridViewCheckBoxColumn();
            dsp_lekarz.TrueValue = "T";
            dsp_lekarz.FalseValue = "N";
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            p_id,
            p_nazwisko,
            Column(new DataGridViewTextBoxColumn(), "p_imie", "Imię"),
            Column(new DataGridViewTextBoxColumn(), "p_pid", "ID(PESEL)"),
            Column(new DataGridViewTextBoxColumn(), "p_ur", "Data ur."),
            Column(p_plec, "p_plec", "Płeć"),
            Column(dsp_lekarz, "dsp_lekarz", "Lekarz")});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowEnter += new DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // atGridView
            // 
            DataGridViewColumn at_nazwa = Column(new DataGridViewTextBoxColumn(), "at_nazwa", "Atrybut");
            at_nazwa.ReadOnly = true;
            DataGridViewColumn pat_val = Column(new DataGridViewTextBoxColumn(), "pat_val", "Wartość atrybutu");
            pat_val.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.atGridView.AutoGenerateColumns = false;
            this.atGridView.AllowUserToAddRows = false;
            this.atGridView.AllowUserToDeleteRows = false;
            this.atGridView.Columns.AddRange(new DataGridViewColumn[] { at_nazwa, pat_val });
            this.atGridView.Dock = DockStyle.Fill;
            this.atGridView.Name = "atGridView";
            this.atGridView.CellValidating += new DataGridViewCellValidatingEventHandler(this.atGridView_CellValidating);
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            splitContainer1.Panel1.Controls.Add(filtrPanel);
            splitContainer1.Panel2.Controls.Add(this.atGridView);
            splitContainer1.Size = new Size(714, 450);
            splitContainer1.SplitterDistance = 344;
            // 
            // ListaOsobForm
            // 
            this.ClientSize = new Size(718, 475);
            this.Controls.Add(splitContainer1);
            this.Controls.Add(this.dbNavigator);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ListaOsobForm";
            this.Text = "Osoby";
            this.Load += new EventHandler(this.ListaOsobForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.ListaOsobForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.ListaOsobForm_FormClosed);
            this.KeyDown += new KeyEventHandler(this.ListaOsobForm_KeyDown);
        }

        /// <summary>
        /// mode "LEK" lists doctors only; dial: opened as a dialog; select: picker (see the class);
        /// p_id: the person to position the list on. The archive base is read-only.
        /// </summary>
        public void SetDb(Db _db, string _mode, bool _read_only, bool _dial, bool _select, bool _ins_mode, string p_id)
        {
            db = _db;
            mode = _mode;
            // The archive base forces read-only whatever the caller asks.
            read_only = _read_only || db.Arch_mode;
            select_mode = _select;
            if (mode == "LEK") Text = "Lekarze";
            if (_dial) ControlBox = false;
            // The persons grid gets its read-only state in LoadData, which reapplies it on every
            // reload.
            atGridView.ReadOnly = read_only;
            LoadData();
            // Positions the list on the given person by p_id once it is loaded.
            if (p_id.Length > 0) osBindingSource.Position = osBindingSource.Find("p_id", p_id);
        }

        private void LoadData()
        {
            // dsp_lekarz comes from the person's LEK attribute, and is 'N' for persons without
            // one.
            string SQL = "select p_id,p_nazwisko,p_imie,p_pid,p_ur,p_plec,p_status,p_time,coalesce((select pat_val " +
                "from osoby_at,atrybuty where pat_p_id=p_id and pat_at_id=at_id and at_symbol='LEK'),'N') dsp_lekarz " +
                "from osoby where p_id is not null";
            if (mode == "LEK") SQL += " and dsp_lekarz='T'";
            // The query-mode filter reads its values from parameters @q0, @q1...
            if (filter.Length > 1) SQL += " and " + filter;
            db.ClrParams();
            // ClrParams drops the parameters of any earlier query; adding in qvals order makes @q0
            // match qvals[0].
            for (int i = 0; i < qvals.Count; i++) db.AddParam("@q" + i, qvals[i]);
            DS = db.LoadData(SQL + " order by p_nazwisko,p_imie");
            DS.Tables[0].TableName = "osoby";
            // Handlers go on each new table, since DS is replaced on every load.
            DS.Tables[0].TableNewRow += new DataTableNewRowEventHandler(DT_TableNewRow);
            DS.Tables[0].ColumnChanging += new DataColumnChangeEventHandler(DT_ColumnChanging);
            // Only a filtered load warns; an empty unfiltered list is silent.
            if (DS.Tables[0].Rows.Count == 0 && filter.Length > 0)
                MessageBox.Show("Zapytanie nie znalazło żadnej osoby", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            osBindingSource.DataSource = DS.Tables[0];
            dataGridView1.DataSource = osBindingSource;
            GridNewRow.Mend(dataGridView1);
            dataGridView1.ReadOnly = read_only;
            dataGridView1.AllowUserToAddRows = !read_only;
            dataGridView1.AllowUserToDeleteRows = !read_only;
            // Read-only hides add, delete and save, as EnterQuery also does for the time of a
            // query.
            AddButton.Visible = bindingNavigatorDeleteItem.Visible = commitButton.Visible = !read_only;
        }

        private void atLoadData()
        {
            atBindingSource.EndEdit(); // Mono: leaving the grid leaves its row in edit, unsaved
            // Edits of the previous person are offered for saving before atDS is replaced; No
            // drops them. Commit(false) also saves pending person edits.
            if (atDS.HasChanges() && Commo.AskCommitNoCancel(m_caption) == DialogResult.Yes) Commit(false);
            db.ClrParams();
            // @p_id is selected as column p_id too, so each attribute row carries its person when
            // saved.
            db.AddParam("@p_id", loaded_p_id);
            // The left join lists each active person-level attribute except LEK, with pat_val null
            // where the person has no value.
            atDS = db.LoadData("select at_id,at_typ,at_nazwa,@p_id p_id,pat_val from atrybuty " +
                "left join osoby_at on pat_at_id=at_id and pat_p_id=@p_id " +
                "where at_poziom='P' and at_status='T' and at_symbol<>'LEK' order by at_nazwa");
            atBindingSource.DataSource = atDS.Tables[0];
            atGridView.DataSource = atBindingSource;
            // A new unsaved person, with p_id "", cannot take attributes.
            atGridView.Enabled = loaded_p_id.Length > 0;
        }

        private void DT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            // Query rows stay empty: any default would become a search condition.
            if (queryMode) return;
            e.Row["p_status"] = "T";
            // A person added in LEK mode is a doctor, so it matches the doctors' list.
            e.Row["dsp_lekarz"] = mode == "LEK" ? "T" : "N";
        }

        // Mono: the check box cell reads neither T nor N (it shows both unticked) and hands the row
        // true at each click, never its TrueValue/FalseValue: a click turns N into T and T into N.
        private void DT_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "dsp_lekarz" && e.ProposedValue is bool) e.ProposedValue = e.Row["dsp_lekarz"].ToString() == "T" ? "N" : "T";
        }

        private bool AnyHasChanges()
        {
            return DS.HasChanges() || atDS.HasChanges();
        }

        private bool Commit(bool data_refresh)
        {
            // Validate runs pending cell validation and EndEdit pushes edited rows into the
            // tables, so the commit sees them.
            this.Validate();
            osBindingSource.EndEdit();
            atBindingSource.EndEdit();
            try
            {
                // Persons are saved before attributes; an exception from either shows its message
                // and returns false without reloading.
                db.DoCommitP(DS, "p_");
                db.DoCommitPat(atDS);
            }
            catch (Exception ex)
            {
                Commo.Err(ex.Message);
                return false;
            }
            // The reload keeps the current query filter.
            if (data_refresh) LoadData();
            return true;
        }

        /// <summary>
        /// Offers to save pending edits; false only when the user cancels.
        /// </summary>
        private bool CanContinue()
        {
            this.Validate();
            // A read-only form never prompts, whatever changed.
            if (AnyHasChanges() && !read_only)
            {
                DialogResult res = Commo.AskCommit(m_caption);
                if (res == DialogResult.Cancel) return false;
                if (res == DialogResult.Yes) Commit(false);
            }
            return true;
        }

        private void Choose()
        {
            // No current row or a failed save leaves the form open with nothing chosen.
            if (osBindingSource.Current == null || !Commit(false)) return;
            // A person just added has no p_id in the list yet: it is the last one inserted.
            string id = ((DataRowView)osBindingSource.Current)["p_id"].ToString();
            db.Cur_p_id = id.Length > 0 ? id : db.LastSequence("osoby");
            Close();
        }

        private void EnterQuery()
        {
            // Pending edits are settled before DS.Clear drops them.
            if (!CanContinue()) return;
            queryMode = true;
            DS.Clear();
            // The grid is made editable even on a read-only form, since the query row is typed
            // into it; LoadData restores the flags when the query ends.
            dataGridView1.ReadOnly = false;
            dataGridView1.AllowUserToAddRows = true;
            AddButton.Visible = bindingNavigatorDeleteItem.Visible = commitButton.Visible = false;
            statusLabel.Text = "Tryb zapytań";
            dataGridView1.Focus();
        }

        private void EndQuery()
        {
            queryMode = false;
            DS.Clear();
            statusLabel.Text = "";
            LoadData();
        }

        private void ExecuteQuery()
        {
            // In query mode the rows hold conditions rather than edits, so there is nothing to
            // save.
            if (!queryMode && !CanContinue()) return;
            this.Validate();
            osBindingSource.EndEdit();
            // Old conditions are dropped, so a query row with no filled cell reloads unfiltered.
            // E.g. "Kow%" under Nazwisko and "K" under Płeć give "p_nazwisko like @q0 and p_plec
            // like @q1" with qvals ["Kow%", "K"].
            filter = "";
            qvals.Clear();
            // Each non-empty cell of the query row becomes "column like value" (the user's own
            // wildcards are kept); outside query mode this is a plain refresh.
            if (queryMode)
                foreach (DataRow r in DS.Tables[0].Rows)
                    foreach (DataColumn c in DS.Tables[0].Columns)
                    {
                        string cond = r[c].ToString();
                        if (cond.Length == 0) continue;
                        if (filter.Length > 0) filter += " and ";
                        filter += c.ColumnName + " like @q" + qvals.Count;
                        qvals.Add(cond);
                    }
            // EndQuery clears the query row and reloads with the new filter.
            EndQuery();
        }

        private void Filtry(object sender, EventArgs e)
        {
            // Typing in the filter boxes narrows the loaded rows in memory (prefix match).
            string f = "";
            foreach (TextBox t in new TextBox[] { FiltrNazwiskoTextBox, FiltrImieTextBox, FiltrPeselTextBox })
            {
                if (t.Text.Length == 0) continue;
                if (f.Length > 0) f += " and ";
                // Quotes are doubled for the DataView filter syntax: "O'Ko" gives p_nazwisko like
                // 'O''Ko%'.
                f += t.Tag + " like '" + t.Text.Replace("'", "''") + "%'";
            }
            osBindingSource.Filter = f;
        }

        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Attributes are reloaded only when the selected person changes.
            string id = Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells["p_id"].Value);
            // A new row's empty p_id differs from any loaded person, so entering it also goes
            // through atLoadData and disables the attribute grid.
            if (id != loaded_p_id)
            {
                loaded_p_id = id;
                atLoadData();
            }
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // A typed PESEL is checked and gives the birth date and sex; a wrong one is refused.
            if (queryMode || dataGridView1.Columns[e.ColumnIndex].Name != "p_pid") return;
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            string pesel = e.FormattedValue.ToString();
            // An empty or unchanged value is not checked, so leaving an untouched cell never
            // fails.
            if (pesel.Length == 0 || pesel == Convert.ToString(row.Cells["p_pid"].Value)) return;
            string plec = Convert.ToString(row.Cells["p_plec"].Value);
            string ur = Convert.ToString(row.Cells["p_ur"].Value);
            // plec and ur are passed by ref and written back to the row only after a successful
            // check.
            if (!Commo.ValidPesel(ref pesel, ref plec, ref ur, false))
            {
                // Cancel keeps the focus in the cell until the value passes or is put back
                // unchanged.
                e.Cancel = true;
                return;
            }
            row.Cells["p_ur"].Value = ur;
            row.Cells["p_plec"].Value = plec;
        }

        private void atGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // A value is checked against the type of its attribute.
            string val = e.FormattedValue.ToString();
            // at_typ comes from the bound row, since the grid shows only name and value.
            string typ = ((DataRowView)atGridView.Rows[e.RowIndex].DataBoundItem)["at_typ"].ToString();
            // An empty value is always accepted, and only the value column is checked.
            if (atGridView.Columns[e.ColumnIndex].Name == "pat_val" && val.Length > 0 && !Commo.CheckField(val, typ)) e.Cancel = true;
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-click chooses only in select mode and only on a data row.
            if (select_mode && e.RowIndex >= 0) Choose();
        }

        private void ListaOsobForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Close goes through FormClosing, which in query mode only ends the query.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Close();
            }
            else if (e.KeyCode == Keys.F4 && !queryMode)
            {
                // F4 and F11 are ignored in query mode; F12 works in both modes.
                Commit(true);
            }
            else if (e.KeyCode == Keys.F11 && !queryMode)
            {
                EnterQuery();
            }
            else if (e.KeyCode == Keys.F12)
            {
                ExecuteQuery();
            }
            else if (e.KeyCode == Keys.Enter && select_mode && !queryMode)
            {
                // Handled keeps Enter from also reaching the grid.
                e.Handled = true;
                Choose();
            }
        }

        private void ListaOsobForm_Load(object sender, EventArgs e)
        {
            this.Top = 50;
            this.Left = 50;
            // E.g. a 1920x1040 working area gives a 1820x940 form at (50,50).
            this.Width = Screen.PrimaryScreen.WorkingArea.Width - 100;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height - 100;
        }

        private void ListaOsobForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during a query only leaves query mode.
            if (queryMode)
            {
                EndQuery();
                // The form stays open with its data; a later close goes through CanContinue, where
                // Cancel also keeps it open.
                e.Cancel = true;
            }
            else if (!CanContinue()) e.Cancel = true;
        }

        private void ListaOsobForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The pickers are separate instances and leave the catalogue's instance alone.
            if (m_ListaOsobForm == this) m_ListaOsobForm = null;
        }

        private void commitButton_Click(object sender, EventArgs e)
        {
            Commit(true);
        }

        private void exeQueryButton_Click(object sender, EventArgs e)
        {
            ExecuteQuery();
        }

        private void entQueryButton_Click(object sender, EventArgs e)
        {
            EnterQuery();
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
