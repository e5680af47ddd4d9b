/*
 * Edits a catalog of profiles in four linked grids: the main grid of profile rows and three child
 * grids (names on a device with their protocol, sub-profiles, and tests) that are reloaded for the
 * profile row the user enters. Each grid has its own DataSet, DataTable and BindingSource, and
 * whichever grid gets focus rebinds the shared navigator and becomes current_grid, current_DS and
 * current_DT, which query mode, commit and reload then act on. SetDb must run before the form is
 * used, because the loaders and row handlers read db. In query mode the current grid is emptied,
 * the cells of its first row become LIKE conditions in filter, and the next load uses filter and
 * then resets it. Commit sends each changed DataSet to db.DoCommit and accepts or rolls back that
 * set depending on the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace MelviRia
{
    public partial class ProfileForm : Form
    {
        // Gdy chodzi o filtr trzeba:
        // 1.Otworzyć 
        // 2.Ustawic filtr,
        // 3.ODCZYTAC rekordy

        private static ProfileForm m_ProfileForm;

        // Profile
        private DataSet DS = new DataSet();
        /// <summary>
        /// LoadData replaces this table on every load, while proBindingSource stays the same object
        /// and is pointed at the new table.
        /// </summary>
        private DataTable DT = new DataTable();
        private BindingSource proBindingSource = new BindingSource();

        // Lista aparatów powiązana z profilem
        private DataSet ampDS = new DataSet();
        private DataTable ampDT = new DataTable();
        private BindingSource ampBindingSource = new BindingSource();

        // Lista pod profili dla profili
        private DataSet ppDS = new DataSet();  // profil profil
        private DataTable ppDT = new DataTable();
        private BindingSource ppBindingSource = new BindingSource();

        // Lista badań dla profili
        private DataSet badDS = new DataSet();
        private DataTable badDT = new DataTable();
        private BindingSource badBindingSource = new BindingSource();

        /// <summary>
        /// Set by SetDb. It also carries Cur_pro_id, the id of the entered profile ("" when there
        /// is none), and dRow, the row picked in a ListForm.
        /// </summary>
        private Db db;

        /// <summary>
        /// Creates the form on the first call and returns the same instance after that.
        /// ProfileForm_FormClosed clears it, so a call after closing builds a new form.
        /// </summary>
        public static ProfileForm GetProfileFormInstance()
        {
            if (m_ProfileForm == null) m_ProfileForm = new ProfileForm();
            return m_ProfileForm;
        }

        // Tryb query i filtr
        private bool queryMode = false;
        /// <summary>
        /// SQL condition built by ExecuteQuery. A loader appends it only when it is longer than one
        /// character, then sets it back to "", so each filter applies to one load only.
        /// </summary>
        private string filter = "";
        private string mode = "";
        /// <summary>
        /// When true, LoadData, EndQuery and the Enter handlers keep adding and deleting hidden or
        /// off, and CanContinue skips its commit prompt.
        /// </summary>
        private bool read_only = false;
        /// <summary>
        /// When true, SetDb removes the control box; when false, it maximizes the window.
        /// </summary>
        private bool dial = false;

        // Aby załądować odpowiedni dataset
        private DataGridView current_grid;
        /// <summary>
        /// These follow the grid entered last. EnterQuery and EndQuery clear current_DS, and
        /// ExecuteQuery reads the condition row from it.
        /// </summary>
        private DataSet current_DS;
        private DataTable current_DT;

        /// <summary>
        /// Maps a grid's Name to that grid's loader. A name not in the list does nothing.
        /// </summary>
        public void callbackLoadData(string Name)
        {
            switch (Name)
            {
                case "dataGridView1":
                    LoadData();
                    break;
                case "ampGridView":
                    ampLoadData();
                    break;
                case "ppGridView":
                    ppLoadData();
                    break;
                case "badGridView":
                    badLoadData();
                    break;
            }
        }
        /// <summary>
        /// current_grid must already be set by an Enter handler, because its Name picks the
        /// handler. Commit and ExecuteQuery pass nulls, which the Enter handlers do not read.
        /// </summary>
        public void callbackGridEnter(object sender, EventArgs e)
        {
            switch (current_grid.Name)
            {
                case "dataGridView1":
                    dataGridView1_Enter(sender, e);
                    break;
                case "ampGridView":
                    ampGridView_Enter(sender, e);
                    break;
                case "ppGridView":
                    ppGridView_Enter(sender, e);
                    break;
                case "badGridView":
                    badGridView_Enter(sender, e);
                    break;
            }

        }
        // Tabele danych
        public DataSet[] dsets = new DataSet[4];
        // Wszystkie grid-y
        public List<DataGridView> grids = new List<DataGridView>();
        /// <summary>
        /// Id of the profile whose child rows are loaded. New child rows take it as their link to
        /// the profile, and "" means no saved profile is selected.
        /// </summary>
        private string loaded_pro_id = "";  // Wczytanym profilem
        private string m_caption = "Profile";
        /// <summary>
        /// pro_typ of the profile row entered last. badButton_Click reads it to choose the title
        /// and the filter of its list.
        /// </summary>
        private string typ = "";
        /// <summary>
        /// Stops at the first DataSet that reports pending changes, so AnyHasChanges returns true
        /// if any of the four sets has changes.
        /// </summary>
        public bool AnyHasChanges()
        {
            foreach (DataSet ds in dsets)
            {
                if (ds.HasChanges()) return true;
            }
            return false;
        }


        // Zapamiętanie zmian
        private bool Commit(bool data_refresh)
        {
            // Validate pushes a cell that is still being edited into its bound table, so
            // HasChanges also sees that edit.
            this.Validate();
            // flg turns false if any set fails to save. A failed set is rolled back with
            // RejectChanges, while a saved set is accepted so its rows no longer count as changed.
            bool flg = true;
            foreach (DataSet ds in dsets)
            {
                if (ds == badDS) { }
                if (ds.HasChanges())
                {
                    if (db.DoCommit(ds)) ds.AcceptChanges();
                    else { ds.RejectChanges(); flg = false; }
                }
            }
            // After the save, the current grid is reloaded and its Enter handler rerun, so the
            // navigator binds to the table that was just loaded.
            if (data_refresh)
            {
                callbackLoadData(current_grid.Name);
                callbackGridEnter(null, null);
            }
            return flg;
        }

        // Ustawienia                       
        public void SetDb(Db _db, string _mode, bool _read_only, bool _dial)
        {
            // The dsets indexes are fixed: 0 for profiles, 1 for device names, 2 for sub-profiles
            // and 3 for tests. Each loader writes its new DataSet back at the same index.
            this.db = _db;
            dsets[0] = DS;
            dsets[1] = ampDS;
            dsets[2] = ppDS;
            dsets[3] = badDS;


            grids.Add(this.dataGridView1);
            grids.Add(this.ampGridView);
            grids.Add(this.ppGridView);
            grids.Add(this.badGridView);

            // read_only is stored only after this first load, so the main grid's ReadOnly is set
            // directly a few lines below.
            LoadData();
            current_DS = DS;
            current_DT = DT;

            this.mode = _mode;
            this.read_only = _read_only;
            dataGridView1.ReadOnly = read_only;
            this.dial = _dial;
            if (read_only)
            {

            }
            if (dial)
            {
                this.ControlBox = false;
            }
            else this.WindowState = FormWindowState.Maximized;
            

        }
        // Gdy wiersz nowy profil
        private void DT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            // A new profile row has no id yet, so the current and loaded ids are cleared. Child
            // rows are not loaded for it until it is saved and entered again.
            db.Cur_pro_id = "";
            loaded_pro_id = "";
            // Pending child edits belong to the profile entered before, so they are offered for
            // commit before the child tables are emptied.
            if (ppDS.HasChanges() || ampDS.HasChanges() || badDS.HasChanges())
            {
                if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);

            }

            ampDT.Clear();
            ppDT.Clear();
            badDT.Clear();
            // In query mode the new row holds search conditions, so it gets no defaults. Otherwise
            // it starts active ("T" is the check box's TrueValue), with placeholder symbol and
            // name and the PROFIL type.
            if (!queryMode)
            {
                e.Row["pro_status"] = "T";
                e.Row["pro_symbol"] = "NN";
                e.Row["pro_nazwa"] = "NN";
                e.Row["pro_typ"] = "PROFIL";
            }
        }
        // Na FORM-ie
        private void ampDT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            if (!queryMode)
            {
                // Fills in the link to the loaded profile. The pp and bad handlers below do the
                // same with their own link column.
                e.Row["amp_pro_id"] = loaded_pro_id;
            }
        }
        private void ppDT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            if (!queryMode)
            {
                e.Row["pp_main_pro_id"] = loaded_pro_id;
            }
        }
        private void badDT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            if (!queryMode)
            {
                e.Row["bp_pro_id"] = loaded_pro_id;
            }
        }
        /// <summary>
        /// The overload with no argument reloads and rebinds the current grid after a commit.
        /// </summary>
        private bool CanContinue()
        {
            return CanContinue(true);
        }
        private bool CanContinue(bool data_refresh)
        {
            this.Validate();
            // Cancel stops the caller and Yes commits. Any other answer lets the caller go on with
            // the changes left pending in their sets.
            if (AnyHasChanges() && !read_only) // Robi COMMIT ON FORM
            {
                DialogResult dr = Commo.AskCommit(m_caption);
                if (dr == DialogResult.Cancel) return false;
                if (dr == DialogResult.Yes)
                {
                    Commit(data_refresh);
                }

            }
            return true;
        }
        public void ppLoadData()
        {
            // Unsaved sub-profile rows are offered for commit before the table is replaced.
            if (ppDS.HasChanges())
            {
                if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);

            }

            // With no profile selected, the set is emptied and the grid disabled, and
            // ppGridView_EnabledChanged then disables and marks the add button.
            if (db.Cur_pro_id.Length == 0) { ppDS.Clear(); ppGridView.Enabled = false; }
            else
            {

                // Joins the link rows to the profile table so that the sub-profile's symbol comes
                // back under the alias of the read-only display column.
                string qry = "select pp_id,pp_main_pro_id,pp_sub_pro_id,pro_symbol  dsp_sub_pro_symbol "+
		            "from profile_profile,profile where pp_sub_pro_id=pro_id and pp_main_pro_id="+db.Cur_pro_id;
                if (filter.Length > 1) qry += " and " + filter;

                // ppDS is a new object, so dsets[2] must point to it. Otherwise AnyHasChanges and
                // Commit would still check the old set.
                ppDS = db.LoadData(qry);
                dsets[2] = ppDS;
                ppDT = ppDS.Tables[0];
                ppDT.TableName = "profile_profile";
                // Warns only when a filter was used and nothing matched. A profile that simply has
                // no sub-profiles shows no message.
                if (ppDT.Rows.Count == 0 && filter.Length > 0) MessageBox.Show(m_caption + ": Zapytanie nie znalazło elementów", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                filter = "";

                ppBindingSource.DataSource = ppDT;
                ppGridView.Columns["dsp_sub_pro_symbol"].DefaultCellStyle = Commo.LockStyle; // Polecane przez MS
                ppGridView.DataSource = ppBindingSource;
                GridNewRow.Mend(ppGridView);

                // The handler is attached to the newly loaded table, so new rows get
                // pp_main_pro_id filled in.
                ppDT.TableNewRow += new DataTableNewRowEventHandler(ppDT_TableNewRow);
            }

        }
        public void ampLoadData()
        {
            // Unsaved device-name rows are offered for commit before they are reloaded.
            if (ampDS.HasChanges())
            {
                if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);

            }

            if (db.Cur_pro_id.Length == 0) { ampDS.Clear(); ampGridView.Enabled = false; }
            else
            {

                // The protocol symbol is joined in as dsp_prot_symbol. The picker in
                // ampGridView_CellDoubleClick fills the same column.
                string qry = "select amp_id,amp_prot_id,amp_pro_id,amp_val,prot_symbol "+
                    "dsp_prot_symbol from profile_protokoly,protokoly where amp_prot_id=prot_id and amp_pro_id="+db.Cur_pro_id;
                if (filter.Length > 1) qry += " and " + filter;

                // Same replacement as in ppLoadData, here for index 1 of dsets.
                ampDS = db.LoadData(qry);
                dsets[1] = ampDS;
                ampDT = ampDS.Tables[0];
                ampDT.TableName = "profile_protokoly";
                if (ampDT.Rows.Count == 0 && filter.Length > 0) MessageBox.Show(m_caption + ": Zapytanie nie znalazło elementów", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                filter = "";

                ampBindingSource.DataSource = ampDT;
             
                ampGridView.Columns["dsp_prot_symbol"].DefaultCellStyle = Commo.LockStyle; // Polecane przez MS
                ampGridView.DataSource = ampBindingSource;
                GridNewRow.Mend(ampGridView);

                ampDT.TableNewRow += new DataTableNewRowEventHandler(ampDT_TableNewRow);
            }

        }
        public void badLoadData()
        {
            if (badDS.HasChanges())
            {
                if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);

            }

            if (db.Cur_pro_id.Length == 0) { badDS.Clear(); badGridView.Enabled = false; }
            else
            {

                // The test symbol is joined in as dsp_bad_symbol for display. The bp_pro_id and
                // bp_bad_id columns keep the link.
                string qry = "select bp_id,bp_pro_id,bp_bad_id,bad_symbol "+
                "dsp_bad_symbol from badania_profile,badania where bp_bad_id=bad_id and bp_pro_id=" + db.Cur_pro_id;
                if (filter.Length > 1) qry += " and " + filter;

                // Same replacement as in ppLoadData, here for index 3 of dsets.
                badDS = db.LoadData(qry);
                dsets[3] = badDS;
                badDT = badDS.Tables[0];
                badDT.TableName = "badania_profile";
                if (badDT.Rows.Count == 0 && filter.Length > 0) MessageBox.Show(m_caption + ": Zapytanie nie znalazło elementów", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                filter = "";

                badBindingSource.DataSource = badDT;

                badGridView.Columns["dsp_bad_symbol"].DefaultCellStyle = Commo.LockStyle; // Polecane przez MS
                badGridView.DataSource = badBindingSource;
                GridNewRow.Mend(badGridView);

                badDT.TableNewRow += new DataTableNewRowEventHandler(badDT_TableNewRow);
            }

        }
        public void LoadData()
        {
            // Any load of the main grid leaves query mode.
            queryMode = false;

            // The fixed "pro_id is not null" condition gives the query a WHERE clause, so a filter
            // can always be added with "and".
            string qry = "select * from " + "Profile where pro_id is not null";
            if (filter.Length > 1) qry += " and " + filter;
            // Rows are sorted by type, then by ordinal, symbol and name.
            qry += " order by pro_typ,pro_lp,pro_symbol,pro_nazwa";

            // The main table is replaced, so the TableNewRow handler is attached to each new DT.
            // New profile rows reset the selection and clear the child tables, so child rows can
            // never point at a profile that has not been saved yet.
            DS = db.LoadData(qry);
            DT = DS.Tables[0];
            DT.TableNewRow += new DataTableNewRowEventHandler(DT_TableNewRow);
            DT.TableName = "Profile";
            dsets[0] = DS;
            // The warning appears only when a query found no profile.
            if (DT.Rows.Count == 0 && filter.Length > 0) MessageBox.Show("Zapytanie nie znalazło żadnego profilu", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            filter = ""; // the child loads of the found profile take no profile filter



            proBindingSource.DataSource = DT;

            // The navigator goes back to the profile list whichever grid it was bound to before.
            dbNavigator.BindingSource = proBindingSource;
            // Powiązanie bazy danych z GridView
            dataGridView1.DataSource = proBindingSource;
            GridNewRow.Mend(dataGridView1);
            // In read-only mode, adding, deleting and commit are hidden, and the grid refuses new
            // rows and deletions.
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

        private void EndQuery()
        {
            // Clearing the set drops the condition row, so the reload that follows starts from an
            // empty table.
            current_DS.Clear();
            queryMode = false;
            if (read_only)
            {
                current_grid.ReadOnly = true;
                current_grid.AllowUserToAddRows = false;
                current_grid.AllowUserToDeleteRows = false;
            }
            else
            {
                AddButton.Visible = true;
                bindingNavigatorDeleteItem.Visible = true;
                commitButton.Visible = true;
            }
            statusLabel.Text = "";
            // AddButton is disabled here whatever read_only is, and entering query mode is allowed
            // again.
            AddButton.Enabled = false;
            entQueryButton.Enabled = true;

        }
        private void EnterQuery()
        {
            // Cancel in the commit prompt aborts. Nothing is reloaded after a commit here, because
            // the set is cleared anyway.
            if (!CanContinue(false)) return;
            filter = "";
            queryMode = true;
            // The grid is made editable even in read-only mode, so that conditions can be typed
            // into it.
            current_grid.ReadOnly = false;

            // Pusta linijka dodana przez cheę
            current_DS.Clear();

            current_grid.Focus();
            statusLabel.Text = "Tryb zapytań";
            // The new-row line gives the user the empty row where the conditions are typed.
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
            // Outside query mode, F12 only reloads: pending changes are offered first, and filter
            // stays empty, so every row comes back.
            if (!queryMode) if (!CanContinue()) return;
            DataTable dt = current_DS.Tables[0];
            filter = "";
            // The name is taken before EndQuery clears the set, so the right loader is called
            // afterwards.
            string gridName = current_grid.Name;
            if (queryMode)
            {
                this.Validate();
                // Only the first grid row is read, and column 0 of the table is skipped. For
                // example, pro_symbol "AB%" and pro_typ "PROFIL" give " pro_symbol like 'AB%' and
                // pro_typ like 'PROFIL' ", and a quote in "O'K" is written as ''.
                for (int i = 1; i < dt.Columns.Count; i++)
                {
                    string cName = dt.Columns[i].ColumnName;
                    if (current_grid.Rows[0].Cells[cName].Value != null)
                    {
                        string filtr = current_grid.Rows[0].Cells[cName].Value.ToString();
                        if (filtr.Length > 0)
                        {
                            filtr = " " + cName + " like '" + filtr.Replace("'", "''") + "' ";
                            if (filter.Length == 0) filter = filtr;
                            else filter += " and " + filtr;   // Ustawić filtr
                        }
                    }
                }
            }
            // Leaves query mode without a commit. The loader called next is the one that applies
            // filter.
            EndQuery();  // Bez komitowania
            callbackLoadData(gridName);
            // Re-runs the Enter handler of the current grid so the navigator and buttons rebind to
            // the freshly loaded table.
            callbackGridEnter(null, null);
        }




        public ProfileForm()
        {
            InitializeComponent();
            // GridNewRow.AddButton runs only after InitializeComponent has created dbNavigator.
            GridNewRow.AddButton(this.dbNavigator);
        }

        private void ProfileForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the shared instance, so GetProfileFormInstance builds a new form next time.
            ProfileForm.m_ProfileForm = null;
        }

        private void ProfileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing while in query mode only ends query mode and keeps the form open. A second
            // close goes on to the check for changes.
            if (queryMode)
            {
                MessageBox.Show("Anulowano zapytanie", "Profile", MessageBoxButtons.OK, MessageBoxIcon.Information);
                EndQuery();
                e.Cancel = true;
            }
            else if (this.AnyHasChanges())
            {
                // Yes commits without reloading and closes, Cancel keeps the form open, and any
                // other answer closes without saving.
                DialogResult dr = Commo.AskCommit();
                if (dr == DialogResult.Yes)
                {
                    Commit(false);
                }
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

        private void ProfileForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {

                // Marks Escape as handled before closing. KeyPreview is on, so the form sees these
                // keys before the focused grid does.
                e.Handled = true;
                this.Close();
            }
            else if (e.KeyCode == Keys.F4 && !queryMode) // the condition row of a query is no data
            {
                // F4 is ignored in query mode, as is F11 below, but F12 works in both modes.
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

        private void dataGridView1_RowEnter_1(object sender, DataGridViewCellEventArgs e)
        {
            if (db == null) return; // Mono enters the first row already in InitializeComponent
            
            
            
            string pro_id = "";
            typ = "";
            
            
            // The new-row line has no pro_id, so Cur_pro_id becomes "" and the child loaders clear
            // their grids.
            if (dataGridView1.Rows[e.RowIndex].Cells["pro_id"].Value != null) 
                pro_id = dataGridView1.Rows[e.RowIndex].Cells["pro_id"].Value.ToString();
            db.Cur_pro_id = pro_id;
            
            // Trzeba wczytać dane
            if (loaded_pro_id != db.Cur_pro_id)
            {
                ampLoadData();
                ppLoadData();
                badLoadData();
                loaded_pro_id = db.Cur_pro_id;
            }
            // All child grids start disabled. Tests are enabled for any saved profile, device
            // names only for BADANIE, and sub-profiles for any other type; for example, GRUPA
            // enables sub-profiles and tests.
            ppGridView.Enabled = false;
            ampGridView.Enabled = false;
            badGridView.Enabled = false;
            if (loaded_pro_id.Length == 0) return;
            badGridView.Enabled = true;
            if (dataGridView1.Rows[e.RowIndex].Cells["pro_typ"].Value != null)
            {
                typ = dataGridView1.Rows[e.RowIndex].Cells["pro_typ"].Value.ToString();
                if (typ == "BADANIE") { ampGridView.Enabled = true; }
                else  { ppGridView.Enabled = true;  }
                
            }
            // Delete is hidden while the profile still has rows in any child table, so the
            // navigator offers no delete for a profile that still has links.
            if (ampDT.Rows.Count > 0 || ppDT.Rows.Count > 0 || badDT.Rows.Count > 0)
            {
                bindingNavigatorDeleteItem.Visible = false;
            }
            else if (!read_only) bindingNavigatorDeleteItem.Visible = true;  // DELETE 



        }


        // Gdy przech na grid bierzą się pozycje z tego grida do Grida
        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);
            // Each Enter handler points the shared navigator at its own BindingSource and makes
            // its grid and sets the current ones.
            proBindingSource.DataSource = DT;

            dbNavigator.BindingSource = proBindingSource;
            dataGridView1.DataSource = proBindingSource;
            current_grid = dataGridView1;
            
            current_DS = DS;
            current_DT = DT;
            // Adding and deleting are turned back on only outside query mode and read-only mode.
            if (!queryMode && !read_only)
            {
             AddButton.Visible = true;
             bindingNavigatorDeleteItem.Visible = true;    // DELETE
             dataGridView1.AllowUserToAddRows = true;
             dataGridView1.AllowUserToDeleteRows = true;
            }
            Commo.EnterGrid(current_grid);
        }

        private void ampGridView_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);
            // Same rebinding as in dataGridView1_Enter, for the device-name grid.
            ampBindingSource.DataSource = ampDT;

            dbNavigator.BindingSource = ampBindingSource;
            ampGridView.DataSource = ampBindingSource;
            current_grid = ampGridView;
            
            current_DS = ampDS;
            current_DT = ampDT;
            if (!queryMode && !read_only)
            {

                AddButton.Visible = true;
                bindingNavigatorDeleteItem.Visible = true;    // DELETE
                ampGridView.AllowUserToAddRows = true;
                ampGridView.AllowUserToDeleteRows = true;
            }
            Commo.EnterGrid(current_grid);

        }
        private void ppGridView_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);
            // Same rebinding as in dataGridView1_Enter, for the sub-profile grid.
            ppBindingSource.DataSource = ppDT;

            dbNavigator.BindingSource = ppBindingSource;
            ppGridView.DataSource = ppBindingSource;
            current_grid = ppGridView;
           
            current_DS = ppDS;
            current_DT = ppDT;
            if (!queryMode && !read_only)
            {
                AddButton.Visible = true;
                bindingNavigatorDeleteItem.Visible = true;    // DELETE
                ppGridView.AllowUserToAddRows = true;
                ppGridView.AllowUserToDeleteRows = true;
            }
            Commo.EnterGrid(current_grid);

        }
        private void badGridView_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);
            // Same rebinding as in dataGridView1_Enter, for the test grid.
            badBindingSource.DataSource = badDT;

            dbNavigator.BindingSource = badBindingSource;
            badGridView.DataSource = badBindingSource;
            current_grid = badGridView;
         
            current_DS = badDS;
            current_DT = badDT;
            if (!queryMode && !read_only)
            {
                AddButton.Visible = true;
                bindingNavigatorDeleteItem.Visible = true;    // DELETE
                badGridView.AllowUserToAddRows = true;
                badGridView.AllowUserToDeleteRows = true;
            }
            Commo.EnterGrid(current_grid);
        }
        // pp jako pod profil
        private void ppRowAsChanged(int RowIndex)
        {
            // Does nothing for a row without a sub-profile id, whether the value is null or empty.
            if (ppGridView.Rows[RowIndex].Cells["pp_sub_pro_id"].Value == null) return;
            if (ppGridView.Rows[RowIndex].Cells["pp_sub_pro_id"].Value.ToString().Length == 0) return;
            string pp_sub_pro_id = ppGridView.Rows[RowIndex].Cells["pp_sub_pro_id"].Value.ToString();
            // Every row that links the same sub-profile and is still Unchanged is marked Modified,
            // so the next commit sends it too.
            DataRow[] drs = ppDT.Select("pp_sub_pro_id=" + pp_sub_pro_id);  // Szuka wierszy z niewłaściwym pro_id
            for (int i = 0; i < drs.Length; i++)
            {
                if (drs[i].RowState == DataRowState.Unchanged) drs[i].SetModified();
            }

        }

        private void ampGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means a header was clicked. No picker opens in read-only mode.
            if (e.RowIndex < 0) return;
            if (read_only) return;
            if (e.ColumnIndex == ampGridView.Columns["dsp_prot_symbol"].Index)
            {
                // The ListForm dialog leaves the chosen row in db.dRow. Both the shown symbol and
                // the hidden amp_prot_id are written, and nothing changes when db.dRow is null.
                ListForm lst = new ListForm();
                lst.ShowList(db, "Wybór protokołu komunikacyjnego",
                    "select prot_id id,prot_symbol dsp from protokoly", false, 0, 0, 300, 300);
                lst.ShowDialog();
                if (db.dRow != null)
                {
                    ampGridView.Rows[e.RowIndex].Cells["dsp_prot_symbol"].Value = db.dRow.Cells["dsp"].Value.ToString();
                    ampGridView.Rows[e.RowIndex].Cells["amp_prot_id"].Value = db.dRow.Cells["id"].Value.ToString();
                }

            }

        }

        private void ppGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void badGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();

        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // The save button does nothing while a query condition is being typed.
            if (!queryMode) Commit(true);
        }

        private void ampGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Delete comes back when a child row is entered, even if the profile row hid it.
            if (!read_only) bindingNavigatorDeleteItem.Visible = true;  // Bo można wstawić coś wcześniej
        }

        private void ppGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!read_only) bindingNavigatorDeleteItem.Visible = true;  // Bo można wstawić coś wcześniej
        }

        private void badGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!read_only) bindingNavigatorDeleteItem.Visible = true;  // Bo można wstawić coś wcześniej
        }

        /// <summary>
        /// Because a DataError handler is attached, DataGridView does not show its default error
        /// dialog. The empty handlers on all four grids drop such errors without a message.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void ampGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void ppGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void badGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void proButton_Click(object sender, EventArgs e)
        {
            if (read_only) return;
            ListForm lst = new ListForm();
            // Only active profiles of type BADANIE can be picked as sub-profiles.
            lst.ShowList(db, "Wybór badania złożonego",
                "select pro_id id,pro_symbol dsp,pro_nazwa from profile where pro_status='T' and pro_typ='BADANIE' ",
                    false, 0, 0, 300, 300);
            lst.ShowDialog();
            if (db.dRow != null)
            {
                object[] objs = new object[4];
                // The values follow the column order of the pp query: id placeholder 0, main
                // profile, picked id, picked symbol.
                objs[0] = 0L;
                objs[1] = loaded_pro_id;
                objs[2] = db.dRow.Cells["id"].Value.ToString();
                objs[3] = db.dRow.Cells["dsp"].Value.ToString();
                ppGridView.DataSource = null; // Mono: the first row put into an empty list is not shown
                ppDT.Rows.Add(objs);
                ppGridView.DataSource = ppBindingSource;
            }
        }

        private void badButton_Click(object sender, EventArgs e)
        {
            if (read_only) return;
            ListForm lst = new ListForm();
            string tit = "Wybór badania składowego";
            string qry = "select bad_id id,bad_symbol dsp,bad_nazwa nazwa from badania where bad_status='T'  ";
            // GRUPA offers every active test and PROFIL only tests with bad_single='T'. Any other
            // type keeps the default title and the unfiltered list.
            if (typ == "GRUPA")
            {
                tit = "Wybór badań wchodzących w skład grupy"; 
            }
            else if (typ == "PROFIL")
            {
                tit = "Wybór badań wchodzących w skład profilu";
                qry += " and bad_single='T'";
            }
            qry += " order by bad_lp";

            lst.ShowList(db, tit, qry,false, 0, 0, 400, 600);
            
            lst.ShowDialog();
            if (db.dRow != null)
            {
                object[] objs = new object[4];
                // The values follow the column order of the bad query: id placeholder 0,
                // bp_pro_id, bp_bad_id, symbol.
                objs[0] = 0L;
                objs[1] = loaded_pro_id;
                objs[2] = db.dRow.Cells["id"].Value.ToString();
                objs[3] = db.dRow.Cells["dsp"].Value.ToString();
                badGridView.DataSource = null; // Mono: the first row put into an empty list is not shown
                badDT.Rows.Add(objs);
                badGridView.DataSource = badBindingSource;
            }
            
        }

        private void ampGridView_EnabledChanged(object sender, EventArgs e)
        {
            // The suffix is added or removed only once, so toggling Enabled several times never
            // stacks it on the label.
            if (ampGridView.Enabled) if (this.ampLabel.Text.EndsWith(blokada)) this.ampLabel.Text = ampLabel.Text.Replace(blokada, "");
            if (!ampGridView.Enabled) if (!this.ampLabel.Text.EndsWith(blokada)) this.ampLabel.Text += blokada;

        }
        private void ppGridView_EnabledChanged(object sender, EventArgs e)
        {
            // The add button follows the grid's Enabled state, and its text gets or loses the
            // blokada suffix the same way as the label above.
            proButton.Enabled = ppGridView.Enabled;
            if (ppGridView.Enabled) if (this.proButton.Text.EndsWith(blokada)) this.proButton.Text = proButton.Text.Replace(blokada, "");
            if (!ppGridView.Enabled) if (!this.proButton.Text.EndsWith(blokada)) this.proButton.Text += blokada;

        }
        private void badGridView_EnabledChanged(object sender, EventArgs e)
        {
            // Same as for proButton, for the test grid's add button.
            badButton.Enabled = badGridView.Enabled;
            if (badGridView.Enabled) if (this.badButton.Text.EndsWith(blokada)) this.badButton.Text = badButton.Text.Replace(blokada, "");
            if (!badGridView.Enabled) if (!this.badButton.Text.EndsWith(blokada)) this.badButton.Text += blokada;

        }
        /// <summary>
        /// Suffix added to a label or button text while its grid is disabled.
        /// </summary>
        private string blokada = " BLOKADA";

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // When Commo.CheckLp rejects the value, cancelling the validation keeps the cell in
            // edit until an accepted value is entered.
            if (!Commo.CheckLp(e, this.dataGridView1)) e.Cancel = true;
        }

          }
}
