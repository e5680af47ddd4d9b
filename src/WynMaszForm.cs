/*
 * Lists the series for one analyzer and date range or, when opened for a single referral, the
 * series of that referral, with the selected series' results and any graphs shown below. SetDb
 * must be called first: it stores the connection and mode, loads the series through serLoadData
 * and then shows the form. Entering a series row runs serRowEnter, which reloads results
 * (wynLoadData) and graphs (imgLoadData) only when the series id differs from loaded_ser_id. Edits
 * collect in serDS and wynDS, which are listed in dsets so that AnyHasChanges, CanContinue and
 * Commit can walk both. Query mode clears the focused grid so the user can type patterns;
 * ExecuteQuery turns them into the filter string, which the next load uses once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace MelviRia
{
	/// <summary>
	/// Summary description for WynMaszForm.
	/// </summary>
	public partial class WynMaszForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Style object read from Commo.LockStyle when the form is constructed.
		/// </summary>
		DataGridViewCellStyle lockStyle = Commo.LockStyle;

		/// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Instance handed out by GetWynMaszFormInstance; WynMaszForm_FormClosed sets it back to
		/// null, so a later call builds a fresh form.
		/// </summary>
		private static WynMaszForm m_WynMaszForm;
		Db db;
		/// <summary>
		/// The grid that last received Enter, with its DataSet and table; EnterQuery, EndQuery,
		/// ExecuteQuery, callbackGridEnter and Commit all act on these, so SetDb sets them through
		/// serGridView_Enter before any of them can run.
		/// </summary>
		DataGridView current_grid;
		DataSet current_DS;
		DataTable current_DT;
    /// <summary>
    /// pt, ptn, pti, ptp and pt_mode are the values and selector that pTimer_Tick writes into
    /// series row pt_idx; pt_idx is also set by a double click on the results grid.
    /// </summary>
    string pt = "";
    string ptn = "";
    string pti = "";
    string ptp = "";
    string pt_mode = "";
    int    pt_idx = 0;
		/// <summary>
		/// True between EnterQuery and EndQuery; while set, new rows get no defaults, serRowEnter
		/// only clears the selection, and closing the form cancels the query instead of closing.
		/// </summary>
		bool queryMode = false;
		/// <summary>
		/// SQL condition appended to the next serLoadData or wynLoadData, which reset it to empty,
		/// so it applies to exactly one load; ExecuteQuery and newSer fill it.
		/// </summary>
		string filter = "";
		string m_caption = "";
		bool read_only = false;
		/// <summary>
		/// Cell whose edit is in progress, set in wynGridView_CellBeginEdit and reset to -1 in
		/// wynGridView_CellEndEdit; wynGridView_CellValidating checks numbers only for this cell.
		/// </summary>
		int row = -1; // do edycji poza koleją
		int col = -1; // j. w.

    /// <summary>
    /// Text put back into the date boxes when their Validating cancels; last_od is captured on
    /// Enter, last_do on every text change.
    /// </summary>
    string last_od = "";
    string last_do = "";

    /// <summary>
    /// Both grids, added in SetDb in the same order as dsets.
    /// </summary>
    public List<DataGridView> grids = new List<DataGridView>();
		/** Dane z bazy
		*/
		DataSet serDS = new DataSet();		//!< Dataset serii
		DataTable serDT = new DataTable();	//!< Dana serii
		DataSet wynDS = new DataSet();	//!< dataset wyników badań
		DataTable wynDT = new DataTable();	//!< dane wyników badań
		/// <summary>
		/// Index 0 holds the series DataSet, index 1 the results; each load replaces the DataSet
		/// object, so the loaders store the new one here or Commit and AnyHasChanges would check a
		/// stale one.
		/// </summary>
		public DataSet[] dsets = new DataSet[2];
		BindingSource serBindingSource = new BindingSource();
		BindingSource wynBindingSource = new BindingSource();
		/// <summary>
		/// Analyzer whose series are listed; in referral mode serRowEnter overwrites it with the
		/// analyzer of the entered row, and ListBadan, ListaMaterialow and DoCommitSer use it.
		/// </summary>
		string cur_masz_id = ""; 		//!< ID analizatora wybranego na listingu
		string cur_mat_id = ""; 		//!< ID materiału serii wybranej na listingu
		/// <summary>
		/// cur_ser_id is the series under the cursor; loaded_ser_id names the series whose results
		/// are in wynDS, and clearing it forces the next row entry to reload.
		/// </summary>
		string cur_ser_id = ""; 		//!< ID serii wybranej na listingu
		string v_sk_id = "";
    string loaded_ser_id = "";
    string cur_plec = "N";         // plec pacjenta wybranej serii
    /// <summary>
    /// Set by serRowEnter from the birth date and series date through Commo.Wiek; stays 0 when
    /// either is missing or the call throws.
    /// </summary>
    double cur_wiek;         // wiek pacjenta wybranej serii
		// do listing aparatu
		string m_aparat =
			"select masz_id id,masz_nazwa dsp from maszyny where masz_status='T' ";

    public WynMaszForm()
		{
			InitializeComponent();
		}

    /// <summary>
    /// Clearing the static instance lets GetWynMaszFormInstance build a new form after this one is
    /// closed.
    /// </summary>
    void WynMaszForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      m_WynMaszForm = null;
    }

    /// <summary>
    /// True when the form was opened for one referral, i.e. SetDb received a non-empty referral id.
    /// </summary>
    bool sk_mode
    {
			get
			{
				if (v_sk_id.Length==0) return false; else return true;
			}
		}
		
		/**
		* Inicjalizacje
		Od tego zaczynasz!
		*/
		public void SetDb(Db _db,bool _read_only,string _v_sk_id)
		{
			db = _db;
			v_sk_id = _v_sk_id;
			read_only = _read_only;
			// Archive mode always forces read-only, whatever the caller passed, and marks the
			// caption with Commo.Arch().
			if (db.Arch_mode) {read_only=true;this.Text+=Commo.Arch();}
      wynGridView.RowTemplate.Height = Commo.RowHeight;
      serGridView.RowTemplate.Height = Commo.RowHeight;
      // domyślne opcje filtracji
      NewCheckBox.Text = db.GetDomPar("SSK","N");
      // Captions come from db.GetDomPar with the codes N, T, A and P, the same sk_status values
      // serLoadData puts into its IN list for the checked boxes.
      FinishedCheckBox.Text = db.GetDomPar("SSK","T");
      CanceledCheckBox.Text = db.GetDomPar("SSK","A");
      partCheckBox.Text = db.GetDomPar("SSK","P");
      // domyślny aparat
			if (sk_mode)  // wyniki jednego zlecenia
			{
				// In referral mode serLoadData filters by sk_id alone, so the date range and
				// analyzer choice are disabled or hidden.
				DataOd.Enabled = false;
				DataDo.Enabled = false;
				maszButton.Visible = false;
				// wyciągnij dane pacjenta
				string info = "";
				db.ClrParams();db.AddParam("@v_sk_id",v_sk_id);
				List <string> row = db.SelectStrings(
				"select p_nazwisko,p_imie,p_pid,sk_nr from osoby,skierowania where sk_p_id=p_id and sk_id= @v_sk_id ", 1);
				// Caption is built only when all four fields came back. Example: values X, Y,
				// empty PESEL and number 12 give info "X Y", the PESEL part is skipped, and the
				// prefix makes "Nr 12, X Y".
				if (row.Count >= 4)
				{
					info = row[0]+" "+row[1];
					if (row[2].Length>0) info= info+" PESEL "+row[2];
					if (row[3].Length>0) info= "Nr "+row[3]+", "+info;
					this.Text = "Wyniki pacjenta: "+info;
				} 
				newSerButton.Visible=true;
			} 
			else 
			{
				// List mode starts with the range Commo.Today() to Commo.MaxToday().
				DataOd.Text = Commo.Today();DataDo.Text = Commo.MaxToday();
			}
        string cur_masz_name = "";
        // The first active analyzer becomes the default; when SelectString returns false,
        // cur_masz_id stays empty and the button keeps its caption.
        if (db.SelectString(m_aparat, ref cur_masz_id,ref cur_masz_name))
          maszButton.Text = cur_masz_name;
      // dsets and grids are filled before the first load so Commit and AnyHasChanges can walk both
      // DataSets from the start.
      dsets[0] = serDS;dsets[1] = wynDS;
      grids.Add(serGridView);grids.Add(wynGridView);
			serLoadData();
			current_DS = serDS;
			current_DT = serDT;
			// Read-only turns off every button that marks, saves or approves results.
			if (read_only)
			{
				zaznaczButton.Enabled = false;odznaczButton.Enabled = false;
				saveButton.Enabled = false;commitButton.Enabled = false;
				zatwierdzButton.Enabled = false;
			}
			serGridView.Focus();
			// Called directly so current_grid, current_DS and the navigator are set even if Focus
			// does not raise Enter on a form not yet shown; callbackGridEnter and Commit read
			// current_grid.
			serGridView_Enter(null,null);
			if (sk_mode)
			{
				// Referral mode is modal, so SetDb returns only after the form closes; list mode
				// opens maximized and returns at once.
				ShowDialog();
			} 
			else 
			{
				WindowState = FormWindowState.Maximized;
				Show();
			}
		}
		
		// Bindings
		/** Ładuj serie. 
		@note nie ładuje wyników!
		*/
		public void serLoadData()
		{
			// Pending edits are offered for saving without a cancel choice; on "No" they are lost,
			// because both DataSets are cleared or replaced below.
			if (serDS.HasChanges() || wynDS.HasChanges()) 
			{
				if(Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
			}
      wynDS.Clear();loaded_ser_id = ""; // serRowEnter ładuje wyniki bieżącej serii od nowa
			queryMode = false;
			db.ClrParams();
			// The sort column and direction are saved here and reapplied at the end, because
			// binding a new data source drops the grid's sort.
			string sort_col  = "";
			ListSortDirection sortdir = ListSortDirection.Ascending;
			if (serGridView.SortedColumn != null)
			{
				sort_col = serGridView.SortedColumn.Name;
				if (serGridView.SortOrder == SortOrder.Descending)
					sortdir = ListSortDirection.Descending;
			}
			string query =
				"select ser_id,ser_masz_id,ser_data,ser_prb_id,ser_status,sk_status,ser_pro_id,pro_symbol dsp_pro_symbol,prb_sid,prb_mat_id,sk_id,p_id,k_id,p_plec,p_ur,mat_symbol dsp_mat_symbol,p_nazwisko dsp_pacjent,p_imie dsp_imie,p_pid dsp_pid,cfg_p1,k_symbol  "+
				"from v_serie where ";
			// Referral mode selects by sk_id only; list mode by analyzer and by the sample date
			// prb_data between the two boxes.
			if (sk_mode)
			{
				db.AddParam("@v_sk_id",v_sk_id);
				query += " sk_id= @v_sk_id ";
			}
			else
			{
				db.AddParam("@data_od",DataOd.Text);
				db.AddParam("@data_do",DataDo.Text);
				db.AddParam("@maszid",cur_masz_id);
				query += "ser_masz_id=@maszid  and prb_data between @data_od and @data_do ";
			}
			// The list starts with '*' so the IN clause stays valid with every box cleared.
			// Example: only New and Finished checked gives "sk_status in ('*','N','T')".
			query += " and sk_status in ('*'";
			if (NewCheckBox.Checked) query += ",'N'";
			if (FinishedCheckBox.Checked) query += ",'T'";
			if (CanceledCheckBox.Checked) query += ",'A'";
      if (partCheckBox.Checked) query += ",'P'";
			query += ")";
			if (filter.Length > 1) query += " and "+filter; 
			query += " order by ser_data";
			// LoadData returns a new DataSet, so dsets[0] is updated for Commit and AnyHasChanges.
			serDS = db.LoadData(query); 
      dsets[0] = serDS;
			serDT = serDS.Tables[0];
			serDT.TableName = "v_serie";
			// Every column gets the read-only style except ser_data, the only field the user edits
			// in a series row.
			foreach (DataGridViewColumn col in serGridView.Columns)
			{
				if (col.Name != "ser_data") col.DefaultCellStyle = Commo.RoStyle; else col.DefaultCellStyle = Commo.DefStyle;
			}
			serGridView.Columns["cfg_p1"].DefaultCellStyle = Commo.RoStyle;
			// The "nothing found" message appears only when a query filter was used, not on an
			// ordinary empty list.
			if (serDT.Rows.Count==0 && filter.Length>0)
				MessageBox.Show(m_caption+": Zapytanie nie znalazło elementów","Brak danych",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			filter = "";
			serGridView.DataSource = null; // Mono: kolumny i pozycja tylko przy nowym źródle
			serBindingSource.DataSource = serDT;
			dbNavigator.BindingSource = serBindingSource;
			serGridView.DataSource = serBindingSource;
			// The handler is attached to the freshly loaded table, which is a new object each
			// time, so it is not attached twice.
			serDT.TableNewRow += new DataTableNewRowEventHandler(serDT_TableNewRow);
			if (read_only)
			{
				serGridView.ReadOnly = true;
				AddButton.Visible = false;
				bindingNavigatorDeleteItem.Visible = false;
				commitButton.Visible = false;
				serGridView.AllowUserToDeleteRows = false;
			} 
			if (sort_col != null) if (sort_col.Length>0)
				serGridView.Sort(serGridView.Columns[sort_col], sortdir);
		}

		/** Ładowanie wyników związanych z serią 
		*/
		public void wynLoadData()
		{
			if (wynDS.HasChanges()) 
			{
				if(Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
			}
			queryMode = false;
			// With no series selected, results are cleared and the grid is disabled instead of
			// queried.
			if (cur_ser_id.Length == 0) 
			{
				wynDS.Clear();
				wynGridView.Enabled = false;
			} 
			else  
			{
				if (! wynGridView.Enabled) wynGridView.Enabled = true;
        // Each result is joined to the norm row that the database function NORMA picks from the
        // unit, the patient's sex and age, which supplies nor_low and nor_high.
        string query =
	  	"select wyn_id,wyn_ser_id,wyn_bad_id,wyn_nor_id,bad_lp,bad_symbol,wyn_am,wyn_liczba,wyn_unit,wyn_tekst,wyn_status,bad_mat_id,nor_low,nor_high"+
        " from v_wyniki"+
        "  left outer join normy on nor_id=NORMA(uni_id,@cur_plec,@cur_wiek)"+
        "  where wyn_ser_id= @cur_ser_id ";
        db.ClrParams();
        db.AddParam("@cur_plec", cur_plec);
        db.AddParam("@cur_wiek", cur_wiek.ToString());
        db.AddParam("@cur_ser_id", cur_ser_id);
        // Same one-shot filter as in serLoadData; here it comes from a query typed in the results
        // grid.
        if (filter.Length > 1) query += " and "+filter; 
				query += " order by bad_lp,bad_symbol,wyn_data";
				wynDS = db.LoadData(query); 
				dsets[1] = wynDS;
				wynDT = wynDS.Tables[0];
				wynDT.TableName = "v_wyniki";
				if (wynDT.Rows.Count==0 && filter.Length>0)
					MessageBox.Show(m_caption+": Zapytanie nie znalazło elementów","Brak danych",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				filter = "";
				wynBindingSource.CancelEdit();wynGridView.DataSource = null; // j. w., bez rozpoczętego wiersza "*"
				wynBindingSource.DataSource = wynDT;
				wynGridView.DataSource = wynBindingSource;
				// New rows added to this table get status N from wynNewRow unless query mode is
				// on.
				wynDT.TableNewRow += new DataTableNewRowEventHandler(wynDT_TableNewRow);
				if (read_only)
				{
					wynGridView.ReadOnly = true;
					AddButton.Visible = false;
					bindingNavigatorDeleteItem.Visible = false;
					commitButton.Visible = false;
					wynGridView.AllowUserToAddRows = false;
					wynGridView.AllowUserToDeleteRows = false;
				}
				// Column styles are reapplied after each rebind: the test symbol is locked,
				// identifiers and norms read-only, and value, text and unit editable.
				wynGridView.Columns["bad_symbol"].DefaultCellStyle = Commo.LockStyle;
				wynGridView.Columns["bad_lp"].DefaultCellStyle = Commo.RoStyle;
				wynGridView.Columns["wyn_am"].DefaultCellStyle = Commo.RoStyle;
				wynGridView.Columns["nor_low"].DefaultCellStyle = Commo.RoStyle;
				wynGridView.Columns["nor_high"].DefaultCellStyle = Commo.RoStyle;
        wynGridView.Columns["wyn_tekst"].DefaultCellStyle = Commo.DefStyle;
				wynGridView.Columns["wyn_liczba"].DefaultCellStyle = Commo.DefStyle;
				wynGridView.Columns["wyn_unit"].DefaultCellStyle = Commo.DefStyle;
			}
		}
		
		/// <summary>
		/// Reload by grid name; any other name does nothing.
		/// </summary>
		public void callbackLoadData(string Name)
		{
			switch (Name)
			{
				case "serGridView": serLoadData();break;
				case "wynGridView": wynLoadData();break;
			}
		}
		
		/// <summary>
		/// Depends on current_grid being set, which SetDb guarantees by calling serGridView_Enter.
		/// </summary>
		public void callbackGridEnter(object sender, System.EventArgs e)
		{
			switch (current_grid.Name)
			{
				case "serGridView": serGridView_Enter(sender,e);break;
				case "wynGridView": wynGridView_Enter(sender,e);break;
			}
		}

		public bool AnyHasChanges()
		{
			foreach (DataSet ds1 in dsets)
			{
				if (ds1.HasChanges()) return true;
			}
			return false;
		}


		bool Commit(bool data_refresh)
		{
			// Validate pushes a pending cell edit into its DataTable so HasChanges below sees it.
			Validate();
			bool is_ok = true;
			bool new_res = false;
			// Each changed DataSet is saved on its own; success accepts its changes, failure
			// rejects them, and the returned is_ok reflects the last DataSet that had changes.
			foreach (DataSet ds1 in dsets)
			{
				if (ds1.HasChanges()) 
				{
					if (ds1==serDS)
						is_ok = db.DoCommitSer(ds1,cur_masz_id);
					else if (ds1==wynDS) 
					{
						// The results table, loaded as v_wyniki, is renamed to wyniki before
						// DoCommit with the wyn_ prefix; exceptions there are reported and counted
						// as a failure.
						ds1.Tables[0].TableName="wyniki";
						// wyniki nie mogą powodować checkCommit zwrotnego
						try {
						is_ok = db.DoCommit(ds1,"wyn_");
						} catch (Exception ex) {is_ok = false;Commo.Err(ex.Message);}
						if (is_ok) new_res = true; // serię badanie można zakończyć
					}
					else is_ok = db.DoCommit(ds1);
					if (is_ok) ds1.AcceptChanges(); else ds1.RejectChanges();
				}
			}
			// After results are saved, the referral of the loaded series is looked up and passed
			// to Commo.EndSk and Commo.PartSk; the local v_sk_id hides the field of the same name.
			if (new_res)  // czy niektóre serie zakończone
			{
        db.ClrParams();db.AddParam("@loaded_ser_id",loaded_ser_id);
        string v_sk_id = db.SelectString("select prb_sk_id from v_serie where ser_id= @loaded_ser_id ");
				Commo.EndSk(ref db,v_sk_id);
				Commo.PartSk(ref db,v_sk_id);
			}
			// The focused grid is reloaded; for the series grid, results are reloaded too, because
			// serLoadData cleared wynDS and loaded_ser_id.
			if (data_refresh)
			{
				callbackLoadData(current_grid.Name);
				if (current_grid == serGridView){serGridView.Focus();wynLoadData();}
			}
			return is_ok;
		}
		
		bool CanContinue()
		{
			return CanContinue(true);
		}
		/// <summary>
		/// Returns false only when the user picks Cancel; "No" continues with the edits still
		/// pending, "Yes" saves them first, and read-only forms never ask.
		/// </summary>
		bool CanContinue(bool data_refresh)
		{
			Validate();
			if (AnyHasChanges() && !read_only)
			{
				DialogResult result = Commo.AskCommit(m_caption);
				if (result == DialogResult.Cancel) return false;
				if (result == DialogResult.Yes) 
				{
					Commit(data_refresh);
				}
			}
			return true;
		}
		
		/**
		* Kończenie trybu edycji zapytania
		Jeżeli trwa edycja zapytania, to kończy ją bez wykonywania zap.
		*/
		void EndQuery()
		{
			// Clearing the DataSet drops the pattern row typed in query mode before the grid goes
			// back to normal editing rules.
			current_DS.Clear();
			queryMode=false;
			if (read_only)
			{
				current_grid.ReadOnly = true;
				current_grid.AllowUserToAddRows = false;
				current_grid.AllowUserToDeleteRows = false;
			} 
			else 
			{
				AddButton.Visible = true;
				commitButton.Visible = true;
			}
			// Lookup and display columns of the series grid return to read-only, and series rows
			// can be neither added nor deleted outside query mode.
			if (current_grid == serGridView)
			{
				serGridView.Columns["cfg_p1"].ReadOnly = true;
				serGridView.Columns["dsp_mat_symbol"].ReadOnly = true;
				serGridView.Columns["dsp_pacjent"].ReadOnly = true;
				serGridView.Columns["dsp_imie"].ReadOnly = true;
				serGridView.Columns["prb_sid"].ReadOnly = true;
				serGridView.Columns["dsp_pro_symbol"].ReadOnly = true;
				serGridView.Columns["k_symbol"].ReadOnly = true;
				serGridView.AllowUserToAddRows = false;
				serGridView.AllowUserToDeleteRows = false;
				AddButton.Visible = false;
				bindingNavigatorDeleteItem.Visible = false;
			}
			if (current_grid == wynGridView)
			{
				wynGridView.Columns["bad_symbol"].ReadOnly = true;
				wynGridView.Columns["nor_low"].ReadOnly = true;
        wynGridView.Columns["nor_high"].ReadOnly = true;
				bindingNavigatorDeleteItem.Visible = true;
			}
			statusLabel.Text = "";
			entQueryButton.Enabled=true;
		}

		/**
		* Wejscie w tryb edycji zapytania
		*/
		void EnterQuery()
		{
			// Pending edits must be settled first, because the DataSet is cleared below; false
			// skips the reload, since the grid is emptied anyway.
			if (!CanContinue(false)) return;
			filter = "";
			queryMode = true;
			current_grid.ReadOnly = false;
			current_DS.Clear();
			current_grid.Focus();
			// The grid keeps only its new row, where the user types one pattern per column.
			statusLabel.Text = "Tryb zapytań";current_grid.AllowUserToAddRows = true;AddButton.Visible = false;
			entQueryButton.Enabled=false;
			if (!read_only)
			{
				AddButton.Visible = false;bindingNavigatorDeleteItem.Visible = false;commitButton.Visible = false;
			}
			if (current_grid == serGridView)
			{
				serGridView.Columns["cfg_p1"].ReadOnly = false;
				serGridView.Columns["dsp_mat_symbol"].ReadOnly = false;
				serGridView.Columns["dsp_pacjent"].ReadOnly = false;
				serGridView.Columns["dsp_imie"].ReadOnly = false;
				serGridView.Columns["prb_sid"].ReadOnly = false;
				serGridView.Columns["dsp_pro_symbol"].ReadOnly = false;
				serGridView.Columns["k_symbol"].ReadOnly = false;
				serGridView.AllowUserToAddRows = true;
        // While querying series, the results and graphs belong to no series, so both are emptied.
        splitContainer2.Panel2.Controls.Clear();
        wynDS.Clear();
			}
			if (current_grid == wynGridView)
			{
				wynGridView.Columns["bad_symbol"].ReadOnly = false;
				wynGridView.Columns["nor_low"].ReadOnly = false;
				wynGridView.Columns["nor_high"].ReadOnly = false;
      }
		}
		
		void ExecuteQuery()
		{
			// In query mode the DataSet holds only the pattern row, so the pending-changes check
			// is skipped.
			if (!queryMode) if (!CanContinue()) return;
			if (current_grid == serGridView)
			{
				// Clearing both ids makes the first row entry after the reload load its results
				// again.
				cur_ser_id = ""; 		
        loaded_ser_id = "";
			}
			DataTable dt = current_DS.Tables[0];
			filter = ""; // wynik budowania zapytania
			string grid_name = current_grid.Name;
			if (queryMode)
			{
				Validate();
				// Column 0 (the row id) is skipped; every other non-empty cell of row 0 becomes
				// "column like 'text'" with quotes doubled, joined by "and". Example: prb_sid
				// typed as 12 and dsp_pacjent as Ab% give " prb_sid like '12'  and  dsp_pacjent
				// like 'Ab%' ", in the table's column order.
				for (int i=1;i<dt.Columns.Count;i++)
				{
					string cname = dt.Columns[i].ColumnName;
					if (current_grid.Rows[0].Cells[cname].Value!=null) 
					{
						string what = current_grid.Rows[0].Cells[cname].Value.ToString();
						if (what.Length>0) 
						{
							what = " "+cname+" like '"+what.Replace("'","''")+"' ";
							if (filter.Length==0) filter = what; else
								filter = filter +" and "+what;
						}
					}
				}
			}
			// The grid name was saved before EndQuery; the load then uses the new filter, and
			// re-entering the grid rebinds the navigator.
			EndQuery();
			callbackLoadData(grid_name);
			callbackGridEnter(null,null);
		}


    void ListaAparatow()
		{
			// Pending edits are settled first, since the list is reloaded for the chosen analyzer.
			if (!CanContinue(true)) return;
			ListForm frm = new ListForm();
			frm.ShowList(db,"Wybór aparatu",m_aparat,false,0,0,300,300);
			frm.ShowDialog();
			// ListForm reports the chosen row through db.dRow; when it is null the analyzer stays
			// unchanged, but the list is still reloaded.
			if (db.dRow != null) 
			{
				maszButton.Text = db.dRow.Cells["dsp"].Value.ToString();
        cur_masz_id = db.dRow.Cells["id"].Value.ToString();
      }
      serLoadData();
		}

		void WynMaszForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closing during a query only ends the query and keeps the form open.
			if (queryMode)
			{
				MessageBox.Show("Anulowano zapytanie",m_caption,
					MessageBoxButtons.OK,MessageBoxIcon.Information);
				EndQuery();e.Cancel = true;
			} 
			else if (AnyHasChanges()) 
			{
				DialogResult result = Commo.AskCommit();
				if (result == DialogResult.Yes)
				{
					Commit(false);
				}
				// Cancel keeps the form open; "No" closes it and drops the pending edits.
				if (result == DialogResult.Cancel) e.Cancel = true;
			}
		}

		void KeyExit()
		{
			// Validate first so a cell still being edited reaches the DataSet before FormClosing
			// checks AnyHasChanges.
			Validate();
			Close();
		}
		
		void WynMaszForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The form's KeyPreview is on, so these keys act even while a grid has focus.
			if (e.KeyCode == Keys.Escape) 
			{
				e.Handled = true;
				KeyExit();
			} 
			else if (e.KeyCode==Keys.F4) 
			{
				Commit(true);
			} 
			else if (e.KeyCode==Keys.F11 && !queryMode) 
			{	
				EnterQuery();
			} 
			else if (e.KeyCode==Keys.F12)
			{
				ExecuteQuery();
			}
			else if (e.KeyCode==Keys.F3)
			{
        Print();
			}
			else if (e.KeyCode==Keys.F5)
			{
				Sk();
			}
			else if (e.KeyCode==Keys.F7)
			{
				// F7 moves the cursor to the date cell of the current series row; an empty grid is
				// ignored.
				if (serGridView.Rows.Count==0) return;
				serGridView.Focus();
				serGridView.CurrentCell = serGridView.CurrentRow.Cells["ser_data"];
			}
			else if (e.KeyCode==Keys.F2)
			{
				mwButton_Click(null,null);
			}
			else if (e.KeyCode==Keys.F8)
			{
				Zaznacz();
			}
			else if (e.KeyCode==Keys.F1)
			{
				Zatwierdz();
			}
			else if (e.KeyCode==Keys.Insert)
			{
				// Insert adds a series only in referral mode; newSer returns at once otherwise.
				newSer();
			}
		}
		#region Gui Bindingi

		void exitButton_Click(object sender, System.EventArgs e)
		{
			KeyExit();
		}

		void commitButton_Click(object sender, System.EventArgs e)
		{
			Commit(true);
		}

    void serGridView_Enter(object sender, EventArgs e)
    {
      // The grid being left is handed to Commo.LeaveGrid and the new one to Commo.EnterGrid, and
      // the navigator is rebound to the series source.
      Commo.LeaveGrid(current_grid);
      serBindingSource.DataSource = serDT;
      dbNavigator.BindingSource = serBindingSource;
      serGridView.DataSource = serBindingSource;
      current_grid = serGridView;
      current_DS = serDS;
      current_DT = serDT;
      // Series rows are never added or deleted from the navigator; only the results grid enables
      // these.
      AddButton.Visible = false;
      if (!queryMode && !read_only)
      {
        bindingNavigatorDeleteItem.Visible = false;
        serGridView.AllowUserToDeleteRows = false;
      }
      Commo.EnterGrid(current_grid);
    }

    void wynGridView_Enter(object sender, EventArgs e)
    {
      Commo.LeaveGrid(current_grid);
      // The navigator now moves through results, and adding or deleting results is allowed unless
      // query mode or read-only is on.
      dbNavigator.BindingSource = wynBindingSource;
      wynGridView.DataSource = wynBindingSource;
      current_grid = wynGridView;
      current_DS = wynDS;
      current_DT = wynDT;
      if (!queryMode && !read_only)
      {
        AddButton.Visible = true;
        bindingNavigatorDeleteItem.Visible = true;
        wynGridView.AllowUserToAddRows = true;
        wynGridView.AllowUserToDeleteRows = true;
      }
      Commo.EnterGrid(current_grid);
    }

    public virtual void serRowEnter(int RowIndex)
    {
      // The selection is cleared before any check, so an early return leaves no stale series,
      // material, sex or age behind.
      string last_ser_id = cur_ser_id;
      cur_ser_id = "";
      cur_mat_id = "";
      cur_plec = "";
      cur_wiek = 0;
      if (queryMode) return;
      if (serGridView.Rows[RowIndex].Cells["p_plec"].Value != null)
        cur_plec = serGridView.Rows[RowIndex].Cells["p_plec"].Value.ToString();
      if (serGridView.Rows[RowIndex].Cells["p_ur"].Value != null)
      {
        try {
          string sur = serGridView.Rows[RowIndex].Cells["p_ur"].Value.ToString();
          string sdata = serGridView.Rows[RowIndex].Cells["ser_data"].Value.ToString();
          // The age is computed from the birth date and this series' date for the norm lookup in
          // wynLoadData; any exception is swallowed and the age stays 0.
          cur_wiek = Commo.Wiek(sdata,sur);
          }
        catch (Exception) {}
      }
      if (serGridView.Rows[RowIndex].Cells["prb_mat_id"].Value != null)
        cur_mat_id = serGridView.Rows[RowIndex].Cells["prb_mat_id"].Value.ToString();
      // A row whose ser_id value is null stops here, before any results load.
      if (serGridView.Rows[RowIndex].Cells["ser_id"].Value != null)
        cur_ser_id = serGridView.Rows[RowIndex].Cells["ser_id"].Value.ToString();
      else {
        return;
      }
      // In referral mode rows can come from different analyzers, so the analyzer is taken from the
      // entered row.
      if (sk_mode)
      {
        cur_masz_id = "";
        if (serGridView.Rows[RowIndex].Cells["ser_masz_id"].Value != null)
          cur_masz_id = serGridView.Rows[RowIndex].Cells["ser_masz_id"].Value.ToString();
      }
			// Results and graphs are queried only when the series changed, so re-entering the same
			// row does not reload or lose edits.
			if (loaded_ser_id != cur_ser_id) 
      {
        wynLoadData();imgLoadData();
        loaded_ser_id = cur_ser_id;
      }
      // A database null turns into an empty id, so a new unsaved series disables the results grid
      // and removes its graphs.
      if (cur_ser_id.Length == 0) 
			{
				wynGridView.Enabled = false;
        splitContainer2.Panel2.Controls.Clear();
      } 
			else  
			{
				wynGridView.Enabled = true;
			}
			AddButton.Visible=false;
		}

    void serNewRow(DataTableNewRowEventArgs e)
    {
      // A new series starts as N with the current time and the cfg_p1 caption read from parametry.
      e.Row["ser_status"]="N";
      e.Row["ser_data"]=Commo.Now();
      e.Row["cfg_p1"]=db.SelectString("select cfg_p1 from parametry where cfg_val='N' and cfg_dom_id=1");
      // Pending results belong to the previous series, so they are offered for saving before wynDS
      // is cleared.
      if (wynDS.HasChanges())
      {
				if(Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
      }
      cur_ser_id=""; // w serRowEnter()
      wynDS.Clear();
      AddButton.Visible = false;
    }
    
		void wynNewRow(DataTableNewRowEventArgs e)
		{
			e.Row["wyn_status"]="N";
		}

    void serDT_TableNewRow(object sender, System.Data.DataTableNewRowEventArgs e)
    {
      // In query mode the new row is a pattern row and must stay blank, so no defaults are set.
      if (!queryMode)
      {
				serNewRow(e);
      }
    }
    
    void wynDT_TableNewRow(object sender, System.Data.DataTableNewRowEventArgs e)
		{
			if (!queryMode)
			{
				wynNewRow(e);
			}
		}
		
		/**
		* Oznacz wiersz serii jako zmieniony
		*/
		void serRowAsChanged(int RowIndex)
		{
			// Only saved rows (with a non-empty ser_id) are marked; the id is placed into the
			// Select expression as a number.
			if (serGridView.Rows[RowIndex].Cells["ser_id"].Value == null) return;
			if (serGridView.Rows[RowIndex].Cells["ser_id"].Value.ToString().Length==0) return;
			string ss= serGridView.Rows[RowIndex].Cells["ser_id"].Value.ToString();
			DataRow[] rows = serDT.Select("ser_id="+ss);
			for (int i=0;i<rows.Length;i++)
			{
				// SetModified works only on unchanged rows, so new or already modified rows are
				// left as they are.
				if (rows[i].RowState == DataRowState.Unchanged) rows[i].SetModified();
			}
		}

    void wynRowAsChanged(int RowIndex, string status)
    {
      if (wynGridView.Rows[RowIndex].Cells["wyn_id"].Value == null) return;
      if (wynGridView.Rows[RowIndex].Cells["wyn_id"].Value.ToString().Length == 0) return;
      string ss = wynGridView.Rows[RowIndex].Cells["wyn_id"].Value.ToString();
      // Every row with this wyn_id gets the given status.
      DataRow[] rows = wynDT.Select("wyn_id=" + ss);
      for (int i = 0; i < rows.Length; i++)
      {
        rows[i]["wyn_status"]=status;
      }
    }

    /// <summary>
    /// Lists the materials the current analyzer's protocol covers; the chosen row, if any, is left
    /// in db.dRow.
    /// </summary>
    void ListaMaterialow()
		{
			ListForm frm = new ListForm();
			frm.ShowList(db,
				"Wybór materiału",
				"select distinct mat_id id,mat_symbol dsp from materialy,badania,badania_protokoly,maszyny where mat_status='T' "+
				  "AND am_bad_id=bad_id and am_prot_id=masz_prot_id and bad_status='T'  and masz_id="+cur_masz_id,
				false,0,0,300,300);
			frm.ShowDialog();
		}

    /// <summary>
    /// Lists profiles of type BADANIE; the chosen row, if any, is left in db.dRow.
    /// </summary>
    void ListaProfili()
		{
			ListForm frm = new ListForm();
			frm.ShowList(db,
				"Wybór profilu",
				"select pro_id id,pro_symbol dsp,pro_nazwa nazwa from profile where pro_typ='BADANIE'",
				false,0,0,300,300);
			frm.ShowDialog();
		}

		/**
		* drugie kliknięcie
		* listy stowarzyszone
		*/
    void serGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // Header double clicks come with RowIndex -1 and are ignored.
      if (e.RowIndex < 0) return;
      if (read_only)
      {
      }
    }

    private void entQueryButton_Click(object sender,EventArgs e)
    {
      EnterQuery();
    }

    private void exeQueryButton_Click(object sender, EventArgs e)
    {
      ExecuteQuery();
    }

    private void DataOd_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // An empty box is accepted as is.
      if (DataOd.Text.Length==0) return;
      // An empty result from Commo.ReFormatDateTime means the text could not be read as a date, so
      // validation is cancelled.
      string vav = Commo.ReFormatDateTime(DataOd.Text);
      if (vav.Length > 0)
      {
        DateTime v1 = Convert.ToDateTime(vav);
        // Dates outside the fixed bounds in the code are refused.
        if (v1 < Convert.ToDateTime("1990-01-01") || v1 > Convert.ToDateTime("2050-01-01"))
        {
          Commo.Err("Data poza narzuconym zakresem!");
          e.Cancel = true;
        }
        // A start later than the end is refused; the comparison uses the end box's text as it
        // stands.
        if (DataDo.Text.Length > 0)
        {
          DateTime v2 = Convert.ToDateTime(DataDo.Text);
          if (v2 < v1)
          {
            Commo.Err("Data 'od' powinna być wcześniejsza od daty 'do'!");
            e.Cancel = true;
          }
        }
        // On success the box shows the normalized text; on any cancel it reverts to last_od, and
        // e.Cancel keeps focus in the box.
        DataOd.Text = vav;
      }
      else e.Cancel = true;
      if (e.Cancel) DataOd.Text = last_od;
    }


    /// <summary>
    /// Mirror of DataOd_Validating: it refuses an end before the start and reverts to last_do on
    /// failure.
    /// </summary>
    private void DataDo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (DataDo.Text.Length == 0) return;
      string vav = Commo.ReFormatDateTime(DataDo.Text);
      if (vav.Length > 0)
      {
        DateTime v1 = Convert.ToDateTime(vav);
        if (v1 < Convert.ToDateTime("1990-01-01") || v1 > Convert.ToDateTime("2050-01-01"))
        {
          Commo.Err("Data poza narzuconym zakresem!");
          e.Cancel = true;
        }
        if (DataOd.Text.Length > 0)
        {
          DateTime v2 = Convert.ToDateTime(DataOd.Text);
          if (v2 > v1)
          {
            Commo.Err("Data 'od' powinna być wcześniejsza od daty 'do'!");
            e.Cancel = true;
          }
        }
        DataDo.Text = vav;
      }
      else e.Cancel = true;
      if (e.Cancel) DataDo.Text = last_do;
    }

    private void serGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      // Only non-empty ser_data values are checked, through Commo.CheckDate; other columns pass.
      if (e.FormattedValue == null) return;
      string vav = e.FormattedValue.ToString();
      if (vav.Length == 0) return;
      string colname = serGridView.Columns[e.ColumnIndex].Name;
      if (colname == "ser_data")
      {
        if (!Commo.CheckDate(vav))
        {
          e.Cancel = true;
        }
      }
    }



    private void serGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      string col_name = serGridView.Columns[e.ColumnIndex].Name;
      string val = "";
      if (serGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
        val = serGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
      if (col_name == "ser_data")
      {
        // The date is rewritten in normalized form only when it differs, so an unchanged value
        // does not mark the row as edited.
        string reval = Commo.ReFormatDateTime(val);
        if (reval != val) serGridView.Rows[e.RowIndex].Cells[col_name].Value = reval;
      }
    }

		private void serGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			serRowEnter(e.RowIndex);
		}

    void pTimer_Tick(object sender, EventArgs e)
    {
      // The timer is one-shot: it stops itself, then copies the pending values into row pt_idx.
      pTimer.Enabled = false;
      // pt_mode picks the column group: "p" sets the patient id, surname, first name and PESEL;
      // "mat" sets material symbol and id; "pro" sets profile; "k" sets the contractor. Any other
      // value writes nothing.
      switch (pt_mode)
      {
      case "p": serGridView.Rows[pt_idx].Cells["p_id"].Value = pt;
								serGridView.Rows[pt_idx].Cells["dsp_pacjent"].Value = ptn;
								serGridView.Rows[pt_idx].Cells["dsp_imie"].Value = pti;
								serGridView.Rows[pt_idx].Cells["dsp_pid"].Value = ptp;
        			break;
      case "mat": serGridView.Rows[pt_idx].Cells["dsp_mat_symbol"].Value = ptn;
								serGridView.Rows[pt_idx].Cells["prb_mat_id"].Value = pti;
        			break;
      case "pro": serGridView.Rows[pt_idx].Cells["dsp_pro_symbol"].Value = ptn;
								serGridView.Rows[pt_idx].Cells["ser_pro_id"].Value = pti;
        			break;
      case "k": serGridView.Rows[pt_idx].Cells["k_symbol"].Value = ptn;
								serGridView.Rows[pt_idx].Cells["k_id"].Value = pti;
        			break;
      }
      pt = "";
    }
    
    void ListBadan(int eRowIndex)
		{
      // Results with a non-empty wyn_am are not reassigned to another test.
      if (wynGridView.Rows[eRowIndex].Cells["wyn_am"].Value!=null)
       if (wynGridView.Rows[eRowIndex].Cells["wyn_am"].Value.ToString().Length>0)
        return;
			ListForm frm = new ListForm();
			// Tests covered by the current analyzer's protocol, with unit and norm limits, ordered
			// by bad_lp.
			frm.ShowList(db,"Wybór badania",
				"select bad_id id,bad_symbol dsp,bad_nazwa nazwa,bad_lp lp,uni_jednostka jednostka,nor_low próg_dolny,nor_high próg_górny"+
        " from badania,badania_protokoly,maszyny left outer join badania_jednostki on uni_bad_id=bad_id "+
        " left outer join normy on nor_uni_id=uni_id "+
        " where am_bad_id=bad_id and am_prot_id=masz_prot_id and bad_status='T'  and masz_id="+cur_masz_id+
        " order by bad_lp",
				false,0,0,800,500);
			frm.ShowDialog();
			if (db.dRow != null) 
			{
				// Moving the cursor to the value cell before the fields are written leaves it
				// ready for typing the result; database nulls become empty strings.
				wynGridView.CurrentCell = wynGridView.Rows[eRowIndex].Cells["wyn_liczba"];
				wynGridView.Rows[eRowIndex].Cells["bad_symbol"].Value=db.dRow.Cells["dsp"].Value.ToString();
				wynGridView.Rows[eRowIndex].Cells["wyn_bad_id"].Value=db.dRow.Cells["id"].Value.ToString();
				wynGridView.Rows[eRowIndex].Cells["bad_lp"].Value=db.dRow.Cells["lp"].Value.ToString();
        wynGridView.Rows[eRowIndex].Cells["wyn_unit"].Value = db.dRow.Cells["jednostka"].Value.ToString();
        wynGridView.Rows[eRowIndex].Cells["nor_low"].Value = db.dRow.Cells["próg_dolny"].Value.ToString();
        wynGridView.Rows[eRowIndex].Cells["nor_high"].Value = db.dRow.Cells["próg_górny"].Value.ToString();
      }
		}

    void ListMw(int eRowIndex)
    {
      // Same guard as ListBadan; hints also need the row's test id and are skipped without one.
      if (wynGridView.Rows[eRowIndex].Cells["wyn_am"].Value != null)
        if (wynGridView.Rows[eRowIndex].Cells["wyn_am"].Value.ToString().Length > 0)
          return;
      string bad_id = "";
      if (wynGridView.Rows[eRowIndex].Cells["wyn_bad_id"].Value != null)
        if (wynGridView.Rows[eRowIndex].Cells["wyn_bad_id"].Value.ToString().Length > 0)
          bad_id = wynGridView.Rows[eRowIndex].Cells["wyn_bad_id"].Value.ToString();
      if (bad_id.Length == 0) return;
      ListForm frm = new ListForm();
      frm.ShowList(db, "Podpowiedzi do wyniku",
          "select mw_id id,mw_val dsp from badania_wyniki where " +
          " mw_bad_id=" + bad_id +
          " order by mw_lp",
          false, 0, 0, 800, 500);
      frm.ShowDialog();
      // The chosen hint is appended to wyn_tekst after ", ". Example: "A" plus hint "B" gives "A,
      // B"; an empty cell gives "B".
      if (db.dRow != null)
      {
        wynGridView.CurrentCell = wynGridView.Rows[eRowIndex].Cells["wyn_tekst"];
        if (wynGridView.Rows[eRowIndex].Cells["wyn_tekst"].Value == null)
          wynGridView.Rows[eRowIndex].Cells["wyn_tekst"].Value = "";
        else
        {
          if (wynGridView.Rows[eRowIndex].Cells["wyn_tekst"].Value.ToString().Length > 0)
            wynGridView.Rows[eRowIndex].Cells["wyn_tekst"].Value += ", ";
        }
        wynGridView.Rows[eRowIndex].Cells["wyn_tekst"].Value += db.dRow.Cells["dsp"].Value.ToString();
        wynGridView.CurrentCell = wynGridView.Rows[eRowIndex].Cells["wyn_unit"];
      }
    }

    void wynGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex < 0) return;
      if (read_only)
      {
        return;
      }
      // The row index is kept in pt_idx; a double click on bad_symbol picks a test, on wyn_tekst a
      // hint.
      pt_idx = e.RowIndex;
      if (e.ColumnIndex == wynGridView.Columns["bad_symbol"].Index)
      {
        ListBadan(pt_idx);
      }
      if (e.ColumnIndex == wynGridView.Columns["wyn_tekst"].Index)
      {
        ListMw(pt_idx);
      }
    }
		
		void Print()
		{
			// Pending edits are settled without reload; when there is no current row the exception
			// is swallowed and an empty referral id prints nothing.
			if (!CanContinue(false)) return;
			string v_sk_id="";
      string v_ser_id="";
			try {
				v_sk_id = serGridView.CurrentRow.Cells["sk_id"].Value.ToString();
        v_ser_id = serGridView.CurrentRow.Cells["ser_id"].Value.ToString();
			} catch (Exception) {}
			if (v_sk_id.Length > 0) db.PrintSk(v_sk_id, v_ser_id, true, "");
		}
		
		void printButton_Click(object sender, System.EventArgs e)
		{
			Print();
		}
		
		
		/**
		* Wywołujemy SK w oparciu o bieżącą serię
		*/
		void Sk()
		{
			// In referral mode the form's own referral is used; otherwise the current row's sk_id,
			// with a missing row giving an empty id.
			if (!CanContinue(false)) return;
			string v_sk_id="";
			if (sk_mode)
			{
				v_sk_id =this.v_sk_id;
			} 
			else 
			{
				try {
					v_sk_id = serGridView.CurrentRow.Cells["sk_id"].Value.ToString();
				} catch (Exception) {}
			}
			if (v_sk_id.Length > 0) 
			{
				SkForm f = new SkForm();
				f.SetDb(db,v_sk_id,read_only);
				f.ShowDialog();
				// The series list is reloaded after the referral dialog closes, since statuses may
				// have changed there.
				serLoadData();
			}
		}
		
		void skButton_Click_1(object sender, System.EventArgs e)
		{
			Sk();
		}
		
		void maszButton_Click_1(object sender, System.EventArgs e)
		{
			ListaAparatow();
		}

    void wynGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
      row = e.RowIndex;col = e.ColumnIndex;
    }

     void wynGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      row = -1; col = -1;
     
    }

    void wynGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      // Only the cell whose edit started is checked, so moving through cells without editing
      // raises no number errors.
      if (e.RowIndex != row || e.ColumnIndex != col) return;
      string col_name = wynGridView.Columns[e.ColumnIndex].Name;
      if (col_name == "wyn_liczba" && e.FormattedValue != null)
        if (!Commo.ValidateNumber(e.FormattedValue.ToString()))
        {
          e.Cancel = true;
        }
    }

		void wynGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
		}

    void SetWynStatus1(string status)
    {
        foreach (DataGridViewRow dr in wynGridView.Rows)
        {
          if (dr.IsNewRow) continue; // Mono: wiersz "*" nie ma jeszcze wiersza danych
          // A null value throws in ToString and the catch sets the status anyway; rows already
          // holding it are left alone so they do not become modified.
          try
          {
            if (dr.Cells["wyn_status"].Value.ToString()!=status)
            {
              dr.Cells["wyn_status"].Value=status;
            }
          }
          catch (Exception) { dr.Cells["wyn_status"].Value = status; }
        }
      
    }

    void SetWynStatus(string status)
		{
			Validate();
      // An empty grid returns before Rows[0] is used.
      if (wynGridView.Rows.Count == 0) return;
			// The same pass runs with the first and then the last row as the current cell; the
			// second pass changes only rows whose value still differs.
			wynGridView.CurrentCell = wynGridView.Rows[0].Cells["wyn_status"];
			SetWynStatus1(status);
			wynGridView.CurrentCell = wynGridView.Rows[wynGridView.Rows.Count-1].Cells["wyn_status"];
			SetWynStatus1(status);
		}

		void Zaznacz()
		{
			if (read_only) return;
			if (wynGridView.Rows.Count == 0) return;
			if (wynGridView.CurrentRow == null) return;
			// Focus leaves the grid before the statuses are rewritten, so any open cell edit ends
			// first.
			zaznaczButton.Focus();
			SetWynStatus("T");
		}

		void Odznacz()
		{
			if (read_only) return;
			if (wynGridView.Rows.Count == 0) return;
			if (wynGridView.CurrentRow == null) return;
			odznaczButton.Focus();
			SetWynStatus("N");
		}
		
		void Zatwierdz()
		{
			if (read_only) return;
			if (serGridView.Rows.Count == 0) return;
			if (serGridView.CurrentRow == null) return;
      // The approval is written to the current row and to every series row of the same referral
      // (sk_id put into Select as a number); it is saved only by Commit.
      serGridView.CurrentRow.Cells["sk_status"].Value="T";
      string STT = db.GetDomPar("SSK","T");
			serGridView.CurrentRow.Cells["cfg_p1"].Value=STT;
      string cur_sk_id = serGridView.CurrentRow.Cells["sk_id"].Value.ToString();
      DataRow[] rows = serDT.Select("sk_id="+cur_sk_id);
      for (int i = 0; i < rows.Length; i++)
      {
        rows[i]["sk_status"] = "T";
        rows[i]["cfg_p1"]=STT;
      }
		}

		void zaznaczButton_Click(object sender, System.EventArgs e)
		{
			Zaznacz();
		}

		void odznaczButton_Click(object sender, System.EventArgs e)
		{
			Odznacz();
		}

		void saveButton_Click(object sender, System.EventArgs e)
		{
			Commit(true);
    }

    void zatwierdzButton_Click(object sender,EventArgs e)
    {
      Zatwierdz();
    }
		
		void AddButton_Click(object sender, System.EventArgs e)
		{
			wynGridView.Focus();
			// Rows.Count-2 is the row just above the grid's last row; e.g. 4 grid rows open the
			// test list for index 2, and fewer than 2 rows do nothing.
			int RowIndex = wynGridView.Rows.Count-2;
			if (RowIndex < 0) return;
			wynGridView.CurrentCell = wynGridView.Rows[RowIndex].Cells["wyn_liczba"];
			ListBadan(RowIndex);
		}

		void ListaProbek()
		{
			ListForm frm = new ListForm();
			// db.dRow is cleared first so a null after the dialog means nothing was chosen.
			db.dRow = null;
      string sql = 
        "select distinct prb_id id,mat_symbol dsp,IfNull(pro_symbol,'<brak>') \"badanie złożone\", "+
        "prb_sid \"Id próbki\", masz_nazwa aparat,prb_data data,prb_uwagi uwagi,prb_Profil \"punkt profilu\"," +
        "masz_id,mat_id,pro_id "+
				"from probki,materialy,badania,badania_protokoly,maszyny,pozycje "+
        " left outer join nadbadania on bp_bad_id=bad_id "+
        " where mat_status='T' AND am_bad_id=bad_id and am_prot_id=masz_prot_id "+
        "and bad_status='T'  and ps_sk_id=prb_sk_id and ps_bad_id=bad_id "+
       "  and bad_mat_id=mat_id  and masz_status='T'  and prb_mat_id=mat_id "+
        "and prb_status not in ('A','Q','QA')   and prb_sk_id="+v_sk_id;
			// Samples of this referral with an active analyzer, excluding statuses A, Q and QA;
			// when the query returns nothing, an error is shown instead of the list.
			if (db.SelectString(sql).Length==0)
      {
        Commo.Err("Brak pobranej próbki i/lub aktywnego analizatora!");
      }
      else
      {
        frm.ShowList(db,
          "Wybór próbki i aparatu",sql,
          false,0,0,300,500);
        frm.ShowDialog();
      }
    }
		
		void newSer()
		{
			// Works only in editable referral mode and only after pending edits are settled.
			if (read_only) return;
			if (!sk_mode) return;
			if (!CanContinue()) return;
			ListaProbek();
			if (db.dRow != null)
			{
        string cur_pro_id = "";
        try
        {
          cur_pro_id = db.dRow.Cells["pro_id"].Value.ToString();
        }
        catch (Exception) { }
				// The profile is optional, so a missing pro_id leaves it empty; the sample,
				// analyzer and material ids are required.
				string prb_id = db.dRow.Cells["id"].Value.ToString();
        string masz_id = db.dRow.Cells["masz_id"].Value.ToString();
        string mat_id = db.dRow.Cells["mat_id"].Value.ToString();
        string c_ser_data = Commo.Now();
        // db.NewSer returns the new series id; the filter limits the reload to that series, and
        // this local cur_ser_id hides the field.
        string cur_ser_id = db.NewSer(c_ser_data, prb_id, masz_id, cur_pro_id);
        filter = "ser_id=" + cur_ser_id;
        serLoadData();

        // Positional parameters must follow the order of the question marks: sex, age, referral,
        // material, analyzer, then the profile only when one was chosen. cur_plec and cur_wiek
        // hold whatever serRowEnter last set.
        db.ClrParams();
        db.AddParam(cur_plec);
				db.AddParam(cur_wiek.ToString());
        db.AddParam(v_sk_id);
        db.AddParam(mat_id);
        db.AddParam(masz_id);
        string query =
				  "select distinct bad_lp,bad_id,bad_symbol,bad_mat_id,uni_jednostka,nor_low,nor_high,mw_val "+
          " from v_nowe_wyniki"+
        "  left outer join normy on nor_id=NORMA(uni_id,?,?)"+
        "  where prb_sk_id= ? "+
        "  and bad_mat_id= ? "+
        "  and masz_id= ? ";
        if (cur_pro_id.Length > 0)
        {
          db.AddParam(cur_pro_id);
          query += " and pro_id= ? ";
        }
        else query += " and pro_id is null";
        query += " order by bad_lp";
        DataSet ds3 = db.LoadData(query);
				DataTable dt3 = ds3.Tables[0];
        DataRow nrow;
        // One result row per test is added with status T and the test's unit and norms; a
        // non-empty mw_val becomes the starting text.
        foreach (DataRow row1 in dt3.Rows)
        {
          nrow = wynDT.NewRow();
          nrow["bad_lp"] = row1["bad_lp"];
          nrow["wyn_bad_id"] = row1["bad_id"];
          nrow["wyn_ser_id"] = cur_ser_id;
          nrow["bad_mat_id"] = mat_id;
          nrow["wyn_unit"] = row1["uni_jednostka"];
          nrow["nor_low"] = row1["nor_low"];
          nrow["nor_high"] = row1["nor_high"];
          nrow["bad_symbol"] = row1["bad_symbol"];
          nrow["wyn_status"] = "T";
          if (row1["mw_val"]!=null) if (row1["mw_val"].ToString().Length>0)
           nrow["wyn_tekst"] = row1["mw_val"].ToString();
          wynDT.Rows.Add(nrow);
				}
        if (dt3.Rows.Count > 0)
        {
          wynGridView.Focus();
          wynGridView.CurrentCell = wynGridView.Rows[0].Cells["wyn_liczba"];
					}
				}
		}

		void newSerButton_Click(object sender, System.EventArgs e)
		{
			newSer();
		}

		void closeButton_Click(object sender, System.EventArgs e)
		{
			KeyExit();
		}

    void serGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {

    }

    void Zed(string dane)
    {
      // Commo.Zed builds a graph from the stored wyn_typ text; a null result adds nothing.
      ZedGraph.ZedGraphControl zc = Commo.Zed(dane,false,db);
      if (zc != null)
      {
        splitContainer2.Panel2.Controls.Add(zc);
        zc.Width = splitContainer2.Panel2.Width;
        zc.Height = splitContainer2.Panel2.Height;
        // The resize handler is called right away so the new graph joins the stacked layout.
        splitContainer2_Panel2_Resize(null,null);
      }
    }

    private void splitContainer2_Panel2_Resize(object sender, EventArgs e)
    {
      int c_cnt = splitContainer2.Panel2.Controls.Count;
      if (c_cnt == 0) return;
      // Graphs share the panel height by at least three slots. Example: height 219 with 2 graphs
      // gives 73 each at tops 0 and 73; with 4 graphs, 54 each.
      if (c_cnt < 3) c_cnt = 3;
      int c_width = splitContainer2.Panel2.Width;
      int c_height = splitContainer2.Panel2.Height/c_cnt;
      int i = 0;
      foreach (Control c in splitContainer2.Panel2.Controls)
      {
        c.Top = i * c_height;
        c.Width = c_width;
        c.Height = c_height;
        i++;
      }
    }

    /// <summary>
    /// Disposing a control also removes it from the panel, so the loop runs until the panel is
    /// empty.
    /// </summary>
    void imgLoadData()
    {
      while (splitContainer2.Panel2.Controls.Count > 0) splitContainer2.Panel2.Controls[0].Dispose();
      db.ClrParams();
      db.AddParam("@cur_ser_id",cur_ser_id);
      string sql1 =
              "select wyn_typ,bad_symbol from wyniki,badania where " +
              "wyn_bad_id=bad_id and wyn_ser_id= @cur_ser_id " +
              " and wyn_typ like 'ZEDGRAPH|%' order by bad_lp ";
      // Results whose wyn_typ starts with ZEDGRAPH| each become one graph, in bad_lp order.
      DataSet img1DS = db.LoadData(sql1);
      foreach (DataRow r in img1DS.Tables[0].Rows)
      {
        Zed(r["wyn_typ"].ToString());
      }
    }

    void serGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {

    }

    private void WynMaszForm_Load(object sender, EventArgs e)
    {
      // In referral mode the dialog fills the primary screen's working area with a 50-pixel
      // margin.
      if (sk_mode)
      {
        Top = 50;
        Left = 50;
        Width = Screen.PrimaryScreen.WorkingArea.Width - 100;
        Height = Screen.PrimaryScreen.WorkingArea.Height - 100;
      }
    }

    void mwButton_Click(object sender, EventArgs e)
    {
      // mwButton is enabled only while a wyn_tekst cell is current (see wynGridView_CellEnter), so
      // F2 works only there.
      if (!mwButton.Enabled) return;
      if (read_only || db.Arch_mode) return;
      if (wynGridView.CurrentRow == null) return;
      if (wynGridView.CurrentRow.Index < 0) return;
      ListMw(wynGridView.CurrentRow.Index);
    }

    void wynGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex < 0) return;
      if (read_only) return;
      // The hint button follows the current column: on in wyn_tekst, off elsewhere, and it is
      // never switched in read-only mode.
      if (e.ColumnIndex == wynGridView.Columns["wyn_tekst"].Index)
      {
        if (!mwButton.Enabled) mwButton.Enabled = true;
      }
      else
      {
        if (mwButton.Enabled) mwButton.Enabled = false;
      }
    }

    void DataOd_Enter(object sender, EventArgs e)
    {
      // The text at entry is what DataOd_Validating restores on failure.
      last_od = DataOd.Text;
      
    }

    void DataDo_TextChanged(object sender, EventArgs e)
    {
      // last_do follows every change of the end box.
      last_do = DataDo.Text;
    }

		#endregion

	}
}
