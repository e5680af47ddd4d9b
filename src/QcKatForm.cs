/*
 * Edits a master list of rows from the kontrolki table in dataGridView1 and, for the master row
 * currently selected, its child rows joined from kontrolki_badania and badania in badGridView.
 * Each grid has its own DataSet, DataTable and BindingSource. Whichever grid last got focus
 * becomes current_grid, current_DS and current_DT, and the shared navigator, query mode and
 * refresh after saving all act on that grid. SetDb has to run first: it fills dsets and loads the
 * master rows, and entering a master row then reloads its child rows. Commit writes each changed
 * DataSet through Db.DoCommit; if a machine, a date and a sample result are set, it first records
 * a series of results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace MelviRia
{
    public class QcKatForm : Form
    {
        /// <summary>
        /// Single instance handed out by GetQcKatFormInstance; FormClosed sets it back to null, so
        /// the next request builds a fresh form.
        /// </summary>
        private static QcKatForm m_QcKatForm = null;

        private Db db;
        /// <summary>
        /// Master set and table. LoadData replaces both objects, so anything holding the old
        /// references (dsets, binding source, event handlers) has to be re-pointed after each load.
        /// </summary>
        private DataSet DS = new DataSet();
        private DataTable DT = new DataTable();
        private BindingSource qcBindingSource = new BindingSource();

        /// <summary>
        /// Child rows for loaded_qc_id. badLoadData replaces these objects on every reload, the
        /// same way LoadData does for the master.
        /// </summary>
        private DataSet badDS = new DataSet();
        private DataTable badDT = new DataTable();
        private BindingSource badBindingSource = new BindingSource();
        
        /// <summary>
        /// Set by the two grid Enter handlers. Query mode, EndQuery and the refresh after Commit
        /// all work on whichever grid these point to. SetDb sets current_DS and current_DT but
        /// leaves current_grid null.
        /// </summary>
        private DataGridView current_grid = null;
        private DataSet current_DS = null; 
        private DataTable current_DT = null;
        /// <summary>
        /// True from EnterQuery until EndQuery. While it is true, the first row of the current grid
        /// holds search conditions rather than data.
        /// </summary>
        private bool queryMode = false; 
        
        /// <summary>
        /// SQL condition built by ExecuteQuery. The next LoadData or badLoadData appends it only
        /// when it is longer than one character, then resets it to empty, so each filter applies to
        /// one load only.
        /// </summary>
        private string filter = "";
   
        /// <summary>
        /// When true, LoadData and EndQuery lock the grid and hide the add, delete and save
        /// controls.
        /// </summary>
        private bool read_only = false;
        
        /// <summary>
        /// Index 0 is the master set and index 1 the child set. AnyHasChanges and Commit walk this
        /// array, so it must be updated whenever DS or badDS is replaced.
        /// </summary>
        public DataSet[] dsets = new DataSet[2];
        public List<DataGridView> grids = new List<DataGridView>();
    /// <summary>
    /// qc_id of the master row whose child rows are loaded. Empty means none: the child grid is
    /// disabled, and new child rows would get an empty qcbad_qc_id.
    /// </summary>
    private string loaded_qc_id = "";
    private string m_caption = "Kontrolki";
    /// <summary>
    /// id of the machine used for sample results. wynButton_Click fills it through db.SelectString,
    /// and the machine picker can change it. Commit needs it to be non-empty before it records a
    /// series.
    /// </summary>
    private string cur_masz_id = "";
    /// <summary>
    /// Lists active machines as id/dsp pairs. It supplies both the default machine in
    /// wynButton_Click and the rows of the picker in aparatButton_Click.
    /// </summary>
    private string m_aparat = "select masz_id id,masz_nazwa dsp from maszyny where masz_status='T' ";
    
    //Wyłączenie pytania o zapisanie
    private bool dont_ask = false;

        public QcKatForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the form 50 pixels from the top-left corner and sizes it so that a 50-pixel
        /// margin remains on every side. For example, a 1920x1040 working area gives a form of
        /// 1820x940.
        /// </summary>
        private void QcKatForm_Load(object sender, EventArgs e)
        {
            this.Top = 50;
            this.Left = 50;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width - 100;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height - 100;
        }

        private void QcKatForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_QcKatForm = null;
        }

        /// <summary>
        /// In query mode, closing is refused and the query is abandoned instead. Otherwise pending
        /// edits trigger a prompt: Yes saves, No closes and drops the edits, and Cancel keeps the
        /// form open.
        /// </summary>
        private void QcKatForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (queryMode)
            {
                MessageBox.Show("Anulowano zapytanie", "Katalog kontrolek", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                EndQuery();
                e.Cancel = true;
            }
            else if (AnyHasChanges())
            {
                DialogResult res = Commo.AskCommit();
                if (res == DialogResult.Yes)
                {
                    // No refresh is needed, because the form is about to close.
                    Commit(false);
                }

                if (res == DialogResult.Cancel) e.Cancel = true;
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

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form before the
        /// focused grid handles them. F12 also works outside query mode, where ExecuteQuery acts as
        /// a plain reload.
        /// </summary>
        private void QcKatForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Pushes any cell still being edited into the data, so the change check in
                // FormClosing sees it.
                this.Validate();
                e.Handled = true;
                this.Close();
            }
            else if (e.KeyCode == Keys.F4 && !queryMode) // the condition row of a query is no data
            {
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

        /// <summary>
        /// A new master row has no qc_id yet, and a DBNull value gives an empty string from
        /// ToString, so in both cases the child grid is disabled. Children are reloaded only when
        /// the id differs from loaded_qc_id, so re-entering the same row keeps unsaved child edits.
        /// While the entered master row has child rows, the navigator's delete button is hidden;
        /// badGridView_RowEnter shows it again.
        /// </summary>
        private void dataGridView1_RowEnter_1(object sender, DataGridViewCellEventArgs e)
        {
        string qc_id = "";
    	
    	//reload badGridView
    	if (dataGridView1.Rows[e.RowIndex].Cells["qc_id"].Value != null)
    	{
    		qc_id=dataGridView1.Rows[e.RowIndex].Cells["qc_id"].Value.ToString();
    	}   		   	
    	
    	if (qc_id.Length == 0)
    	{
    		badGridView.Enabled = false;
    	}
    	else
    	{
    		badGridView.Enabled = true;
    	}
    		
    	if (loaded_qc_id != qc_id) 
    	{	    		
    		loaded_qc_id = qc_id;
    		badLoadData();
    	}
    	
    	if (badDT.Rows.Count > 0)
    	{
    		bindingNavigatorDeleteItem.Visible = false;
    	}      
        }

        /// <summary>
        /// Rebinds the shared navigator to the master binding source and records this grid as
        /// current. callbackGridEnter calls this again after a reload, because the reload replaced
        /// DT.
        /// </summary>
        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);

            qcBindingSource.DataSource = DT;
            dbNavigator.BindingSource = qcBindingSource;
            dataGridView1.DataSource = qcBindingSource;

            current_grid = dataGridView1;
            current_DS = DS;
            current_DT = DT;
            if (!queryMode && !read_only)
            {
                AddButton.Visible = true;
                bindingNavigatorDeleteItem.Visible = true;
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToDeleteRows = true;
            }
            Commo.EnterGrid(current_grid);
        }

        /// <summary>
        /// Same switch as dataGridView1_Enter, but for the child grid; the navigator and the query
        /// commands then act on badDS.
        /// </summary>
        private void badGridView_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);

            badBindingSource.DataSource = badDT;
            dbNavigator.BindingSource = badBindingSource;
            badGridView.DataSource = badBindingSource;

            current_grid = badGridView;
            current_DS = badDS;
            current_DT = badDT;
            if (!queryMode && !read_only)
            {
                AddButton.Visible = true;
                bindingNavigatorDeleteItem.Visible = true;
                badGridView.AllowUserToAddRows = true;
                badGridView.AllowUserToDeleteRows = true;
            }
            Commo.EnterGrid(current_grid);
        }

        /// <summary>
        /// A RowIndex of -1 is the header row and is ignored. The test and unit columns are
        /// read-only, so this picker is how they get filled. The picker returns its chosen row in
        /// db.dRow, and a null dRow leaves the cells unchanged.
        /// </summary>
        private void badGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {    	
        	if (e.RowIndex < 0) return;
            if (read_only) return;

            string columnName = "";
            
            try
            {
            columnName = badGridView.Columns[e.ColumnIndex].Name.ToString();
             }
            catch (System.Exception)
            {return;                
            }
            
            if (columnName.Equals("dsp_bad_symbol") || columnName.Equals("qcbad_unit"))
            {
            	//lista badań
        		ListForm listBadForm = new ListForm();
		
		        string m_title = "Wybór badania ";
		        string m_q = "select bad_id id,bad_symbol dsp,bad_nazwa nazwa, uni_jednostka jednostka  from badania,badania_jednostki where bad_status='T'  and uni_bad_id=bad_id ";
		        m_q = m_q + " order by bad_lp";		        
		        listBadForm.ShowList(db, m_title, m_q, false, 0, 0, 400, 600);
		        listBadForm.ShowDialog();
		        //zwrócony wiersz
		        if (db.dRow != null)
		        {
		        // The id goes into the hidden qcbad_bad_id column. dsp_bad_symbol is only the
		        // badania.bad_symbol alias shown by the join in badLoadData.
		        badGridView.CurrentRow.Cells["qcbad_bad_id"].Value = db.dRow.Cells["id"].Value.ToString();
		        badGridView.CurrentRow.Cells["dsp_bad_symbol"].Value = db.dRow.Cells["dsp"].Value.ToString();
		        badGridView.CurrentRow.Cells["qcbad_unit"].Value = db.dRow.Cells["jednostka"].Value.ToString();

		        }
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
        	this.Close();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
        	if (!queryMode) this.Commit(true);
        }
        
        /// <summary>
        /// Brings back the delete button that dataGridView1_RowEnter_1 hides for master rows that
        /// have children.
        /// </summary>
        private void badGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        	if (!read_only) bindingNavigatorDeleteItem.Visible = true;
        }

        /// <summary>
        /// Empty input is always accepted. For the three numeric columns and the sample-result
        /// column, a value that fails Commo.ValidateNumber sets Cancel, which keeps focus in the
        /// cell until it is corrected or emptied.
        /// </summary>
        private void badGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.FormattedValue == null) return;
            if (e.FormattedValue.ToString().Length == 0) return;
       	    string val = e.FormattedValue.ToString();	
       	    string columnName = "";
       		 
       		try
       		{
            columnName = badGridView.Columns[e.ColumnIndex].Name.ToString();
       		}
            catch (System.Exception)
            {return;                
            }
            
            if ( columnName.Equals("qcbad_sd") || columnName.Equals("qcbad_nom") || columnName.Equals("qcbad_gdb") || columnName.Equals("dsp_wynik"))
            if (!Commo.ValidateNumber(val)) e.Cancel = true;                
        }

        /// <summary>
        /// Only qc_data is checked, through Commo.CheckDate. An empty date passes because of the
        /// early return above.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.FormattedValue == null) return;
            if (e.FormattedValue.ToString().Length == 0) return;
       	    string val = e.FormattedValue.ToString();	
       	    string columnName = "";
       		 
       		try
       		{
            columnName = dataGridView1.Columns[e.ColumnIndex].Name.ToString();
       		}
            catch (System.Exception)
            {return;                
            }
            
            if ( columnName.Equals("qc_data") )
             if (!Commo.CheckDate(val) ) e.Cancel = true;  
                      
        }

        /// <summary>
        /// Shows, for reference only, the distinct sk_nr values from skierowania with status Q that
        /// have no kontrolki row whose qc_symbol matches. The picked row is not used by this
        /// handler.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ListForm listQcForm = new ListForm();

            string m_title = "Lista wyników kontroli jakości bez zdefiniowanych kontrolek";
            string m_q = "select distinct sk_nr id,sk_nr dsp  from skierowania where sk_status='Q'  and sk_nr not in (select qc_symbol from kontrolki) ";
            m_q = m_q + " order by sk_nr";
            listQcForm.ShowList(db, m_title, m_q, false, 0, 0, 400, 600);
            listQcForm.ShowDialog();
        }

        /// <summary>
        /// Shows the sample-result column together with the machine and date inputs. The date is
        /// preset to Commo.Now, and if db.SelectString succeeds, the machine is preset from the
        /// first m_aparat result. Once both the machine and the date are set, Commit records the
        /// typed results as a series.
        /// </summary>
        private void wynButton_Click(object sender, EventArgs e)
        {
            badGridView.Columns["dsp_wynik"].Visible = true;
            aparatButton.Visible = true;
            aparatLabel.Visible = true;
            dataLabel.Visible = true;
            dataTextBox.Visible = true;
            dataTextBox.Text = Commo.Now();

            string masz_nazwa = "";
            if (db.SelectString(m_aparat, ref cur_masz_id, ref masz_nazwa))
                aparatButton.Text = masz_nazwa;
        }

        /// <summary>
        /// An empty result from ReFormatDateTime counts as invalid and keeps focus in the box. The
        /// bounds use strict comparisons, so 1990-01-01 and 2050-01-01 themselves pass: 2049-12-31
        /// is accepted, while 1989-06-01 is rejected with a message. The check is skipped while the
        /// box is hidden.
        /// </summary>
        private void dataTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!dataTextBox.Visible) return; // Mono: Close waliduje wszystkie pola formy, także ukryte
            string data = Commo.ReFormatDateTime(dataTextBox.Text);
            if (data.Length > 0)
            {
                DateTime dt = Convert.ToDateTime(data);
                if (dt < Convert.ToDateTime("1990-01-01") || dt > Convert.ToDateTime("2050-01-01"))
                {
                    Commo.Err("Data poza narzuconym zakresem!");
                    e.Cancel = true;
                }
                else dataTextBox.Text = data;
            }
            else e.Cancel = true;
        }

        /// <summary>
        /// Before the picker opens, pending edits get the usual save prompt, and choosing Cancel
        /// aborts. If the picker returns no row, the current machine is kept.
        /// </summary>
        private void aparatButton_Click(object sender, EventArgs e)
        {
            if (!CanContinue(true)) return;

            //lista aparatów
            ListForm listAparatForm = new ListForm();
            listAparatForm.ShowList(db, "Wybór aparatu", m_aparat, false, 0, 0, 300, 300);
            listAparatForm.ShowDialog();
            //zwrócony wiersz
            if (db.dRow != null)
            {
                aparatButton.Text = db.dRow.Cells["dsp"].Value.ToString();
                cur_masz_id = db.dRow.Cells["id"].Value.ToString();
            }
        }

        /// <summary>
        /// Enter applies the same reformatting and range check as Validating but never blocks the
        /// input. If ReFormatDateTime returns empty, the text stays as typed until validation.
        /// </summary>
        private void dataTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string data = Commo.ReFormatDateTime(dataTextBox.Text);
                if (data.Length > 0)
                {
                    DateTime dt = Convert.ToDateTime(data);
                    if (dt < Convert.ToDateTime("1990-01-01") || dt > Convert.ToDateTime("2050-01-01"))
                    {
                        Commo.Err("Data poza narzuconym zakresem!");
                    }
                    else dataTextBox.Text = data;
                }
            }
        }
        	
        /// <summary>
        /// Returns the open form if there is one. A newly created form has no Db until SetDb is
        /// called, and SetDb is also what loads the data.
        /// </summary>
        static public QcKatForm GetQcKatFormInstance()
        {
            if (m_QcKatForm == null)
                m_QcKatForm = new QcKatForm();

            return m_QcKatForm;
        }

        /// <summary>
        /// Picks the loader by grid Name; any other name does nothing.
        /// </summary>
        public void callbackLoadData(string Name)
        {
            switch (Name)
            {
                case "dataGridView1":
                    LoadData();
            		break;
                case "badGridView":
                	badLoadData();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs the Enter handler of current_grid so the navigator and grid are bound to the tables
        /// that a reload just replaced. Neither handler uses sender or e, so passing null is
        /// harmless.
        /// </summary>
        public void callbackGridEnter(object sender, EventArgs e)
        {
            switch (current_grid.Name)
            {
                case "dataGridView1":
                    dataGridView1_Enter(sender, e);
            		break;
                case "badGridView":
                	badGridView_Enter(sender, e);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Relies on both dsets entries having been filled by SetDb.
        /// </summary>
        public bool AnyHasChanges()
        {
            foreach (DataSet ds in dsets)
            {
                if (ds.HasChanges()) return true;
            }
            return false;
        }

        /// <summary>
        /// Validate and EndEdit first push every open edit into the data. Then each changed set is
        /// saved, or only badDS when tests_only is true. For badDS, if a machine and date are set
        /// and at least one row has dsp_wynik, a series is opened for the current master row. One
        /// result is inserted per row that has both a result and a GetAm code, and the series is
        /// then closed. retv holds the result of the last set saved: a failed master save followed
        /// by a successful child save returns true.
        /// </summary>
        private bool Commit(bool data_refresh, bool tests_only = false)
        {
            this.Validate();
            badBindingSource.EndEdit(); // Mono: Validate() zostawia wiersz badania w edycji, niezapisany
            bool retv = true;

        
            foreach (DataSet ds in dsets)
            {
            
                if (ds.HasChanges() && (!tests_only || ds == badDS))
                {
                	if (ds == this.badDS)
                {
                	//tworzenie serii
                	if (this.cur_masz_id.Length > 0 && this.dataTextBox.Text.Length > 0)
                	{
                		//niepusta tabela:
                		bool flaga=false;
               			foreach (DataRow row in this.badDT.Rows)
               			{
               				if (row["dsp_wynik"].ToString().Length > 0) flaga=true;
              			}
               			
               			if (flaga) //nie puste kontrolki                			
               			{
				            // The series uses the symbol and id of whichever master row is current
				            // at save time.
				            db.MaszNewSer("QC",
				                dataGridView1.CurrentRow.Cells["qc_symbol"].Value.ToString(),
				                this.dataTextBox.Text, this.cur_masz_id, "","", true,
				                dataGridView1.CurrentRow.Cells["qc_id"].Value.ToString());
				                
               				foreach (DataRow row in this.badDT.Rows)
               				{
               				string am = db.GetAm(this.cur_masz_id,row["qcbad_bad_id"].ToString());
               				if (row["dsp_wynik"].ToString().Length > 0 && am.Length>0) //pusta kontrolka musi być zablokowana ale dla pewności
                				db.MaszInsert(this.cur_masz_id,
                							this.dataTextBox.Text,
                							am,
                							row["dsp_wynik"].ToString(),
                							row["qcbad_unit"].ToString());
               				}
			                		
				            db.MaszEndSer();
               			}
                					
                		
                	}
                }
                
                    // On failure, RejectChanges drops the unsaved edits of that set, and they
                    // cannot be recovered.
                    if ((retv = db.DoCommit(ds)))
                        ds.AcceptChanges();
                    else
                        ds.RejectChanges();
                }
            }

            // Reloads the table behind current_grid and rebinds it. Callers that are closing the
            // form or reloading anyway pass false.
            if (data_refresh)
            {
                callbackLoadData(current_grid.Name);
                callbackGridEnter(null, null);
            }

            return retv;
        }
        
        /// <summary>
        /// Must run before the form is used. The order matters: dsets and grids are filled before
        /// LoadData, and LoadData then overwrites dsets[0] with the set it just loaded.
        /// </summary>
        public void SetDb(Db _db)
        {
            db = _db;
            dsets[0] = DS;
            dsets[1] = badDS;
            
            grids.Add(dataGridView1);
            grids.Add(badGridView);
            
            LoadData(); //primary table
            current_DS = DS;
            current_DT = DT;
        }
        
        /// <summary>
        /// Runs when a master row is added. It unlinks the child grid, offers to save pending child
        /// edits with no Cancel option, and empties the child table. In query mode the new row is
        /// the condition row, so defaults are skipped; otherwise ExecuteQuery would turn NN and T
        /// into LIKE conditions.
        /// </summary>
        void DT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
        
        	loaded_qc_id = "";
        	
        	if (badDS.HasChanges())
        	{
        		if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
        	}
        	badDT.Clear();
        	
            if (!queryMode)
            {                
                e.Row["qc_status"] = "T";
                e.Row["qc_symbol"] = "NN";
                e.Row["qc_nazwa"] = "NN";

            }
        }
        
        /// <summary>
        /// Links each new child row to the loaded master. In query mode the id is left out so that
        /// it does not become a search condition.
        /// </summary>
        void badDT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            if (!queryMode)
            {                
                e.Row["qcbad_qc_id"] = loaded_qc_id;

            }
        }
        
        /// <summary>
        /// Same as CanContinue(true): after a save, the current grid is reloaded.
        /// </summary>
        private bool CanContinue()
        {
            return CanContinue(true);
        }
        
        /// <summary>
        /// Ends open edits in both binding sources, then asks about unsaved changes unless the form
        /// is read-only or dont_ask is set. Cancel returns false. Yes saves, with data_refresh
        /// passed on. No returns true and leaves the edits pending in the sets.
        /// </summary>
        private bool CanContinue(bool data_refresh)
        {
            this.Validate();
            qcBindingSource.EndEdit(); badBindingSource.EndEdit(); // Mono: Validate() leaves the row in edit, unsaved
            if (AnyHasChanges() && !read_only  && !dont_ask)
            {
                DialogResult res = Commo.AskCommit(m_caption);
                if (res == DialogResult.Cancel) return false;
                if (res == DialogResult.Yes)
                    Commit(data_refresh);
            }
            return true;
        }
        
        /// <summary>
        /// First offers to save pending child edits only. An empty loaded_qc_id clears and disables
        /// the child grid. Otherwise the child rows of that master are loaded, with dsp_wynik
        /// always starting as an empty string, and the child set, binding and column styles are
        /// rebuilt.
        /// </summary>
        public void badLoadData()
        {
        	badBindingSource.EndEdit(); // Mono: leaving the grid leaves its row in edit, unsaved
        	if (badDS.HasChanges() && !dont_ask)
        	{
        		// Tylko badania: zapis listy kontrolek odświeżyłby siatkę, w której właśnie zmienia się wiersz.
        		if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false, true);
        	}
        	if (this.loaded_qc_id.Length == 0)
        	{
        		badDS.Clear();
        		badGridView.Enabled = false;
        	}
        	else
        	{    		        		
             // Inner joins, so a child row whose qcbad_bad_id has no badania row is not listed.
             string qq="select qcbad_id ,  qcbad_bad_id ,qcbad_qc_id ,qcbad_unit ,qcbad_sd , qcbad_nom, qcbad_gdb,'' dsp_wynik  ,bad_symbol dsp_bad_symbol from kontrolki,kontrolki_badania,badania where qcbad_bad_id=bad_id and qc_id=qcbad_qc_id and qcbad_qc_id="+loaded_qc_id;

             if (filter.Length > 1)
                 qq+=" and " + filter;
             badDS = db.LoadData(qq);
             dsets[1] = badDS;
             badDT = badDS.Tables[0];
             badDT.TableName = "kontrolki_badania";
             // The warning appears only when a filter was applied; an unfiltered master with no
             // children loads silently.
             if (badDT.Rows.Count == 0 && filter.Length > 0)
                 MessageBox.Show(m_caption + ": Zapytanie nie znalazło elementów", "Brak danych",
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
             filter = "";
             
             badBindingSource.DataSource = badDT;
             badGridView.Columns["dsp_bad_symbol"].DefaultCellStyle = Commo.RoStyle;
             badGridView.Columns["qcbad_unit"].DefaultCellStyle = Commo.RoStyle;
             
             badGridView.DataSource = badBindingSource;
             GridNewRow.Mend(badGridView);
             // Hooked on each newly loaded table, because the previous table and its handler have
             // been discarded.
             badDT.TableNewRow += badDT_TableNewRow;
        	}

        }

        /// <summary>
        /// Loads every master row with a non-null qc_id, narrowed by any pending filter. It then
        /// rebinds the grid and, when read_only is set, locks editing.
        /// </summary>
        public void LoadData()
        {
           string q = "select qc_id,qc_symbol,qc_nazwa,qc_status,qc_lot,qc_uwagi,qc_data from kontrolki where qc_id is not null";
            if (filter.Length > 1)
                q = q + " and " + filter;
            // DS and DT are replaced here. That is why dsets[0], the new-row handler and the binding
            // source are set just after, or saves and change checks would still look at the old set.
            DS = db.LoadData(q);
            DT = DS.Tables[0];
            DT.TableName = "kontrolki";
            DT.TableNewRow += DT_TableNewRow;
            dsets[0] = DS;
            if (DT.Rows.Count == 0 && filter.Length > 0)
                MessageBox.Show("Zapytanie nie znalazło żadnej kontrolki", "Brak danych",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            filter = ""; // the tests of the found control take no control filter
            qcBindingSource.DataSource = DT;
            dbNavigator.BindingSource = qcBindingSource;
            dataGridView1.DataSource = qcBindingSource;
            GridNewRow.Mend(dataGridView1);
         
            // Locks the master grid and hides the add, delete and save controls for read-only use.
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
        /// Clear removes the condition row, so it is neither saved as data nor reported by
        /// HasChanges. The state is then restored for normal editing.
        /// </summary>
        private void EndQuery()
        {
            current_DS.Clear();
            queryMode = false;
            if (read_only)
            {
                current_grid.ReadOnly = true;
                current_grid.AllowUserToAddRows = false;
                current_grid.AllowUserToDeleteRows = false;
            } else
            {
                AddButton.Visible = true;
                bindingNavigatorDeleteItem.Visible = true;
                commitButton.Visible = true;
            }
            statusLabel.Text = "";
            this.AddButton.Enabled = false;
            this.entQueryButton.Enabled = true;
        }

        /// <summary>
        /// Asks about pending edits without a refresh, because the data is cleared right after. The
        /// current set is emptied so that its first new row can hold conditions. When the master
        /// grid is current, the child rows are cleared as well, since they belong to master rows
        /// that are no longer shown.
        /// </summary>
        private void EnterQuery()
        {
            if (!CanContinue(false)) return;
            filter = ""; //ważne przy wyłączaniu trybu zapytań niezatwierdzoną wcześniejszą edycją
            queryMode = true;
            current_grid.ReadOnly = false;
            current_DS.Clear();
            current_grid.Focus();
            if (current_grid == dataGridView1) badDS.Clear();
            statusLabel.Text = "Tryb zapytań";
            current_grid.AllowUserToAddRows = true;
            this.entQueryButton.Enabled = false;
            if (!read_only)
            {
                AddButton.Visible = false;
                bindingNavigatorDeleteItem.Visible = false;
                commitButton.Visible = false;
            } 
        }

        /// <summary>
        /// Outside query mode this just reloads the current grid after the save prompt. In query
        /// mode, each non-empty cell of row 0, from column index 1 on, becomes a LIKE condition
        /// with single quotes doubled, joined by and. For example, symbol AB% and lot 12 give "
        /// qc_symbol like 'AB%'  and  qc_lot like '12' ". Grid column names must match the data
        /// column names, or the cell lookup throws.
        /// </summary>
        private void ExecuteQuery()
        {
            if (!queryMode) if (!CanContinue()) return;

            DataTable dt = current_DS.Tables[0];
            filter = "";

            string cur_name = current_grid.Name;
            if (queryMode)
            {
                this.Validate();           
                for (int i = 1; i < dt.Columns.Count; i++)
                {
                    string cName = dt.Columns[i].ColumnName;
                    if (current_grid.Rows[0].Cells[cName].Value != null)
                    {
                        string qq = current_grid.Rows[0].Cells[cName].Value.ToString();
                        if (qq.Length > 0)
                        {
                            qq = " " + cName + " like '" + qq.Replace("'", "''") + "' ";
                            if (filter.Length == 0) filter = qq;
                            else filter = filter + " and " + qq;
                        }

                    }
                }
            }
            // dont_ask suppresses the save prompt in badLoadData while the grid is reloaded. The
            // grid name is captured beforehand and passed to the loader, because the condition row
            // is already gone at that point.
            dont_ask = true;
            EndQuery();
            callbackLoadData(cur_name);
            callbackGridEnter(null, null); //to należy do loadData ale bindingsource nie jest resetowany
            dont_ask = false;

            queryMode = false;
            
        }

       
        /// <summary>
        /// The navigator's AddNewItem is AddButton, and GridNewRow.AddButton is applied to the
        /// navigator. KeyPreview lets QcKatForm_KeyDown see keys first. dsp_wynik and the machine
        /// and date controls start hidden until wynButton_Click shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QcKatForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.dbNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.AddButton = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exeQueryButton = new System.Windows.Forms.ToolStripButton();
            this.entQueryButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.commitButton = new System.Windows.Forms.ToolStripButton();
            this.exitButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.qc_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qc_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qc_nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qc_status = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.qc_lot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qc_uwagi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qc_data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.badGridView = new System.Windows.Forms.DataGridView();
            this.dolnyPanel = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.wynButton = new System.Windows.Forms.Button();
            this.aparatLabel = new System.Windows.Forms.Label();
            this.aparatButton = new System.Windows.Forms.Button();
            this.dataLabel = new System.Windows.Forms.Label();
            this.dataTextBox = new System.Windows.Forms.TextBox();
            this.qcbad_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qcbad_bad_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qcbad_qc_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsp_bad_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qcbad_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsp_wynik = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qcbad_sd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qcbad_nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qcbad_gdb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).BeginInit();
            this.dbNavigator.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.badGridView)).BeginInit();
            this.dolnyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 485);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(718, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // dbNavigator
            // 
            this.dbNavigator.AddNewItem = this.AddButton;
            GridNewRow.AddButton(this.dbNavigator);
            this.dbNavigator.CountItem = this.bindingNavigatorCountItem;
            this.dbNavigator.CountItemFormat = "z {0}";
            this.dbNavigator.DeleteItem = this.bindingNavigatorDeleteItem;
            this.dbNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.AddButton,
            this.bindingNavigatorDeleteItem,
            this.toolStripSeparator1,
            this.exeQueryButton,
            this.entQueryButton,
            this.toolStripSeparator2,
            this.commitButton,
            this.exitButton,
            this.toolStripSeparator3});
            this.dbNavigator.Location = new System.Drawing.Point(0, 0);
            this.dbNavigator.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.dbNavigator.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.dbNavigator.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.dbNavigator.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.dbNavigator.Name = "dbNavigator";
            this.dbNavigator.PositionItem = this.bindingNavigatorPositionItem;
            this.dbNavigator.Size = new System.Drawing.Size(718, 25);
            this.dbNavigator.TabIndex = 1;
            this.dbNavigator.Text = "bindingNavigator1";
            // 
            // AddButton
            // 
            this.AddButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddButton.Image = ((System.Drawing.Image)(resources.GetObject("AddButton.Image")));
            this.AddButton.Name = "AddButton";
            this.AddButton.RightToLeftAutoMirrorImage = true;
            this.AddButton.Size = new System.Drawing.Size(23, 22);
            this.AddButton.Text = "Dodaj";
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(31, 22);
            this.bindingNavigatorCountItem.Text = "z {0}";
            this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
            // 
            // bindingNavigatorDeleteItem
            // 
            this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorDeleteItem.Text = "Usuń";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "Pierwszy element";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "Poprzedni";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.AccessibleName = "Position";
            this.bindingNavigatorPositionItem.AutoSize = false;
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
            this.bindingNavigatorPositionItem.Text = "0";
            this.bindingNavigatorPositionItem.ToolTipText = "Current position";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "Następny";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "Ostatni";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // exeQueryButton
            // 
            this.exeQueryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exeQueryButton.Image = ((System.Drawing.Image)(resources.GetObject("exeQueryButton.Image")));
            this.exeQueryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exeQueryButton.Name = "exeQueryButton";
            this.exeQueryButton.Size = new System.Drawing.Size(23, 22);
            this.exeQueryButton.Text = "F12 - Wykonaj zapytanie";
            this.exeQueryButton.Click += new System.EventHandler(this.exeQueryButton_Click);
            // 
            // entQueryButton
            // 
            this.entQueryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.entQueryButton.Image = ((System.Drawing.Image)(resources.GetObject("entQueryButton.Image")));
            this.entQueryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.entQueryButton.Name = "entQueryButton";
            this.entQueryButton.Size = new System.Drawing.Size(23, 22);
            this.entQueryButton.Text = "F11 - Tryb zapytań";
            this.entQueryButton.Click += new System.EventHandler(this.entQueryButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // commitButton
            // 
            this.commitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.commitButton.Image = ((System.Drawing.Image)(resources.GetObject("commitButton.Image")));
            this.commitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.commitButton.Name = "commitButton";
            this.commitButton.Size = new System.Drawing.Size(23, 22);
            this.commitButton.Text = "F4 - Zapamiętaj zmiany";
            this.commitButton.Click += new System.EventHandler(this.commitButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exitButton.Image = ((System.Drawing.Image)(resources.GetObject("exitButton.Image")));
            this.exitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(23, 22);
            this.exitButton.Text = "Esc - Wyjdź";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.dataLabel);
            this.splitContainer1.Panel2.Controls.Add(this.aparatButton);
            this.splitContainer1.Panel2.Controls.Add(this.aparatLabel);
            this.splitContainer1.Panel2.Controls.Add(this.wynButton);
            this.splitContainer1.Panel2.Controls.Add(this.badGridView);
            this.splitContainer1.Size = new System.Drawing.Size(714, 425);
            this.splitContainer1.SplitterDistance = 157;
            this.splitContainer1.TabIndex = 2;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.qc_id,
            this.qc_symbol,
            this.qc_nazwa,
            this.qc_status,
            this.qc_lot,
            this.qc_uwagi,
            this.qc_data});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(714, 157);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.Enter += new System.EventHandler(this.dataGridView1_Enter);
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter_1);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            // 
            // qc_id
            // 
            this.qc_id.DataPropertyName = "qc_id";
            this.qc_id.HeaderText = "id";
            this.qc_id.Name = "qc_id";
            this.qc_id.Visible = false;
            // 
            // qc_symbol
            // 
            this.qc_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.qc_symbol.DataPropertyName = "qc_symbol";
            this.qc_symbol.HeaderText = "Symbol";
            this.qc_symbol.Name = "qc_symbol";
            this.qc_symbol.Width = 65;
            // 
            // qc_nazwa
            // 
            this.qc_nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.qc_nazwa.DataPropertyName = "qc_nazwa";
            this.qc_nazwa.HeaderText = "Nazwa";
            this.qc_nazwa.Name = "qc_nazwa";
            // 
            // qc_status
            // 
            this.qc_status.DataPropertyName = "qc_status";
            this.qc_status.FalseValue = "N";
            this.qc_status.HeaderText = "Akt.";
            this.qc_status.Name = "qc_status";
            this.qc_status.TrueValue = "T";
            this.qc_status.Width = 35;
            // 
            // qc_lot
            // 
            this.qc_lot.DataPropertyName = "qc_lot";
            this.qc_lot.HeaderText = "LOT";
            this.qc_lot.Name = "qc_lot";
            // 
            // qc_uwagi
            // 
            this.qc_uwagi.DataPropertyName = "qc_uwagi";
            this.qc_uwagi.HeaderText = "Uwagi";
            this.qc_uwagi.Name = "qc_uwagi";
            // 
            // qc_data
            // 
            this.qc_data.DataPropertyName = "qc_data";
            this.qc_data.HeaderText = "Data ważności";
            this.qc_data.Name = "qc_data";
            // 
            // badGridView
            // 
            this.badGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.badGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.badGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.badGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.badGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.qcbad_id,
            this.qcbad_bad_id,
            this.qcbad_qc_id,
            this.dsp_bad_symbol,
            this.qcbad_unit,
            this.dsp_wynik,
            this.qcbad_sd,
            this.qcbad_nom,
            this.qcbad_gdb});
            this.badGridView.Location = new System.Drawing.Point(0, 28);
            this.badGridView.Name = "badGridView";
            this.badGridView.Size = new System.Drawing.Size(714, 233);
            this.badGridView.TabIndex = 0;
            this.badGridView.Enter += new System.EventHandler(this.badGridView_Enter);
            this.badGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.badGridView_RowEnter);
            this.badGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.badGridView_CellDoubleClick);
            this.badGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.badGridView_CellValidating);
            // 
            // dolnyPanel
            // 
            this.dolnyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dolnyPanel.Controls.Add(this.button1);
            this.dolnyPanel.Controls.Add(this.closeButton);
            this.dolnyPanel.Controls.Add(this.saveButton);
            this.dolnyPanel.Location = new System.Drawing.Point(3, 453);
            this.dolnyPanel.Name = "dolnyPanel";
            this.dolnyPanel.Size = new System.Drawing.Size(711, 29);
            this.dolnyPanel.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(166, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(376, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Lista wyników QC bez wprowadzonych pozycji w katalogu kontrolek";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(562, 3);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(141, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Esc - Wyjście";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(0, 3);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(150, 23);
            this.saveButton.TabIndex = 0;
            this.saveButton.Text = "F4 - Zapisz zmiany";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // wynButton
            // 
            this.wynButton.Location = new System.Drawing.Point(3, 3);
            this.wynButton.Name = "wynButton";
            this.wynButton.Size = new System.Drawing.Size(220, 23);
            this.wynButton.TabIndex = 1;
            this.wynButton.Text = "Wprowadzanie przykładowego wyniku";
            this.wynButton.UseVisualStyleBackColor = true;
            this.wynButton.Click += new System.EventHandler(this.wynButton_Click);
            // 
            // aparatLabel
            // 
            this.aparatLabel.AutoSize = true;
            this.aparatLabel.Location = new System.Drawing.Point(229, 8);
            this.aparatLabel.Name = "aparatLabel";
            this.aparatLabel.Size = new System.Drawing.Size(38, 13);
            this.aparatLabel.TabIndex = 2;
            this.aparatLabel.Text = "Aparat";
            this.aparatLabel.Visible = false;
            // 
            // aparatButton
            // 
            this.aparatButton.Location = new System.Drawing.Point(273, 3);
            this.aparatButton.Name = "aparatButton";
            this.aparatButton.Size = new System.Drawing.Size(162, 23);
            this.aparatButton.TabIndex = 3;
            this.aparatButton.UseVisualStyleBackColor = true;
            this.aparatButton.Visible = false;
            this.aparatButton.Click += new System.EventHandler(this.aparatButton_Click);
            // 
            // dataLabel
            // 
            this.dataLabel.AutoSize = true;
            this.dataLabel.Location = new System.Drawing.Point(441, 8);
            this.dataLabel.Name = "dataLabel";
            this.dataLabel.Size = new System.Drawing.Size(74, 13);
            this.dataLabel.TabIndex = 4;
            this.dataLabel.Text = "Data wyników";
            this.dataLabel.Visible = false;
            // 
            // dataTextBox
            // 
            this.dataTextBox.Location = new System.Drawing.Point(521, 5);
            this.dataTextBox.Name = "dataTextBox";
            this.dataTextBox.Size = new System.Drawing.Size(163, 20);
            this.dataTextBox.TabIndex = 5;
            this.dataTextBox.Visible = false;
            this.dataTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataTextBox_KeyDown);
            this.dataTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.dataTextBox_Validating);
            // 
            // qcbad_id
            // 
            this.qcbad_id.DataPropertyName = "qcbad_id";
            this.qcbad_id.HeaderText = "qcbad_id";
            this.qcbad_id.Name = "qcbad_id";
            this.qcbad_id.Visible = false;
            // 
            // qcbad_bad_id
            // 
            this.qcbad_bad_id.DataPropertyName = "qcbad_bad_id";
            this.qcbad_bad_id.HeaderText = "qcbad_bad_id";
            this.qcbad_bad_id.Name = "qcbad_bad_id";
            this.qcbad_bad_id.Visible = false;
            // 
            // qcbad_qc_id
            // 
            this.qcbad_qc_id.DataPropertyName = "qcbad_qc_id";
            this.qcbad_qc_id.HeaderText = "qcbad_qc_id";
            this.qcbad_qc_id.Name = "qcbad_qc_id";
            this.qcbad_qc_id.Visible = false;
            // 
            // dsp_bad_symbol
            // 
            this.dsp_bad_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dsp_bad_symbol.DataPropertyName = "dsp_bad_symbol";
            this.dsp_bad_symbol.HeaderText = "Badanie(lista)";
            this.dsp_bad_symbol.Name = "dsp_bad_symbol";
            this.dsp_bad_symbol.ReadOnly = true;
            this.dsp_bad_symbol.ToolTipText = "Lista podpowiedzi otwierana po dwukrotnym kliknięciu";
            // 
            // qcbad_unit
            // 
            this.qcbad_unit.DataPropertyName = "qcbad_unit";
            this.qcbad_unit.HeaderText = "Jednostka(lista)";
            this.qcbad_unit.Name = "qcbad_unit";
            this.qcbad_unit.ReadOnly = true;
            this.qcbad_unit.ToolTipText = "Lista podpowiedzi otwierana po dwukrotnym kliknięciu";
            // 
            // dsp_wynik
            // 
            this.dsp_wynik.DataPropertyName = "dsp_wynik";
            this.dsp_wynik.HeaderText = "Przykł. wynik";
            this.dsp_wynik.Name = "dsp_wynik";
            this.dsp_wynik.Visible = false;
            this.dsp_wynik.Width = 50;
            // 
            // qcbad_sd
            // 
            this.qcbad_sd.DataPropertyName = "qcbad_sd";
            this.qcbad_sd.HeaderText = "Nominalne odchylenie standardowe";
            this.qcbad_sd.Name = "qcbad_sd";
            // 
            // qcbad_nom
            // 
            this.qcbad_nom.DataPropertyName = "qcbad_nom";
            this.qcbad_nom.HeaderText = "Wartość nominalna";
            this.qcbad_nom.Name = "qcbad_nom";
            // 
            // qcbad_gdb
            // 
            this.qcbad_gdb.DataPropertyName = "qcbad_gdb";
            this.qcbad_gdb.HeaderText = "Granica dopuszczalnego błędu";
            this.qcbad_gdb.Name = "qcbad_gdb";
            // 
            // QcKatForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(718, 507);
            this.Controls.Add(this.dolnyPanel);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.dbNavigator);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "QcKatForm";
            this.Text = "Katalog kontrolek";
            this.Load += new System.EventHandler(this.QcKatForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QcKatForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QcKatForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QcKatForm_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).EndInit();
            this.dbNavigator.ResumeLayout(false);
            this.dbNavigator.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.badGridView)).EndInit();
            this.dolnyPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Holds the navigator and the tooltip; Dispose releases it together with the form.
        /// </summary>
        private IContainer components = null;
        private StatusStrip statusStrip1;
        private BindingNavigator dbNavigator;
        private DataGridView dataGridView1;
        private ToolStripButton AddButton;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripButton bindingNavigatorDeleteItem;
        private ToolStripButton bindingNavigatorMoveFirstItem;
        private ToolStripButton bindingNavigatorMovePreviousItem;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox bindingNavigatorPositionItem;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton bindingNavigatorMoveNextItem;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripSeparator bindingNavigatorSeparator2;
        private ToolStripButton commitButton;
        private ToolStripButton exitButton;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripButton entQueryButton;
        private ToolStripButton exeQueryButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripStatusLabel statusLabel;
        private ToolStripSeparator toolStripSeparator3;
        private SplitContainer splitContainer1;
        private Panel dolnyPanel;
        private Button closeButton;
        private Button saveButton;
        private DataGridView badGridView;
        private Button button1;
        private DataGridViewTextBoxColumn qc_id;
        private DataGridViewTextBoxColumn qc_symbol;
        private DataGridViewTextBoxColumn qc_nazwa;
        private DataGridViewCheckBoxColumn qc_status;
        private DataGridViewTextBoxColumn qc_lot;
        private DataGridViewTextBoxColumn qc_uwagi;
        private DataGridViewTextBoxColumn qc_data;
        private ToolTip toolTip1;
        private Button wynButton;
        private TextBox dataTextBox;
        private Label dataLabel;
        private Button aparatButton;
        private Label aparatLabel;    
        private DataGridViewTextBoxColumn qcbad_id;
        private DataGridViewTextBoxColumn qcbad_bad_id;
        private DataGridViewTextBoxColumn qcbad_qc_id;
        private DataGridViewTextBoxColumn dsp_bad_symbol;
        private DataGridViewTextBoxColumn qcbad_unit;
        private DataGridViewTextBoxColumn dsp_wynik;
        private DataGridViewTextBoxColumn qcbad_sd;
        private DataGridViewTextBoxColumn qcbad_nom;
        private DataGridViewTextBoxColumn qcbad_gdb;
    }
}
