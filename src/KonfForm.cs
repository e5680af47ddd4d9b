/*
 * Shows one table in a single editable grid, set up by a derived form through AddColumn, NewRow,
 * RowEnter and the pars list and then SetDb, which stores the query, table name, order and caption
 * and loads. Each load gets a new data set from Db.LoadData and binds it to the one binding source
 * shared by the grid and navigator. F4 saves through Db.DoCommit and accepts or rejects the
 * changes by its result. F11 turns the grid into a query template, and F12 turns its filled cells
 * into like filters kept in filter and filter_pars. Closing asks about unsaved changes, and in
 * query mode it only cancels the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Generic catalogue of one table in one grid. A derived form adds its columns with AddColumn
    /// (otherwise the grid shows every column of the query) and gives new rows their defaults in
    /// NewRow; SetDb names the query, the table, the order and the caption.
    /// </summary>
    public class KonfForm : Form
    {
        private DataGridView dataGridView1;
        private BindingNavigator dbNavigator;
        private ToolStripItem AddButton;
        private ToolStripItem bindingNavigatorDeleteItem;
        private ToolStripButton exeQueryButton;
        private ToolStripButton entQueryButton;
        private ToolStripButton commitButton;
        private ToolStripButton exitButton;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel;

        private Db db;
        private DataSet DS = new DataSet();
        private DataTable DT = new DataTable();
        private BindingSource bindingSource = new BindingSource();
        // Parameters of the query given to SetDb (a derived form adds them before calling it).
        protected List<SQLiteParameter> pars = new List<SQLiteParameter>();
        private string query = "";
        private string table = "";
        /// <summary>
        /// Appended as is after the query and after any filter wrapper, so it sorts the final
        /// result; it needs its own leading space and keywords.
        /// </summary>
        private string order = "";
        private string m_caption = "";
        private bool queryMode = false;
        /// <summary>
        /// Like terms from ExecuteQuery; LoadData leaves it set, so reloads after F4 stay filtered
        /// until the next F11 or F12.
        /// </summary>
        private string filter = "";
        /// <summary>
        /// Parameters of filter; they are also in pars while the filter applies and are kept apart
        /// so they can be removed again.
        /// </summary>
        private List<SQLiteParameter> filter_pars = new List<SQLiteParameter>();
        private bool read_only = false;

        /// <summary>
        /// Grid and navigator are bound to the same bindingSource here, once; LoadData only swaps
        /// its DataSource. The add and delete buttons are the navigator's own standard items.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dbNavigator = new System.Windows.Forms.BindingNavigator(true);
            this.exeQueryButton = new System.Windows.Forms.ToolStripButton("F12 - Wykonaj zapytanie", null, this.exeQueryButton_Click);
            this.entQueryButton = new System.Windows.Forms.ToolStripButton("F11 - Tryb zapytań", null, this.entQueryButton_Click);
            this.commitButton = new System.Windows.Forms.ToolStripButton("F4 - Zapamiętaj zmiany", null, this.commitButton_Click);
            this.exitButton = new System.Windows.Forms.ToolStripButton("Esc - Wyjdź", null, this.exitButton_Click);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.DataSource = this.bindingSource;
            GridNewRow.Mend(this.dataGridView1);
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            // 
            // dbNavigator
            // 
            this.dbNavigator.BindingSource = this.bindingSource;
            this.dbNavigator.CountItemFormat = "z {0}";
            this.AddButton = this.dbNavigator.AddNewItem;
            this.AddButton.Text = "Dodaj";
            GridNewRow.AddButton(this.dbNavigator);
            this.bindingNavigatorDeleteItem = this.dbNavigator.DeleteItem;
            this.bindingNavigatorDeleteItem.Text = "Usuń";
            this.dbNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripSeparator(),
            this.exeQueryButton,
            this.entQueryButton,
            new System.Windows.Forms.ToolStripSeparator(),
            this.commitButton,
            this.exitButton});
            this.dbNavigator.Name = "dbNavigator";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.Add(this.statusLabel);
            this.statusStrip1.Name = "statusStrip1";
            // 
            // KonfForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 450);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.dbNavigator);
            this.Controls.Add(this.statusStrip1);
            this.KeyPreview = true;
            this.Name = "KonfForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KonfForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KonfForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public KonfForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A derived form gives the grid its columns; the grid then shows only these.
        /// </summary>
        public void AddColumn(DataGridViewColumn col)
        {
            // The first added column switches off auto-generation, so query columns not added stay
            // hidden.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Columns.Add(col);
        }

        public virtual void RowEnter(DataGridViewCellEventArgs e) { }

        /// <summary>
        /// Defaults of a new row; not called in query mode, where the new row is the query template.
        /// </summary>
        public virtual void NewRow(DataTableNewRowEventArgs e) { }

        /// <summary>
        /// LoadData runs here, so pars must already hold the query's parameters. A dialog loses its
        /// control box; otherwise the form is maximized.
        /// </summary>
        public void SetDb(Db _db, string _mode, bool _read_only, bool _dial, string _query, string _table, string _order, string caption)
        {
            db = _db;
            query = _query;
            table = _table;
            order = _order;
            read_only = _read_only;
            m_caption = caption;
            this.Text = caption;
            LoadData();
            if (_dial) this.ControlBox = false;
            else this.WindowState = FormWindowState.Maximized;
        }

        public void LoadData()
        {
            string qry = query;
            // The query may have its own where clause, so the filter of query mode wraps it.
            if (filter.Length > 1) qry = "select * from (" + qry + ") where " + filter;
            // With query "select * from t where x=1", filter " nazwa like @f2 " and order " order
            // by nazwa", the text becomes "select * from (select * from t where x=1) where  nazwa
            // like @f2  order by nazwa", and pars carries @f2.
            DS = db.LoadData(qry + order, pars);
            DT = DS.Tables[0];
            DT.TableName = table;
            // Warns only after a filtered load; an empty unfiltered table shows no message.
            if (DT.Rows.Count == 0 && filter.Length > 0) MessageBox.Show(m_caption + ": Zapytanie nie znalazło elementów", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            bindingSource.DataSource = DT;
            // Each load gives a new table, so the new-row handler is attached to it here.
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

        private void DT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            if (!queryMode) NewRow(e);
        }

        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            RowEnter(e);
        }

        private bool Commit(bool data_refresh)
        {
            this.Validate();
            bindingSource.EndEdit(); // Mono: Validate() leaves the new row in edit, unsaved
            bool ok = true;
            if (DS.HasChanges())
            {
                try
                {
                    ok = db.DoCommit(DS);
                    // Success accepts the changes, so the rows are no longer pending; a false
                    // result rejects them and drops the edits.
                    if (ok) DS.AcceptChanges(); else DS.RejectChanges();
                }
                catch (Exception ex)
                {
                    // An empty symbol or name (Db.DoCommit) or an SQL error: the edits stay to be
                    // corrected.
                    Commo.Err(ex.Message);
                    return false;
                }
            }
            // The reload keeps the current filter.
            if (data_refresh) LoadData();
            return ok;
        }

        /// <summary>
        /// Returns false only when the user cancels; Yes saves the changes first.
        /// </summary>
        private bool CanContinue(bool data_refresh)
        {
            this.Validate();
            // A read-only form never asks.
            if (DS.HasChanges() && !read_only)
            {
                DialogResult dr = Commo.AskCommit(m_caption);
                if (dr == DialogResult.Cancel) return false;
                if (dr == DialogResult.Yes) Commit(data_refresh);
            }
            return true;
        }

        private void EndQuery()
        {
            DS.Clear();
            queryMode = false;
            if (read_only)
            {
                dataGridView1.ReadOnly = true;
                dataGridView1.AllowUserToAddRows = false;
                dataGridView1.AllowUserToDeleteRows = false;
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

        private void EnterQuery()
        {
            if (!CanContinue(false)) return;
            filter = "";
            queryMode = true;
            // The grid is opened even on a read-only form, so patterns can be typed; EndQuery
            // locks it again.
            dataGridView1.ReadOnly = false;
            DS.Clear();
            dataGridView1.Focus();
            statusLabel.Text = "Tryb zapytań";
            dataGridView1.AllowUserToAddRows = true;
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
            // Outside query mode F12 reloads, so unsaved edits are confirmed first.
            if (!queryMode) if (!CanContinue(true)) return;
            filter = "";
            // Removed by reference, so the derived form's own parameters in pars stay.
            foreach (SQLiteParameter p in filter_pars) pars.Remove(p);
            filter_pars.Clear();
            if (queryMode)
            {
                this.Validate();
                // Each filled cell of the template row (grid row 0) becomes a "like" term; column
                // 0 (the key) and columns the grid does not show are skipped.
                for (int i = 1; i < DT.Columns.Count; i++)
                {
                    string cName = DT.Columns[i].ColumnName;
                    if (dataGridView1.Columns.Contains(cName) && dataGridView1.Rows[0].Cells[cName].Value != null)
                    {
                        string filtr = dataGridView1.Rows[0].Cells[cName].Value.ToString();
                        if (filtr.Length > 0)
                        {
                            // Named after the column index: "AB%" in column 2 "nazwa" gives @f2
                            // and " nazwa like @f2 ", and further terms are joined with "and".
                            filter_pars.Add(new SQLiteParameter("@f" + i, filtr));
                            filtr = " " + cName + " like @f" + i + " ";
                            if (filter.Length == 0) filter = filtr;
                            else filter += " and " + filtr;
                        }
                    }
                }
            }
            pars.AddRange(filter_pars);
            // EndQuery clears the template row before LoadData applies the new filter and
            // parameters.
            EndQuery();
            LoadData();
        }

        private void KonfForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during a query only ends it and keeps the form open.
            if (queryMode)
            {
                MessageBox.Show("Anulowano zapytanie", m_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                EndQuery();
                e.Cancel = true;
            }
            else if (DS.HasChanges())
            {
                // Yes saves without reload; Cancel keeps the form open; No closes and drops the
                // edits.
                DialogResult dr = Commo.AskCommit();
                if (dr == DialogResult.Yes) Commit(false);
                if (dr == DialogResult.Cancel) e.Cancel = true;
            }
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            this.Close();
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

        private void KonfForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Validate pushes the cell being edited into the data set, so the close check
                // sees that edit.
                this.Validate();
                e.Handled = true;
                this.Close();
            }
            else if (e.KeyCode == Keys.F4)
            {
                // Saves and reloads with the current filter.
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
        }
    }
}
