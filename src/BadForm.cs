/*
 * Edits a catalogue of tests (badania) and four dependent tables in five grids, each backed by a
 * DataSet loaded from SQLite through Db.LoadData. One index i ties together dsets, sources, grids,
 * tables and queries. The current test row drives loading of units, instrument codes and result
 * hints, and the current unit drives norms; both go to the queries as @id. In query mode the
 * current grid's first row becomes parameterized "like" conditions, which the next LoadData
 * applies once and then clears. Commit writes every changed DataSet in array order, and the
 * toolbar buttons and the F4/F11/F12/Esc keys call the same methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Katalog badań: badania (0), a dla bieżącego badania jego jednostki (1), normy bieżącej
    /// jednostki (2), kody badania na aparatach wg protokołu (3) i podpowiedzi wyniku (4).
    /// Kolejność dsets jest kolejnością zapisu: badanie przed wierszami zależnymi.
    /// </summary>
    public class BadForm : Form
    {
        /// <summary>
        /// The single open form; FormClosed resets it to null so the next GetBadFormInstance builds
        /// a fresh one.
        /// </summary>
        private static BadForm m_BadForm;

        private Db db;
        public DataSet[] dsets = new DataSet[5];
        /// <summary>
        /// Grid adds grids in creation order, so grids[i] must line up with dsets[i], sources[i],
        /// tables[i] and queries[i]; InitializeComponent creates them in table order for this
        /// reason.
        /// </summary>
        private List<DataGridView> grids = new List<DataGridView>();
        private BindingSource[] sources = new BindingSource[5];
        private string[] tables = { "badania", "badania_jednostki", "normy", "badania_protokoly", "badania_wyniki" };
        // Kolumna 1 zapytań podrzędnych to klucz nadrzędny (@id)
        private string[] queries = {
            "select bad_id,bad_lp,bad_symbol,bad_nazwa,bad_mat_id,mat_symbol dsp_mat_symbol,bad_single,bad_status " +
            "from badania left outer join materialy on bad_mat_id=mat_id where bad_id is not null",
            "select uni_id,uni_bad_id,uni_jednostka from badania_jednostki where uni_bad_id=@id",
            "select nor_id,nor_uni_id,nor_plec,nor_wiek_low,nor_wiek_low_unit,nor_wiek_high,nor_wiek_high_unit,nor_low,nor_high,nor_opis " +
            "from normy where nor_uni_id=@id",
            "select am_id,am_bad_id,am_prot_id,prot_symbol dsp_prot_symbol,am_val from badania_protokoly,protokoly " +
            "where am_prot_id=prot_id and am_bad_id=@id",
            "select mw_id,mw_bad_id,mw_lp,mw_val from badania_wyniki where mw_bad_id=@id" };

        /// <summary>
        /// While true, the current grid's rows are filter input rather than data, and
        /// DT_TableNewRow leaves new rows empty.
        /// </summary>
        private bool queryMode = false;
        /// <summary>
        /// Set by ExecuteQuery and consumed by the very next LoadData, which clears it together
        /// with filter_pars.
        /// </summary>
        private string filter = "";
        private List<SQLiteParameter> filter_pars = new List<SQLiteParameter>();
        private bool read_only = false;
        private string loaded_bad_id = "";
        private string loaded_uni_id = "";
        private string m_caption = "Badania";
        private DataGridView current_grid;

        private BindingNavigator dbNavigator;
        private ToolStripItem AddButton;
        private ToolStripItem bindingNavigatorDeleteItem;
        private ToolStripButton entQueryButton;
        private ToolStripButton commitButton;
        private ToolStripStatusLabel statusLabel;
        private DataGridView dataGridView1;
        private DataGridView uniGridView;
        private DataGridView norGridView;
        private DataGridView amGridView;
        private DataGridView mwGridView;

        public static BadForm GetBadFormInstance()
        {
            if (m_BadForm == null) m_BadForm = new BadForm();
            return m_BadForm;
        }

        public BadForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the navigator and nested splitters: tests top left, instrument codes and result
        /// hints top right, units and norms below.
        /// </summary>
        private void InitializeComponent()
        {
            dbNavigator = new BindingNavigator(true);
            dbNavigator.CountItemFormat = "z {0}";
            AddButton = dbNavigator.AddNewItem;
            GridNewRow.AddButton(dbNavigator);
            bindingNavigatorDeleteItem = dbNavigator.DeleteItem;
            entQueryButton = new ToolStripButton("F11 - Tryb zapytań", null, new EventHandler(this.entQueryButton_Click));
            commitButton = new ToolStripButton("F4 - Zapamiętaj zmiany", null, new EventHandler(this.commitButton_Click));
            dbNavigator.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), entQueryButton,
                new ToolStripButton("F12 - Wykonaj zapytanie", null, new EventHandler(this.exeQueryButton_Click)),
                new ToolStripSeparator(), commitButton, new ToolStripButton("Esc - Wyjdź", null, new EventHandler(this.exitButton_Click)) });
            StatusStrip statusStrip1 = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            statusStrip1.Items.Add(statusLabel);

            SplitContainer sc1 = Split(this, Orientation.Horizontal, 900, 553, 300);
            SplitContainer sc2 = Split(sc1.Panel1, Orientation.Vertical, 900, 300, 560);
            SplitContainer sc3 = Split(sc2.Panel2, Orientation.Vertical, 336, 300, 200);
            SplitContainer sc4 = Split(sc1.Panel2, Orientation.Vertical, 900, 249, 200);
            dataGridView1 = Grid("dataGridView1", sc2.Panel1, Col(new DataGridViewTextBoxColumn(), "bad_id", ""),
                Col(new DataGridViewTextBoxColumn { Width = 35 }, "bad_lp", "L.p."), Col(new DataGridViewTextBoxColumn(), "bad_symbol", "Symbol"),
                Col(new DataGridViewTextBoxColumn(), "bad_nazwa", "Nazwa"), Col(new DataGridViewTextBoxColumn(), "bad_mat_id", ""),
                Col(new DataGridViewTextBoxColumn(), "dsp_mat_symbol", "Materiał (lista)"),
                Col(new DataGridViewCheckBoxColumn { TrueValue = "T", FalseValue = "N", Width = 70 }, "bad_single", "Samodzielne"),
                Col(new DataGridViewCheckBoxColumn { TrueValue = "T", FalseValue = "N", Width = 70 }, "bad_status", "Akt."));
            uniGridView = Grid("uniGridView", sc4.Panel1, Col(new DataGridViewTextBoxColumn(), "uni_id", ""),
                Col(new DataGridViewTextBoxColumn(), "uni_bad_id", ""), Col(new DataGridViewTextBoxColumn(), "uni_jednostka", "Jednostka"));
            norGridView = Grid("norGridView", sc4.Panel2, Col(new DataGridViewTextBoxColumn(), "nor_id", ""),
                Col(new DataGridViewTextBoxColumn(), "nor_uni_id", ""), Col(Combo("M", "K", "X"), "nor_plec", "Płeć"),
                Col(new DataGridViewTextBoxColumn(), "nor_wiek_low", "Wiek od"), Col(Combo("D", "M", "R"), "nor_wiek_low_unit", "D/M/R"),
                Col(new DataGridViewTextBoxColumn(), "nor_wiek_high", "Wiek do"), Col(Combo("D", "M", "R"), "nor_wiek_high_unit", "D/M/R"),
                Col(new DataGridViewTextBoxColumn(), "nor_low", "Norma od"), Col(new DataGridViewTextBoxColumn(), "nor_high", "Norma do"),
                Col(new DataGridViewTextBoxColumn(), "nor_opis", "Opis"));
            amGridView = Grid("amGridView", sc3.Panel1, Col(new DataGridViewTextBoxColumn(), "am_id", ""),
                Col(new DataGridViewTextBoxColumn(), "am_bad_id", ""), Col(new DataGridViewTextBoxColumn(), "am_prot_id", ""),
                Col(new DataGridViewTextBoxColumn(), "dsp_prot_symbol", "Protokół (lista)"),
                Col(new DataGridViewTextBoxColumn(), "am_val", "Kod na aparacie"));
            mwGridView = Grid("mwGridView", sc3.Panel2, Col(new DataGridViewTextBoxColumn(), "mw_id", ""),
                Col(new DataGridViewTextBoxColumn(), "mw_bad_id", ""), Col(new DataGridViewTextBoxColumn { Width = 35 }, "mw_lp", "L.p."),
                Col(new DataGridViewTextBoxColumn(), "mw_val", "Podpowiedź wyniku"));
            dataGridView1.Columns["bad_nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            amGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.amGridView_CellDoubleClick);

            Controls.Add(dbNavigator);
            Controls.Add(statusStrip1);
            ClientSize = new Size(900, 600);
            KeyPreview = true;
            WindowState = FormWindowState.Maximized;
            Text = "Katalog badań";
            KeyDown += new KeyEventHandler(this.BadForm_KeyDown);
            FormClosing += new FormClosingEventHandler(this.BadForm_FormClosing);
            FormClosed += new FormClosedEventHandler(this.BadForm_FormClosed);
        }

        private void entQueryButton_Click(object sender, EventArgs e)
        {
            EnterQuery();
        }

        private void commitButton_Click(object sender, EventArgs e)
        {
            Commit(true);
        }

        private void exeQueryButton_Click(object sender, EventArgs e)
        {
            ExecuteQuery();
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Pick reacts only to the display column and writes both the material symbol and its
        /// hidden id into the row.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Pick(dataGridView1, e, "dsp_mat_symbol", "bad_mat_id", "Wybór materiału",
                "select mat_id id,mat_symbol dsp,mat_nazwa nazwa from materialy where mat_status='T' order by mat_symbol");
        }

        private void amGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Pick(amGridView, e, "dsp_prot_symbol", "am_prot_id", "Wybór protokołu komunikacyjnego",
                "select prot_id id,prot_symbol dsp from protokoly");
        }

        private void BadForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_BadForm = null;
        }

        private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!Commo.CheckLp(e, (DataGridView)sender)) e.Cancel = true;
        }

        /// <summary>
        /// An attached handler keeps the grid from showing its default data-error dialog.
        /// </summary>
        private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void bad_CurrentChanged(object sender, EventArgs e)
        {
            SetBad(Cur(0, "bad_id"));
        }

        private void uni_CurrentChanged(object sender, EventArgs e)
        {
            SetUni(Cur(1, "uni_id"));
        }

        /// <summary>
        /// Size is set before SplitterDistance so the distance is checked against that size rather
        /// than the default one.
        /// </summary>
        private static SplitContainer Split(Control parent, Orientation o, int w, int h, int dist)
        {
            SplitContainer sc = new SplitContainer { Dock = DockStyle.Fill, Orientation = o, Size = new Size(w, h) };
            sc.SplitterDistance = dist;
            parent.Controls.Add(sc);
            return sc;
        }

        private DataGridView Grid(string name, Control parent, params DataGridViewColumn[] cols)
        {
            DataGridView g = new DataGridView { Name = name, Dock = DockStyle.Fill, AutoGenerateColumns = false,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize };
            g.Columns.AddRange(cols);
            g.Enter += new EventHandler(this.grid_Enter);
            g.CellValidating += new DataGridViewCellValidatingEventHandler(this.grid_CellValidating);
            g.DataError += new DataGridViewDataErrorEventHandler(this.grid_DataError);
            parent.Controls.Add(g);
            grids.Add(g);
            return g;
        }

        // Kolumna związana z kolumną zapytania o tej samej nazwie; bez nagłówka - ukryta
        private static DataGridViewColumn Col(DataGridViewColumn c, string name, string header)
        {
            c.Name = name;
            c.DataPropertyName = name;
            c.HeaderText = header;
            // Key and foreign-key columns are given empty headers, so they stay bound but hidden.
            c.Visible = header.Length > 0;
            // Columns named dsp come from joins and are only filled through Pick.
            if (name.StartsWith("dsp")) { c.ReadOnly = true; c.DefaultCellStyle = Commo.LockStyle; }
            return c;
        }

        private static DataGridViewComboBoxColumn Combo(params string[] items)
        {
            DataGridViewComboBoxColumn c = new DataGridViewComboBoxColumn();
            c.Items.AddRange(items);
            return c;
        }

        /// <summary>
        /// Must run before the form is used, since every load goes through db.
        /// </summary>
        public void SetDb(Db _db, bool _read_only)
        {
            db = _db;
            read_only = _read_only;
            foreach (DataGridView g in grids)
            {
                g.ReadOnly = read_only;
                g.AllowUserToAddRows = g.AllowUserToDeleteRows = !read_only;
            }
            // Pointing current_grid at the test grid lets LoadData(0) bind the navigator to
            // sources[0].
            current_grid = dataGridView1;
            // Badania na końcu: bieżący wiersz badania wczytuje wiersze zależne
            for (int i = dsets.Length - 1; i >= 0; i--) LoadData(i);
            AddButton.Visible = bindingNavigatorDeleteItem.Visible = commitButton.Visible = !read_only;
        }

        private void LoadData(int i)
        {
            // Only dependent tables are asked about here, because they are replaced whenever the
            // current test or unit moves.
            if (i > 0 && dsets[i] != null && dsets[i].HasChanges())
            {
                if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
            }
            string qry = queries[i];
            // Every query already has a where clause, so the filter is joined with "and".
            if (filter.Length > 1) qry += " and " + filter;
            if (i == 0) qry += " order by bad_lp,bad_symbol";
            List<SQLiteParameter> pars = new List<SQLiteParameter>(filter_pars);
            // With loaded_bad_id "7", query 1 reads units where uni_bad_id=7; query 0 has no @id,
            // so the parameter goes unused there.
            pars.Add(new SQLiteParameter("@id", i == 2 ? loaded_uni_id : loaded_bad_id));
            dsets[i] = db.LoadData(qry, pars);
            DataTable t = dsets[i].Tables[0];
            // The name lets DT_TableNewRow find the table's index with Array.IndexOf.
            t.TableName = tables[i];
            if (t.Rows.Count == 0 && filter.Length > 0) MessageBox.Show(m_caption + ": Zapytanie nie znalazło elementów", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Cleared before the cascade below, so the loads of dependent tables triggered by
            // SetBad run unfiltered.
            filter = "";
            filter_pars.Clear();
            sources[i] = new BindingSource(t, "");
            grids[i].DataSource = sources[i];
            // Called after DataSource is set, as GridNewRow.Mend requires.
            GridNewRow.Mend(grids[i]);
            if (grids[i] == current_grid) dbNavigator.BindingSource = sources[i];
            // Wiersze podrzędne tylko dla zapisanego badania / jednostki
            if (i > 0) grids[i].Enabled = (i == 2 ? loaded_uni_id : loaded_bad_id).Length > 0;
            // Each load makes a new table, so the handler is attached once per table.
            t.TableNewRow += new DataTableNewRowEventHandler(this.DT_TableNewRow);
            // Wiersze zależne idą za bieżącym badaniem i bieżącą jednostką
            if (i == 0) { sources[0].CurrentChanged += new EventHandler(this.bad_CurrentChanged); SetBad(Cur(0, "bad_id")); }
            if (i == 1) { sources[1].CurrentChanged += new EventHandler(this.uni_CurrentChanged); SetUni(Cur(1, "uni_id")); }
        }

        /// <summary>
        /// Skipped in query mode so that no default values turn into filter conditions; for
        /// example, "T" in bad_status would add bad_status like 'T'.
        /// </summary>
        private void DT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            if (queryMode) return;
            int i = Array.IndexOf(tables, e.Row.Table.TableName);
            if (i == 0)
            {
                e.Row["bad_status"] = "T";
                e.Row["bad_single"] = "T";
            }
            else e.Row[1] = i == 2 ? loaded_uni_id : loaded_bad_id;
        }

        /// <summary>
        /// Concatenation with "" turns DBNull into ""; with no current row the result is also "".
        /// </summary>
        private string Cur(int i, string col)
        {
            DataRowView v = sources[i].Current as DataRowView;
            return v == null ? "" : v[col] + "";
        }

        private void SetBad(string bad_id)
        {
            // Dependent tables reload only when the id actually changes, which avoids repeated
            // prompts and queries on the same row.
            if (loaded_bad_id != bad_id)
            {
                loaded_bad_id = bad_id;
                LoadData(1);
                LoadData(3);
                LoadData(4);
            }
            // Badania z wierszami zależnymi nie można usunąć
            if (current_grid == dataGridView1)
                bindingNavigatorDeleteItem.Visible = !read_only && dsets[1].Tables[0].Rows.Count + dsets[3].Tables[0].Rows.Count + dsets[4].Tables[0].Rows.Count == 0;
        }

        private void SetUni(string uni_id)
        {
            // Norms depend only on the unit, so an unchanged id needs no reload.
            if (loaded_uni_id == uni_id) return;
            loaded_uni_id = uni_id;
            LoadData(2);
        }

        /// <summary>
        /// After the list dialog closes, the choice is read from db.dRow; when it is null the row
        /// is left unchanged.
        /// </summary>
        private void Pick(DataGridView g, DataGridViewCellEventArgs e, string dsp, string id, string title, string query)
        {
            // A RowIndex of -1 is the header row.
            if (e.RowIndex < 0 || read_only || g.Columns[e.ColumnIndex].Name != dsp) return;
            ListForm lst = new ListForm();
            lst.ShowList(db, title, query, false, 0, 0, 300, 300);
            lst.ShowDialog();
            if (db.dRow != null)
            {
                g.Rows[e.RowIndex].Cells[dsp].Value = db.dRow.Cells["dsp"].Value.ToString();
                g.Rows[e.RowIndex].Cells[id].Value = db.dRow.Cells["id"].Value.ToString();
            }
        }

        /// <summary>
        /// Moves the navigator to the entered grid's source; with that source, add and delete act
        /// on that grid.
        /// </summary>
        private void grid_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);
            current_grid = (DataGridView)sender;
            dbNavigator.BindingSource = sources[grids.IndexOf(current_grid)];
            if (!queryMode && !read_only)
            {
                AddButton.Visible = true;
                bindingNavigatorDeleteItem.Visible = true;
            }
            Commo.EnterGrid(current_grid);
        }

        private bool AnyHasChanges()
        {
            foreach (DataSet ds in dsets)
            {
                if (ds.HasChanges()) return true;
            }
            return false;
        }

        /// <summary>
        /// Array order writes the test before its dependent rows.
        /// </summary>
        private bool Commit(bool data_refresh)
        {
            this.Validate();
            foreach (DataSet ds in dsets)
            {
                if (!ds.HasChanges()) continue;
                try
                {
                    // When DoCommit returns false, RejectChanges discards the pending edits of
                    // that DataSet.
                    if (db.DoCommit(ds)) ds.AcceptChanges(); else ds.RejectChanges();
                    // The norm data that Commo keeps is refreshed after norms are written.
                    if (ds == dsets[2]) Commo.CurNormyReload();
                }
                catch (Exception ex)
                {
                    // Zmiany zostają w gridzie do poprawienia
                    Commo.Err(ex.Message);
                    // The first failure stops the loop, and later DataSets are not written.
                    return false;
                }
            }
            // Only the current grid's table is reloaded.
            if (data_refresh) LoadData(grids.IndexOf(current_grid));
            return true;
        }

        /// <summary>
        /// Returns false only when the user cancels; answering No goes on with the unsaved changes
        /// still in place.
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
            // Removes the rows typed as filters from the current table.
            dsets[grids.IndexOf(current_grid)].Clear();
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
        /// Unsaved changes are settled first, because the current table is cleared below.
        /// </summary>
        private void EnterQuery()
        {
            if (!CanContinue(false)) return;
            filter = "";
            filter_pars.Clear();
            queryMode = true;
            // The grid becomes editable even in read-only mode so that filters can be typed;
            // EndQuery restores the read-only state.
            current_grid.ReadOnly = false;
            dsets[grids.IndexOf(current_grid)].Clear();
            current_grid.Focus();
            statusLabel.Text = "Tryb zapytań";
            current_grid.AllowUserToAddRows = true;
            entQueryButton.Enabled = false;
            if (!read_only)
            {
                AddButton.Visible = false;
                bindingNavigatorDeleteItem.Visible = false;
                commitButton.Visible = false;
            }
        }

        private void ExecuteQuery()
        {
            // Outside query mode this just reloads the current table without a filter, after
            // offering to save.
            if (!queryMode) if (!CanContinue(true)) return;
            int i = grids.IndexOf(current_grid);
            DataTable dt = dsets[i].Tables[0];
            filter = "";
            filter_pars.Clear();
            if (queryMode)
            {
                this.Validate();
                // Każda wypełniona komórka wiersza 0 daje warunek "like" (z parametrem)
                for (int c = 1; c < dt.Columns.Count; c++)
                {
                    string cName = dt.Columns[c].ColumnName;
                    // The cell is found by name, since Col gives each grid column its query
                    // column's name.
                    string val = current_grid.Rows[0].Cells[cName].Value + "";
                    if (val.Length == 0) continue;
                    if (filter.Length > 0) filter += " and ";
                    filter += cName + " like @f" + c;
                    filter_pars.Add(new SQLiteParameter("@f" + c, val));
                }
            }
            // EndQuery clears the filter row, which has already been read into filter, before
            // LoadData applies it.
            EndQuery();
            LoadData(i);
        }

        private void BadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during query mode only cancels the query, and the form stays open.
            if (queryMode)
            {
                MessageBox.Show("Anulowano zapytanie", m_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                EndQuery();
                e.Cancel = true;
            }
            else if (!CanContinue(false)) e.Cancel = true;
        }

        private void BadForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Close();
            }
            else if (e.KeyCode == Keys.F4) Commit(true);
            else if (e.KeyCode == Keys.F11 && !queryMode) EnterQuery();
            else if (e.KeyCode == Keys.F12) ExecuteQuery();
        }
    }
}
