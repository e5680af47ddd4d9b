/*
 * Shows three linked grids (sk rows, the single ps rows of the selected sk, and its wyn rows),
 * each backed by its own DataSet from Db.LoadData and bound through a BindingSource. Entering an
 * sk row sets cur_sk_id and the patient's sex and age. psLoadData and wynLoadData then use these,
 * and the loaded_* fields let wynLoadData skip a reload for the same selection. Edits stay in the
 * DataSets until Commit sends sk and wyn changes to db.DoCommit, and most actions call CanContinue
 * first to offer that commit. A query mode turns the current grid into a form for like-patterns,
 * and idle, refresh and Db-event timers reload the lists while nothing is pending. SetDb must run
 * once after construction, since it wires Db, the events and the first load.
 */
namespace MelviRia {
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Collections.Generic;
	using log4net;
	using log4net.Config;


	/// <summary>
	/// Summary description for SkListaForm.
	/// </summary>
	public class SkListaForm : System.Windows.Forms.Form, IMessageFilter {
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox CanceledCheckBox;
		private System.Windows.Forms.CheckBox FinishedCheckBox;
		private System.Windows.Forms.CheckBox NewCheckBox;
		private System.Windows.Forms.Label DataDoLabel;
		private System.Windows.Forms.TextBox DataDo;
		private System.Windows.Forms.TextBox DataOd;
		private System.Windows.Forms.Label DataOdLabel;
		private System.Windows.Forms.BindingNavigator dbNavigator;
		private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
		private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
		private System.Windows.Forms.ToolStripButton exeQueryButton;
		private System.Windows.Forms.ToolStripButton entQueryButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton commitButton;
		private System.Windows.Forms.ToolStripButton exitButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.Panel dolnyPanel;
		private System.Windows.Forms.Panel lewyPanel;
		private System.Windows.Forms.Button printButton;
		private System.Windows.Forms.Button skButton;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button zatwierdzButton;
		private System.Windows.Forms.CheckBox partCheckBox;
		private System.Windows.Forms.DataGridView skGridView;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.DataGridView psGridView;
		private System.Windows.Forms.DataGridView wynGridView;
		private System.Windows.Forms.Button zewButton;
		private System.Windows.Forms.Button odznaczButton;
		private System.Windows.Forms.Button zaznaczButton;
		private System.Windows.Forms.DataGridViewTextBoxColumn ps_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn ps_sk_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn ps_bad_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn ps_pro_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn dsp_symbol;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ps_wyniki;
		private System.Windows.Forms.Button newSerButton;
		private System.Windows.Forms.DataGridViewTextBoxColumn sk_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn sk_p_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn sk_k_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn sk_data;
		private System.Windows.Forms.DataGridViewTextBoxColumn sk_nr;
		private System.Windows.Forms.DataGridViewTextBoxColumn sk_status;
		private System.Windows.Forms.DataGridViewTextBoxColumn dsp_status;
		private System.Windows.Forms.DataGridViewTextBoxColumn p_nazwisko;
		private System.Windows.Forms.DataGridViewTextBoxColumn p_imie;
		private System.Windows.Forms.DataGridViewTextBoxColumn p_pid;
		private System.Windows.Forms.DataGridViewTextBoxColumn p_ur;
		private System.Windows.Forms.DataGridViewTextBoxColumn k_symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn sk_uwagi;
		private System.Windows.Forms.DataGridViewTextBoxColumn p_plec;
		private System.Windows.Forms.Button printAllButton;
		private System.Windows.Forms.Button warButton;
		private System.Windows.Forms.TextBox warTextBox;
		private System.Windows.Forms.CheckBox filtrCheckBox;
		private System.Windows.Forms.Button addSerButton;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox filtrKontrahentTextBox;
		private System.Windows.Forms.TextBox filtrImieTextBox;
		private System.Windows.Forms.TextBox filtrNazwiskoTextBox;
		private System.Windows.Forms.TextBox filtrNrTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.Timer idleTimer;
		private System.Windows.Forms.Button RetroButton;
		private System.Windows.Forms.ToolStripStatusLabel SkListaStatusLabel1;
		private System.Windows.Forms.Timer clrTimer;
		private System.Windows.Forms.Button mwButton;
		private System.Windows.Forms.DataGridViewTextBoxColumn wyn_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn ser_data;
		private System.Windows.Forms.DataGridViewTextBoxColumn pro_symbol;
		private System.Windows.Forms.DataGridViewTextBoxColumn bad_symbol;
		private System.Windows.Forms.DataGridViewTextBoxColumn wyn_liczba;
		private System.Windows.Forms.DataGridViewTextBoxColumn wyn_unit;
		private System.Windows.Forms.DataGridViewTextBoxColumn wyn_tekst;
		private System.Windows.Forms.DataGridViewCheckBoxColumn wyn_status;
		private System.Windows.Forms.DataGridViewTextBoxColumn nor_low;
		private System.Windows.Forms.DataGridViewTextBoxColumn nor_high;
		private System.Windows.Forms.DataGridViewTextBoxColumn bad_lp;
		private System.Windows.Forms.DataGridViewTextBoxColumn wyn_am;
		private System.Windows.Forms.DataGridViewTextBoxColumn wyn_bad_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn wyn_ser_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn bad_mat_id;
        private ToolTip toolTip1;
		private Button emailButton;
		private TextBox FiltrPeselTextBox;
		private Label FIltrPeselLabel;
		private IContainer components = null;

        #region estetyka
		/// <summary>
		/// Shared cell style taken from Commo when the form is built.
		/// </summary>
		private DataGridViewCellStyle lockStyle = Commo.LockStyle;
		#endregion

		#region flaga trybu zapytań
		/// <summary>
		/// True between EnterQuery and EndQuery; while set, row-enter handlers ignore the grid,
		/// because its rows hold search patterns rather than data.
		/// </summary>
		private bool queryMode = false;
		#endregion

		#region wspólne własnosci
		private Db db;
		/// <summary>
		/// One-shot extra WHERE condition. ExecuteQuery or NewSk set it, and the next load method
		/// appends it if it is longer than one character, then resets it to empty. A load that
		/// returns no rows while it is set shows the "no data" warning.
		/// </summary>
		private string filter = "";
		private string m_caption = "";
        /// <summary>
        /// Set from SetDb and forced true in archive mode; it hides or disables the commit controls
        /// and makes the grids read-only after each load.
        /// </summary>
        private bool read_only = false;
        /// <summary>
        /// Cleared around modal dialogs and printing so that the timer-driven reload in
        /// refreshTimer_Tick and MaszEndSerEvent does not replace the DataSets while another window
        /// works on the same data.
        /// </summary>
        private bool can_refresh = true;
		/// <summary>
		/// Filled with the three grids in SetDb, in the same order as dsets.
		/// </summary>
		public List<DataGridView> grids = new List<DataGridView>(); 

		/// <summary>
		/// The grid that last received focus, with its DataSet and table. The query-mode methods,
		/// Commit and callbackGridEnter act on whichever grid these point to.
		/// </summary>
		private DataGridView current_grid = null;
		private DataSet current_DS = null;
		private DataTable current_DT = null;
		#endregion

		#region skierowania
		private DataSet skDS = new DataSet();
		private DataTable skDT = new DataTable();
		#endregion

		#region pozycje
		private DataSet psDS = new DataSet();
		private DataTable psDT = new DataTable();
		#endregion

		#region wyniki
		private DataSet wynDS = new DataSet();
		private DataTable wynDT = new DataTable();
		#endregion

		#region zbiorcze dane
		/// <summary>
		/// Indexes 0, 1 and 2 hold the sk, ps and wyn sets. Each load method replaces its own set
		/// with a new object, so it must also reassign its slot, or AnyHasChanges and Commit would
		/// check a set that is no longer shown.
		/// </summary>
		public DataSet[] dsets = new DataSet[3];
		BindingSource skBindingSource = new BindingSource();
		BindingSource psBindingSource = new BindingSource();
		BindingSource wynBindingSource = new BindingSource();
		#endregion

		#region bieząche dane z podglądu
		/// <summary>
		/// Ids of the sk and ps rows currently selected; empty means nothing selected, which
		/// disables the detail grids.
		/// </summary>
		private string cur_sk_id = "";
		private string cur_ps_id = "";
		private string cur_ps_bad_id = "";
		private string cur_ps_pro_id = "";
		/// <summary>
		/// Caches of what wynLoadData last loaded. If loaded_sk_id equals cur_sk_id (or
		/// loaded_ps_id equals cur_ps_id in filtered mode), the reload is skipped, so callers clear
		/// them to force a new query.
		/// </summary>
		private string loaded_sk_id = "";
		private string loaded_ps_id = "";
		private string loaded_ser_id = "";
		/// <summary>
		/// Patient sex and age of the selected sk row. They are passed to NORMA in the wyn queries
		/// to pick the norm range, so they must be set before wynLoadData runs.
		/// </summary>
		private string cur_plec = "N";
		private double cur_wiek = 0;
		#endregion

		#region ograniczenia
		/// <summary>
		/// Extra conditions for the sk, ps and wyn queries, chosen in warButton_Click. They stay
		/// active for all later loads until another choice is made.
		/// </summary>
		private string sk_war = "";
		private string ps_war = "";
		private string wyn_war = "";
		#endregion

        #region stare wartosci
        /// <summary>
        /// Date box text captured on Enter, restored by the Validating handlers when the new text
        /// is rejected.
        /// </summary>
        private string last_od = "";
        private string last_do = "";
        #endregion

		/// <summary>
		/// Single instance handed out by GetSkListaFormInstance; FormClosed resets it so the next
		/// call builds a fresh form.
		/// </summary>
		private static SkListaForm m_SkListaForm = null;

		/// <summary>
		/// Creates the form lazily. Callers still need SetDb before the form shows data.
		/// </summary>
		public static SkListaForm GetSkListaFormInstance()
		{
			if (m_SkListaForm == null) m_SkListaForm = new SkListaForm();
			return m_SkListaForm;
		}

		public SkListaForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Detaches this form from Db, from Application.Idle and from the message filter, so a
		/// closed form no longer receives callbacks and a later instance can attach its own.
		/// </summary>
		private void SkListaForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_SkListaForm = null;
			db.MaszEndSerEvent -= new MaszEndSerEventHandler(db_MaszEndSerEvent);
			Application.Idle -= new EventHandler(this.OnIdle);
			Application.RemoveMessageFilter(this);
		}

        /// <summary>
        /// Set by PreFilterMessage on keyboard or mouse input and consumed by OnIdle. It starts
        /// true so the first idle event arms idleTimer.
        /// </summary>
        bool input = true;

        // Mono raises Idle after every message, timers' too, and again once idleTimer is restarted,
        // so only key and mouse input, noted here, lets OnIdle restart it.
        public bool PreFilterMessage(ref Message m)
        {
            // The two ranges are the keyboard and mouse message ranges. Returning false lets every
            // message continue to its control, so the filter only observes.
            if (m.Msg >= 0x100 && m.Msg <= 0x109 || m.Msg >= 0x200 && m.Msg <= 0x20E) input = true;
            return false;
        }

        /// <summary>
        /// Each burst of user input restarts idleTimer, so its 30-second countdown measures time
        /// since the last input rather than since it was enabled.
        /// </summary>
        public void OnIdle(object sender, EventArgs e)
        {
            if (!input) return; // Mono: see PreFilterMessage
            input = false;
            idleTimer.Stop();
            idleTimer.Start();
        }

        /// <summary>
        /// Fires every 30 seconds while there is no input and arms the one-second refreshTimer. The
        /// reload therefore repeats roughly every 31 seconds while the user stays idle.
        /// </summary>
        public void idleTimer_Tick(object sender, EventArgs e)
        {
            if (!refreshTimer.Enabled) refreshTimer.Enabled = true;
        }

        /// <summary>
        /// Disabled at once so it acts as a one-shot. The reload runs only with no pending changes
        /// and no dialog open. The ids are cleared first so wynLoadData does not skip on its cache,
        /// and skLoadData runs before psLoadData and wynLoadData because the sk row entered during
        /// it sets cur_sk_id again. Any failure is swallowed so a timer tick never raises an error
        /// to the user.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            refreshTimer.Enabled = false;
            if (!AnyHasChanges() && can_refresh)
            {
                try
                {
                    cur_sk_id = "";
                    cur_plec = "";
                    cur_wiek = 0;
                    loaded_sk_id = "";
                    psDS.Clear();
                    wynDS.Clear();
                    skLoadData();
                    skGridView.Focus();
                    psLoadData();
                    wynLoadData();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Runs on the UI thread and shows the last result reported by Db in the status bar.
        /// clrTimer is started or restarted so the text clears 60 seconds after the latest event.
        /// </summary>
        private void MaszEndSerEvent()
        {
            string txt = "Ostatni przesłany wynik: " + db.MaszCallBack;
            if (!clrTimer.Enabled) clrTimer.Enabled = true;
            else
            {
                clrTimer.Stop();
                clrTimer.Start();
            }
            // The text after "data: " (six characters) is parsed as a date. Inside the
            // DataOd–DataDo range the label is cleared. Outside the range a warning replaces it,
            // and if parsing fails the full callback text stays.
            if (txt.Contains("data: "))
            {
                int pos = txt.IndexOf("data: ");
                string orgDateTime = txt.Substring(pos + 6);
                orgDateTime = Commo.ReFormatDateTime(orgDateTime);
                if (orgDateTime.Length > 0)
                {
                    try
                    {
                        DateTime dt = Convert.ToDateTime(orgDateTime);
                        DateTime dtFrom = Convert.ToDateTime(DataOd.Text);
                        DateTime dtTo = Convert.ToDateTime(DataDo.Text);
                        if (dt < dtFrom || dt > dtTo)
                        {
                            txt = "przesłany wynik poza prezentowanym zakresem!";
                        }
                        else
                        {
                            txt = "";
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            SkListaStatusLabel1.Text = txt;
            // A new result triggers the one-second reload only when nothing is pending, so unsaved
            // edits are never overwritten.
            if (!AnyHasChanges() && can_refresh)
            {
                refreshTimer.Enabled = true;
            }
        }
        /// <summary>
        /// Marshals the Db event onto the form's thread with Invoke. Exceptions, for example when
        /// the form's handle is already gone, are ignored.
        /// </summary>
        void db_MaszEndSerEvent(object sender, EventArgs e)
        {
            try
            {
                Invoke(new del_db_MaszEndSerEvent(MaszEndSerEvent));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Must be called once after construction. Removing the handler before adding it keeps a
        /// single subscription even if SetDb is called again, and the same pattern is used for Idle
        /// and the message filter.
        /// </summary>
        public void SetDb(Db _db, bool _read_only)
        {
            db = _db;
            db.MaszEndSerEvent -= new MaszEndSerEventHandler(db_MaszEndSerEvent);
            db.MaszEndSerEvent += new MaszEndSerEventHandler(db_MaszEndSerEvent);
            read_only = _read_only;
            wynGridView.RowTemplate.Height = Commo.RowHeight;
            skGridView.RowTemplate.Height = Commo.RowHeight;
            psGridView.RowTemplate.Height = Commo.RowHeight;

            // Archive mode always forces read-only and marks the window title.
            if (db.Arch_mode)
            {
                read_only = true;
                this.Text += Commo.Arch();
            }
            this.WindowState = FormWindowState.Maximized;
            Show();
            DataOd.Text = Commo.Today();
            DataDo.Text = Commo.MaxToday();
            NewCheckBox.Text = db.GetDomPar("SSK", "N");
            FinishedCheckBox.Text = db.GetDomPar("SSK", "T");
            CanceledCheckBox.Text = db.GetDomPar("SSK", "A");
            partCheckBox.Text = db.GetDomPar("SSK", "P");
            // dsets must be filled before skLoadData: both AnyHasChanges and Commit call
            // HasChanges on every element, and the array starts out holding nulls.
            dsets[0] = skDS;
            dsets[1] = psDS;
            dsets[2] = wynDS;
            grids.Add(skGridView);
            grids.Add(psGridView);
            grids.Add(wynGridView);
            skLoadData();
            current_DS = skDS;
            current_DT = skDT;
            if (read_only)
            {
                saveButton.Enabled = false;
                commitButton.Enabled = false;
                zatwierdzButton.Enabled = false;
            }
            skGridView.Focus();
            // Called directly so current_grid, current_DS and navigator binding point at the sk
            // grid even if Enter did not fire.
            skGridView_Enter(null, null);
            Application.Idle -= new EventHandler(this.OnIdle);
            Application.Idle += new EventHandler(this.OnIdle);
            Application.RemoveMessageFilter(this);
            Application.AddMessageFilter(this);
        }
        
		#region metody
		/// <summary>
		/// Metoda wczytuieje dane skierowań
		/// </summary>
		public void skLoadData()
		{
			// Any pending edit in any of the three sets is offered for commit without a cancel
			// option, because the reload below discards them.
			if (Commo.AnyHasChanges(dsets))
			{
				if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
			}
			wynDS.Clear();
			psDS.Clear();
			queryMode = false;
			// The current sort column and direction are saved here and reapplied at the end, since
			// the grid gets a new, unsorted table.
			string csort = "";
			ListSortDirection so = ListSortDirection.Ascending;
			if (skGridView.SortedColumn != null)
			{
				csort = skGridView.SortedColumn.Name;
				if (skGridView.SortOrder == SortOrder.Descending) so = ListSortDirection.Descending;
			}
			// The status list starts with a placeholder so the IN clause stays valid when no
			// status box is checked. Each checked box adds its letter, for example New and
			// Finished give ('*','N','T').
			string cmd = "select sk_id,sk_k_id,sk_p_id,sk_data,sk_nr,sk_status,"
				        +"cfg_p1 dsp_status,p_nazwisko,p_imie,p_pid,p_ur,k_symbol,"
                        +"sk_uwagi,p_plec from v_skierowania "
					    +"  where sk_data between @data_od and @data_do "
						+" and sk_status in ('*'"
                        ;
			db.ClrParams();
            db.AddParam("@data_od", DataOd.Text);
            db.AddParam("@data_do", DataDo.Text);
			if (NewCheckBox.Checked) cmd += ",'N'";
			if (FinishedCheckBox.Checked) cmd += ",'T'";
			if (CanceledCheckBox.Checked) cmd += ",'A'";
			if (partCheckBox.Checked) cmd += ",'P'";
			cmd += ")";
			if (filter.Length>1) cmd+=" and "+filter;
			if (sk_war.Length>1) cmd+=" and "+sk_war;
			cmd += " order by sk_data desc";
			// LoadData returns a new DataSet, so dsets[0] and skDT are refreshed from it.
			skDS = db.LoadData(cmd);
			dsets[0] = skDS;
			skDT = skDS.Tables[0];
			skDT.TableName = "skierowania";
			skGridView.Columns["sk_data"].DefaultCellStyle = Commo.RoStyle;
			skGridView.Columns["sk_nr"].DefaultCellStyle = Commo.RoStyle;
			skGridView.Columns["dsp_status"].DefaultCellStyle = Commo.RoStyle;
			skGridView.Columns["p_nazwisko"].DefaultCellStyle = Commo.RoStyle;
			skGridView.Columns["p_imie"].DefaultCellStyle = Commo.RoStyle;
			skGridView.Columns["p_ur"].DefaultCellStyle = Commo.RoStyle;
			skGridView.Columns["p_pid"].DefaultCellStyle = Commo.RoStyle;
			skGridView.Columns["k_symbol"].DefaultCellStyle = Commo.RoStyle;
			// Bad or empty query results only warn when a filter was in effect; the filter is then
			// consumed.
			if (skDT.Rows.Count == 0 && filter.Length > 0) MessageBox.Show(m_caption + ": Zapytanie nie znalazło elementów", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            filter = "";
            skBindingSource.DataSource = skDT;
            dbNavigator.BindingSource = skBindingSource;
            skGridView.DataSource = skBindingSource;
            if (read_only)
			{
				skGridView.ReadOnly = true;
				commitButton.Visible = false;
			}
			// Sorting after binding reapplies the user's order on the new table.
			if (csort != null) if (csort.Length >0) skGridView.Sort(skGridView.Columns[csort], so);
		}

		/// <summary>
		/// Metoda wczytuieje dane pozycji zlecenia
		/// </summary>
		public void psLoadData()
		{
			// Only ps changes are checked here, unlike skLoadData which checks all sets.
			if (psDS.HasChanges())
			{
				if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
			}
			queryMode = false;
			// With no sk selected the ps set is emptied and the grid disabled, so no stale
			// positions stay visible or editable.
			if (cur_sk_id.Length==0)
			{
				psDS.Clear();
				psGridView.Enabled = false;
			}
			else
			{
				if (!psGridView.Enabled) psGridView.Enabled = true;
				// Only positions with ps_single='T' belong to the selected sk; the optional ps_war
				// condition is appended.
				string cmd = "select ps_id,ps_bad_id,ps_pro_id,ps_sk_id,dsp_symbol "
					+",ps_wyniki from v_pozycje where ps_single='T' and ps_sk_id = @cur_sk_id ";
				db.ClrParams();
				db.AddParam("@cur_sk_id", cur_sk_id);
				if (ps_war.Length>1) cmd+=" and "+ps_war;
				psDS = db.LoadData(cmd);
				dsets[1] = psDS;
				psDT = psDS.Tables[0];
				psDT.TableName = "v_pozycje";
				if (psDT.Rows.Count == 0 && filter.Length > 0) MessageBox.Show(m_caption + ": Zapytanie nie znalazło elementów", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				filter = "";
				psBindingSource.DataSource = psDT;
				psGridView.DataSource = psBindingSource;
				if (read_only)
				{
					psGridView.ReadOnly = true;
					commitButton.Visible = false;
					psGridView.AllowUserToAddRows = false;
					psGridView.AllowUserToDeleteRows = false;
				}
				psGridView.Columns["dsp_symbol"].DefaultCellStyle = Commo.RoStyle;
				psGridView.Columns["ps_wyniki"].DefaultCellStyle = Commo.RoStyle;
			}
		}

		/// <summary>
		/// Metoda wczytuieje dane wyników pozycji zlecenia
		/// </summary>
		public void wynLoadData()
		{
			// loaded_ser_id is cleared on every call, so the series created by newSer is no longer
			// tracked once results reload.
			if (wynDS.HasChanges())
			{
				if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
			}
			loaded_ser_id = "";
			queryMode = false;
			if (cur_sk_id.Length == 0)
			{
				wynDS.Clear();
				wynGridView.Enabled = false;
			}
			else
			{
				if (!wynGridView.Enabled) wynGridView.Enabled = true;
				// Cache check. With the filter box off the key is the sk id, and with it on it is
				// the ps id. For example, with the box off, cur_sk_id and loaded_sk_id both "42":
				// the method returns and the grid keeps its rows, including unsaved ones.
				if (filtrCheckBox.Checked)
				{
					if (loaded_ps_id == cur_ps_id) return;
				}
				else
				{
					if (loaded_sk_id == cur_sk_id) return;
				}
				// The norm range is joined through NORMA using the patient sex and age, so
				// skRowEnter must set cur_plec and cur_wiek before this runs.
				string cmd = "select wyn_id,ser_data,pro_symbol,bad_symbol,wyn_liczba,wyn_unit,"
					+"wyn_tekst,wyn_status,nor_low,nor_high,bad_lp,wyn_am,wyn_bad_id,wyn_ser_id,bad_mat_id "
					+"from v_wyniki "
                    + " left outer join normy on nor_id=NORMA(uni_id,@cur_plec,@cur_wiek) "
					+" where prb_sk_id= @cur_sk_id ";
				db.ClrParams();
				db.AddParam("@cur_plec", cur_plec);
				db.AddParam("@cur_wiek", cur_wiek.ToString());
				db.AddParam("@cur_sk_id", cur_sk_id);
				// In filtered mode a ps_pro_id takes precedence over ps_bad_id. With neither, the
				// condition "wyn_id is null" is used instead of leaving the query unfiltered.
				if (filtrCheckBox.Checked)
				{
					if (cur_ps_pro_id.Length>0) 
					{
						cmd += " and ser_pro_id= @cur_ps_pro_id ";
						db.AddParam("@cur_ps_pro_id", cur_ps_pro_id);
					}
					else if (cur_ps_bad_id.Length>0)
					{
						cmd += " and wyn_bad_id= @cur_ps_bad_id ";
						db.AddParam("@cur_ps_bad_id", cur_ps_bad_id);
					}
					else cmd+=" and wyn_id is null ";
				}
				// Recorded before the query runs, so the next call for the same sk is skipped even
				// if the load fails.
				loaded_sk_id = cur_sk_id;
				if (filter.Length > 1) cmd += " and " + filter;
				if (wyn_war.Length > 1) cmd += " and " + wyn_war;
				cmd += " order by ser_data,ser_id,bad_lp,bad_symbol,wyn_data";
				wynDS = db.LoadData(cmd);
				dsets[2] = wynDS;
				wynDT = wynDS.Tables[0];
				wynDT.TableName = "wyniki";
				if (wynDT.Rows.Count == 0 && filter.Length > 0) MessageBox.Show(m_caption + ": Zapytanie nie znalazło elementów", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                filter = "";
                wynBindingSource.DataSource = wynDT;
                wynGridView.DataSource = wynBindingSource;
                if (read_only)
				{
					wynGridView.ReadOnly = true;
					commitButton.Visible = false;
					wynGridView.AllowUserToAddRows = false;
					wynGridView.AllowUserToDeleteRows = false;
				}
				wynGridView.Columns["bad_symbol"].DefaultCellStyle = Commo.RoStyle;
				wynGridView.Columns["pro_symbol"].DefaultCellStyle = Commo.RoStyle;
				wynGridView.Columns["wyn_liczba"].DefaultCellStyle = Commo.DefStyle;
				wynGridView.Columns["wyn_unit"].DefaultCellStyle = Commo.DefStyle;
				wynGridView.Columns["wyn_tekst"].DefaultCellStyle = Commo.DefStyle;
				wynGridView.Columns["nor_low"].DefaultCellStyle = Commo.RoStyle;
				wynGridView.Columns["nor_high"].DefaultCellStyle = Commo.RoStyle;
				wynGridView.Columns["ser_data"].DefaultCellStyle = Commo.RoStyle;
			}
		}

		/// <summary>
		/// Metoda umożliwia odświeżenie danych z poziomu metod spoza klasy
		/// </summary>
		/// <param name="Name">Nazwa DataGridView do odświeżenia</param>
		public void callbackLoadData(string Name)
		{
			// Maps a grid name to its load method; any other name does nothing.
			switch (Name)
			{
				case "skGridView":
					skLoadData();
					break;
				case "wynGridView":
					wynLoadData();
					break;
				case "psGridView":
					psLoadData();
					break;
			}
		}

		/// <summary>
		/// Metoda wykonywana przy wejściu na DataGridView w trybie edycji
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void callbackGridEnter(object sender, EventArgs e)
		{
			// current_grid is set by SetDb through skGridView_Enter, so it is not null once the
			// form is shown.
			switch (current_grid.Name)
			{
				case "skGridView":
					skGridView_Enter(sender, e);
					break;
				case "psGridView":
					psGridView_Enter(sender, e);
					break;
				case "wynGridView":
					wynGridView_Enter(sender, e);
					break;
			}
		}

		/// <summary>
		/// Sprawdza czy dostępne zbiory mają niepotwierdzone zmiany
		/// </summary>
		/// <returns></returns>
		public bool AnyHasChanges()
		{
			// Returns true as soon as one of the three sets has added, changed or deleted rows.
			foreach (DataSet ds in dsets)
			{
				if (ds.HasChanges()) return true;
			}
			return false;
		}

		/// <summary>
		/// Metoda utrwala dane w bazie
		/// </summary>
		/// <returns></returns>
		private bool Commit(bool data_refresh)
		{
			// Validate ends the current cell edit first so it reaches the DataTable before
			// HasChanges is checked.
			Validate();
            bool ok = true;
			bool ch_kp = false;
			foreach (DataSet ds in dsets)
			{
				// Sets are handled in dsets order: sk rows are committed with the "sk_" prefix and
				// wyn rows with "wyn_". After each set, a true ok accepts its changes and a false
				// one rejects them, so a failure also discards the user's edits in that set.
				if (ds.HasChanges())
				{
					if (ds == wynDS)
					{
						try
						{
							ok = db.DoCommit(ds, "wyn_");
						}
						catch (Exception ex) { ok = false; Commo.Err(ex.Message); }
						if (ok) ch_kp = true;
					}
					else if (ds == skDS)
					{
						try
						{
							ok = db.DoCommit(ds, "sk_");
						}
						catch (Exception ex) { ok = false; Commo.Err(ex.Message); }
					}
					if (ok) ds.AcceptChanges(); else ds.RejectChanges();
				}
			}
			// After wyn rows are saved, Commo.EndSk and Commo.PartSk are run for the owning sk id,
			// which may change its status.
			if (ch_kp)
			{
				// New results (newSer) leave loaded_sk_id empty: they belong to the current order.
				string sk_id = loaded_sk_id.Length > 0 ? loaded_sk_id : cur_sk_id;
				Commo.EndSk(ref db, sk_id);
				Commo.PartSk(ref db, sk_id);
			}
			// With refresh, the current grid reloads. From the sk grid, ps and wyn reload too. The
			// final wynLoadData usually returns early on its cache.
			if (data_refresh)
			{
				callbackLoadData(current_grid.Name);
				if (current_grid == skGridView)
				{
					skGridView.Focus();
					wynLoadData();
					psLoadData();
				}
				wynLoadData();
			}
			return ok;
		}
		/// <summary>
		/// Metoda sprawdza czy można kontynuować i dopyta się o zapis
		/// </summary>
		/// <returns></returns>
		private bool CanContinue()
		{
			return CanContinue(true);
		}
		/// <summary>
		/// Returns false only when the user picks Cancel. Yes commits, while No continues and
		/// leaves the changes pending in the sets. Read-only forms never ask.
		/// </summary>
		private bool CanContinue(bool data_refresh)
		{
			Validate();

            if (AnyHasChanges() && !read_only)
			{
				DialogResult dlg = Commo.AskCommit(m_caption);
				if (dlg == DialogResult.Cancel) return false;
				if (dlg == DialogResult.Yes)
				{
					Commit(data_refresh);
				}
			}
			return true;
		}
		/// <summary>
		/// Metoda kończy tryb zapytań
		/// </summary>
		private void EndQuery()
		{
			current_DS.Clear();
			queryMode = false;
			current_grid.AllowUserToAddRows = false;
            if (read_only)
            {
                current_grid.ReadOnly = true;
                current_grid.AllowUserToAddRows = false;
                current_grid.AllowUserToDeleteRows = false;
            }
            else
            {
                commitButton.Visible = true;
            }
			foreach (DataGridViewColumn c in current_grid.Columns)
			{
                if (c.Name == "sk_nr" || 
                    c.Name == "sk_uwagi" ||
                    c.Name == "wyn_status")
                    c.ReadOnly = false;
                else
                    c.ReadOnly = true;
			}
			statusLabel.Text = "";
			entQueryButton.Enabled = true;
		}
		/// <summary>
		/// Metoda wdraża tryb zapytań
		/// </summary>
		private void EnterQuery()
		{
			if (!CanContinue(false)) return;
			if (current_grid == skGridView)
			{
				loaded_sk_id = "";
				psDS.Clear();
				wynDS.Clear();
			}
			filter = "";
			queryMode = true;
			current_grid.ReadOnly = false;
			current_DS.Clear();
			current_grid.Focus();
			statusLabel.Text = "Tryb zapytań";
			current_grid.AllowUserToAddRows = true;
			entQueryButton.Enabled = false;
			if (!read_only)
			{
				commitButton.Visible = false; // zapytanie nie może być zapamiętane
			}
			foreach (DataGridViewColumn c in current_grid.Columns)
			{
				c.ReadOnly = false;
			}
		}
		/// <summary>
		/// Metoda wykonuje zapytanie
		/// </summary>
		private void ExecuteQuery()
		{
			// Outside query mode this reloads the current grid after offering to commit pending
			// edits.
			if (!queryMode)
				if (!CanContinue()) return;
			if (current_grid == skGridView)
			{
				loaded_sk_id = "";
				cur_sk_id = "";
			}
			DataTable Table = current_DS.Tables[0];
			filter = "";
			string callb = current_grid.Name;
			if (queryMode)
			{
				Validate();
				// Column 0 (the id) is skipped. Each non-empty cell of the first row becomes a
				// like clause with single quotes doubled, joined with "and". For example, sk_nr
				// "12" and p_nazwisko "A%" give " sk_nr like '12'  and  p_nazwisko like 'A%' ".
				for (int i = 1; i < Table.Columns.Count; i++)
				{
					string c = Table.Columns[i].ColumnName;
					if (current_grid.Rows[0].Cells[c].Value != null)
						{
						string val = current_grid.Rows[0].Cells[c].Value.ToString();
                        if (val.Length > 0)
                        {
                            val = " " + c + " like '" + val.Replace("'", "''") + "' ";
                            if (filter.Length == 0) filter = val;
                            else filter += " and " + val;
                        }
					}
				}
			}
			// EndQuery runs before the load because it clears current_DS. The load then consumes
			// filter, and callbackGridEnter rebinds the navigator to the reloaded set.
			EndQuery();
			callbackLoadData(callb);
			callbackGridEnter(null, null);
		}
		/// <summary>
		/// Metoda wywołująca listę aparatów (nieużywana)
		/// </summary>
		private void ListaAparatow()
		{
			if (!CanContinue()) return;
			ListForm f = new ListForm();
			f.ShowList(db, "Wybór aparatu", "select masz_id id,masz_nazwa dsp from maszyny where masz_status='T' ", false, 0, 0, 300, 300);
			f.ShowDialog();
			if (db.dRow != null)
			{
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Metoda wymagana do podtrzymania wsparcia projektanta - nie należy modyfikowac zawartości tej metody z edytorem kodu.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkListaForm));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.SkListaStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.skGridView = new System.Windows.Forms.DataGridView();
			this.sk_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sk_p_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sk_k_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sk_data = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sk_nr = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sk_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dsp_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.p_nazwisko = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.p_imie = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.p_pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.p_ur = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.k_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sk_uwagi = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.p_plec = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.filtrCheckBox = new System.Windows.Forms.CheckBox();
			this.psGridView = new System.Windows.Forms.DataGridView();
			this.ps_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ps_sk_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ps_bad_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ps_pro_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dsp_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ps_wyniki = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.wynGridView = new System.Windows.Forms.DataGridView();
			this.wyn_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ser_data = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pro_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bad_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.wyn_liczba = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.wyn_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.wyn_tekst = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.wyn_status = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.nor_low = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.nor_high = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bad_lp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.wyn_am = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.wyn_bad_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.wyn_ser_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bad_mat_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lewyPanel = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
            this.emailButton = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.filtrKontrahentTextBox = new System.Windows.Forms.TextBox();
			this.filtrImieTextBox = new System.Windows.Forms.TextBox();
			this.filtrNazwiskoTextBox = new System.Windows.Forms.TextBox();
			this.filtrNrTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.warTextBox = new System.Windows.Forms.TextBox();
			this.warButton = new System.Windows.Forms.Button();
			this.printAllButton = new System.Windows.Forms.Button();
			this.zewButton = new System.Windows.Forms.Button();
			this.zatwierdzButton = new System.Windows.Forms.Button();
			this.partCheckBox = new System.Windows.Forms.CheckBox();
			this.skButton = new System.Windows.Forms.Button();
			this.printButton = new System.Windows.Forms.Button();
			this.CanceledCheckBox = new System.Windows.Forms.CheckBox();
			this.FinishedCheckBox = new System.Windows.Forms.CheckBox();
			this.NewCheckBox = new System.Windows.Forms.CheckBox();
			this.DataDoLabel = new System.Windows.Forms.Label();
			this.DataDo = new System.Windows.Forms.TextBox();
			this.DataOd = new System.Windows.Forms.TextBox();
			this.DataOdLabel = new System.Windows.Forms.Label();
			this.dbNavigator = new System.Windows.Forms.BindingNavigator(this.components);
			this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
			this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
			this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.exeQueryButton = new System.Windows.Forms.ToolStripButton();
			this.entQueryButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.commitButton = new System.Windows.Forms.ToolStripButton();
			this.exitButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.dolnyPanel = new System.Windows.Forms.Panel();
			this.mwButton = new System.Windows.Forms.Button();
			this.RetroButton = new System.Windows.Forms.Button();
			this.addSerButton = new System.Windows.Forms.Button();
			this.newSerButton = new System.Windows.Forms.Button();
			this.odznaczButton = new System.Windows.Forms.Button();
			this.zaznaczButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.idleTimer = new System.Windows.Forms.Timer(this.components);
			this.clrTimer = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.FIltrPeselLabel = new System.Windows.Forms.Label();
			this.FiltrPeselTextBox = new System.Windows.Forms.TextBox();
			this.statusStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.skGridView)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.psGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wynGridView)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).BeginInit();
			this.dbNavigator.SuspendLayout();
			this.dolnyPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.SkListaStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 534);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(954, 22);
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// statusLabel
			// 
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(0, 17);
			// 
			// SkListaStatusLabel1
			// 
			this.SkListaStatusLabel1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.SkListaStatusLabel1.Name = "SkListaStatusLabel1";
			this.SkListaStatusLabel1.Size = new System.Drawing.Size(0, 17);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(0, 110);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.splitContainer1.Panel1.Controls.Add(this.skGridView);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Panel2.Controls.Add(this.lewyPanel);
			this.splitContainer1.Size = new System.Drawing.Size(956, 392);
			this.splitContainer1.SplitterDistance = 135;
			this.splitContainer1.TabIndex = 1;
			// 
			// skGridView
			// 
			this.skGridView.AllowUserToAddRows = false;
			this.skGridView.AllowUserToDeleteRows = false;
			this.skGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.skGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sk_id,
            this.sk_p_id,
            this.sk_k_id,
            this.sk_data,
            this.sk_nr,
            this.sk_status,
            this.dsp_status,
            this.p_nazwisko,
            this.p_imie,
            this.p_pid,
            this.p_ur,
            this.k_symbol,
            this.sk_uwagi,
            this.p_plec});
			this.skGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.skGridView.Location = new System.Drawing.Point(0, 0);
			this.skGridView.Name = "skGridView";
			this.skGridView.Size = new System.Drawing.Size(956, 135);
			this.skGridView.TabIndex = 0;
			this.skGridView.Enter += new System.EventHandler(this.skGridView_Enter);
			this.skGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.skGridView_RowEnter);
			this.skGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.skGridView_DataError);
			// 
			// sk_id
			// 
			this.sk_id.DataPropertyName = "sk_id";
			this.sk_id.HeaderText = "sk_id";
			this.sk_id.Name = "sk_id";
			this.sk_id.Visible = false;
			// 
			// sk_p_id
			// 
			this.sk_p_id.DataPropertyName = "sk_p_id";
			this.sk_p_id.HeaderText = "sk_p_id";
			this.sk_p_id.Name = "sk_p_id";
			this.sk_p_id.Visible = false;
			// 
			// sk_k_id
			// 
			this.sk_k_id.DataPropertyName = "sk_k_id";
			this.sk_k_id.HeaderText = "sk_k_id";
			this.sk_k_id.Name = "sk_k_id";
			this.sk_k_id.Visible = false;
			// 
			// sk_data
			// 
			this.sk_data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.sk_data.DataPropertyName = "sk_data";
			this.sk_data.HeaderText = "F7 - Data";
			this.sk_data.Name = "sk_data";
			this.sk_data.ReadOnly = true;
			this.sk_data.Width = 70;
			// 
			// sk_nr
			// 
			this.sk_nr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.sk_nr.DataPropertyName = "sk_nr";
			this.sk_nr.HeaderText = "Nr";
			this.sk_nr.Name = "sk_nr";
			this.sk_nr.ReadOnly = true;
			this.sk_nr.Width = 43;
			// 
			// sk_status
			// 
			this.sk_status.DataPropertyName = "sk_status";
			this.sk_status.HeaderText = "sk_status";
			this.sk_status.Name = "sk_status";
			this.sk_status.ReadOnly = true;
			this.sk_status.Visible = false;
			// 
			// dsp_status
			// 
			this.dsp_status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.dsp_status.DataPropertyName = "dsp_status";
			this.dsp_status.HeaderText = "Status";
			this.dsp_status.Name = "dsp_status";
			this.dsp_status.ReadOnly = true;
			this.dsp_status.Width = 62;
			// 
			// p_nazwisko
			// 
			this.p_nazwisko.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.p_nazwisko.DataPropertyName = "p_nazwisko";
			this.p_nazwisko.HeaderText = "Nazwisko pacjenta";
			this.p_nazwisko.Name = "p_nazwisko";
			this.p_nazwisko.ReadOnly = true;
			// 
			// p_imie
			// 
			this.p_imie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.p_imie.DataPropertyName = "p_imie";
			this.p_imie.HeaderText = "Imię pacjenta";
			this.p_imie.Name = "p_imie";
			this.p_imie.ReadOnly = true;
			this.p_imie.Width = 88;
			// 
			// p_pid
			// 
			this.p_pid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.p_pid.DataPropertyName = "p_pid";
			this.p_pid.HeaderText = "PESEL(id)";
			this.p_pid.Name = "p_pid";
			this.p_pid.ReadOnly = true;
			this.p_pid.Width = 80;
			// 
			// p_ur
			// 
			this.p_ur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.p_ur.DataPropertyName = "p_ur";
			this.p_ur.HeaderText = "Data ur.";
			this.p_ur.Name = "p_ur";
			this.p_ur.ReadOnly = true;
			this.p_ur.Width = 65;
			// 
			// k_symbol
			// 
			this.k_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.k_symbol.DataPropertyName = "k_symbol";
			this.k_symbol.HeaderText = "Kontrahent";
			this.k_symbol.Name = "k_symbol";
			this.k_symbol.ReadOnly = true;
			this.k_symbol.Width = 84;
			// 
			// sk_uwagi
			// 
			this.sk_uwagi.DataPropertyName = "sk_uwagi";
			this.sk_uwagi.HeaderText = "Uwagi";
			this.sk_uwagi.Name = "sk_uwagi";
			// 
			// p_plec
			// 
			this.p_plec.DataPropertyName = "p_plec";
			this.p_plec.HeaderText = "p_plec";
			this.p_plec.Name = "p_plec";
			this.p_plec.Visible = false;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.filtrCheckBox);
			this.splitContainer2.Panel1.Controls.Add(this.psGridView);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.wynGridView);
			this.splitContainer2.Size = new System.Drawing.Size(956, 253);
			this.splitContainer2.SplitterDistance = 157;
			this.splitContainer2.TabIndex = 2;
			// 
			// filtrCheckBox
			// 
			this.filtrCheckBox.AutoSize = true;
			this.filtrCheckBox.Location = new System.Drawing.Point(4, 3);
			this.filtrCheckBox.Name = "filtrCheckBox";
			this.filtrCheckBox.Size = new System.Drawing.Size(111, 17);
			this.filtrCheckBox.TabIndex = 1;
			this.filtrCheckBox.Text = "Wyniki podrzędne";
			this.filtrCheckBox.UseVisualStyleBackColor = true;
			this.filtrCheckBox.CheckedChanged += new System.EventHandler(this.filtrCheckBox_CheckedChanged);
			// 
			// psGridView
			// 
			this.psGridView.AllowUserToAddRows = false;
			this.psGridView.AllowUserToDeleteRows = false;
			this.psGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.psGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.psGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ps_id,
            this.ps_sk_id,
            this.ps_bad_id,
            this.ps_pro_id,
            this.dsp_symbol,
            this.ps_wyniki});
			this.psGridView.Location = new System.Drawing.Point(0, 22);
			this.psGridView.Name = "psGridView";
			this.psGridView.ReadOnly = true;
			this.psGridView.Size = new System.Drawing.Size(157, 231);
			this.psGridView.TabIndex = 0;
			this.psGridView.Enter += new System.EventHandler(this.psGridView_Enter);
			this.psGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.psGridView_RowEnter);
			this.psGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.psGridView_DataError);
			// 
			// ps_id
			// 
			this.ps_id.DataPropertyName = "ps_id";
			this.ps_id.HeaderText = "ps_id";
			this.ps_id.Name = "ps_id";
			this.ps_id.ReadOnly = true;
			this.ps_id.Visible = false;
			// 
			// ps_sk_id
			// 
			this.ps_sk_id.DataPropertyName = "ps_sk_id";
			this.ps_sk_id.HeaderText = "ps_sk_id";
			this.ps_sk_id.Name = "ps_sk_id";
			this.ps_sk_id.ReadOnly = true;
			this.ps_sk_id.Visible = false;
			// 
			// ps_bad_id
			// 
			this.ps_bad_id.DataPropertyName = "ps_bad_id";
			this.ps_bad_id.HeaderText = "ps_bad_id";
			this.ps_bad_id.Name = "ps_bad_id";
			this.ps_bad_id.ReadOnly = true;
			this.ps_bad_id.Visible = false;
			// 
			// ps_pro_id
			// 
			this.ps_pro_id.DataPropertyName = "ps_pro_id";
			this.ps_pro_id.HeaderText = "ps_pro_id";
			this.ps_pro_id.Name = "ps_pro_id";
			this.ps_pro_id.ReadOnly = true;
			this.ps_pro_id.Visible = false;
			// 
			// dsp_symbol
			// 
			this.dsp_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dsp_symbol.DataPropertyName = "dsp_symbol";
			this.dsp_symbol.HeaderText = "Zlecone badanie";
			this.dsp_symbol.Name = "dsp_symbol";
			this.dsp_symbol.ReadOnly = true;
			// 
			// ps_wyniki
			// 
			this.ps_wyniki.DataPropertyName = "ps_wyniki";
			this.ps_wyniki.FalseValue = "N";
			this.ps_wyniki.HeaderText = "Wyniki";
			this.ps_wyniki.Name = "ps_wyniki";
			this.ps_wyniki.ReadOnly = true;
			this.ps_wyniki.TrueValue = "T";
			this.ps_wyniki.Width = 50;
			// 
			// wynGridView
			// 
			this.wynGridView.AllowUserToAddRows = false;
			this.wynGridView.AllowUserToDeleteRows = false;
			this.wynGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.wynGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.wyn_id,
            this.ser_data,
            this.pro_symbol,
            this.bad_symbol,
            this.wyn_liczba,
            this.wyn_unit,
            this.wyn_tekst,
            this.wyn_status,
            this.nor_low,
            this.nor_high,
            this.bad_lp,
            this.wyn_am,
            this.wyn_bad_id,
            this.wyn_ser_id,
            this.bad_mat_id});
			this.wynGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wynGridView.Location = new System.Drawing.Point(0, 0);
			this.wynGridView.Name = "wynGridView";
			this.wynGridView.Size = new System.Drawing.Size(795, 253);
			this.wynGridView.TabIndex = 0;
			this.toolTip1.SetToolTip(this.wynGridView, "Blok z wynikami");
			this.wynGridView.Enter += new System.EventHandler(this.wynGridView_Enter);
			this.wynGridView.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.wynGridView_CellContentDoubleClick);
			this.wynGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.wynGridView_CellValidating);
			this.wynGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.wynGridView_DataError);
			this.wynGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.wynGridView_CellEnter);
			// 
			// wyn_id
			// 
			this.wyn_id.DataPropertyName = "wyn_id";
			this.wyn_id.HeaderText = "wyn_id";
			this.wyn_id.Name = "wyn_id";
			this.wyn_id.Visible = false;
			// 
			// ser_data
			// 
			this.ser_data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.ser_data.DataPropertyName = "ser_data";
			this.ser_data.HeaderText = "Data wyniku";
			this.ser_data.Name = "ser_data";
			this.ser_data.ReadOnly = true;
			this.ser_data.Width = 84;
			// 
			// pro_symbol
			// 
			this.pro_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.pro_symbol.DataPropertyName = "pro_symbol";
			this.pro_symbol.HeaderText = "Badanie nadrzędne";
			this.pro_symbol.Name = "pro_symbol";
			this.pro_symbol.ReadOnly = true;
			this.pro_symbol.Width = 114;
			// 
			// bad_symbol
			// 
			this.bad_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			this.bad_symbol.DataPropertyName = "bad_symbol";
			this.bad_symbol.HeaderText = "Badanie";
			this.bad_symbol.Name = "bad_symbol";
			this.bad_symbol.ReadOnly = true;
			this.bad_symbol.Width = 71;
			// 
			// wyn_liczba
			// 
			this.wyn_liczba.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.wyn_liczba.DataPropertyName = "wyn_liczba";
			this.wyn_liczba.HeaderText = "Wynik liczbowy";
			this.wyn_liczba.Name = "wyn_liczba";
			this.wyn_liczba.Width = 97;
			// 
			// wyn_unit
			// 
			this.wyn_unit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.wyn_unit.DataPropertyName = "wyn_unit";
			this.wyn_unit.HeaderText = "Jednostka";
			this.wyn_unit.Name = "wyn_unit";
			this.wyn_unit.Width = 81;
			// 
			// wyn_tekst
			// 
			this.wyn_tekst.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.wyn_tekst.DataPropertyName = "wyn_tekst";
			this.wyn_tekst.HeaderText = "Wynik słowny";
			this.wyn_tekst.Name = "wyn_tekst";
			this.wyn_tekst.ToolTipText = "Za pomocą F2 można wywołać podpowiedzi do wyników";
			this.wyn_tekst.Width = 91;
			// 
			// wyn_status
			// 
			this.wyn_status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.wyn_status.DataPropertyName = "wyn_status";
			this.wyn_status.FalseValue = "N";
			this.wyn_status.HeaderText = "Zatwierdzony";
			this.wyn_status.Name = "wyn_status";
			this.wyn_status.TrueValue = "T";
			this.wyn_status.Width = 76;
			// 
			// nor_low
			// 
			this.nor_low.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.nor_low.DataPropertyName = "nor_low";
			this.nor_low.HeaderText = "Próg dolny normy";
			this.nor_low.Name = "nor_low";
			this.nor_low.ReadOnly = true;
			this.nor_low.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.nor_low.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.nor_low.Width = 85;
			// 
			// nor_high
			// 
			this.nor_high.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.nor_high.DataPropertyName = "nor_high";
			this.nor_high.HeaderText = "Próg górny normy";
			this.nor_high.Name = "nor_high";
			this.nor_high.ReadOnly = true;
			this.nor_high.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.nor_high.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.nor_high.Width = 86;
			// 
			// bad_lp
			// 
			this.bad_lp.DataPropertyName = "bad_lp";
			this.bad_lp.HeaderText = "bad_lp";
			this.bad_lp.Name = "bad_lp";
			this.bad_lp.Visible = false;
			// 
			// wyn_am
			// 
			this.wyn_am.DataPropertyName = "wyn_am";
			this.wyn_am.HeaderText = "wyn_am";
			this.wyn_am.Name = "wyn_am";
			this.wyn_am.ReadOnly = true;
			this.wyn_am.Visible = false;
			// 
			// wyn_bad_id
			// 
			this.wyn_bad_id.DataPropertyName = "wyn_bad_id";
			this.wyn_bad_id.HeaderText = "wyn_bad_id";
			this.wyn_bad_id.Name = "wyn_bad_id";
			this.wyn_bad_id.Visible = false;
			// 
			// wyn_ser_id
			// 
			this.wyn_ser_id.DataPropertyName = "wyn_ser_id";
			this.wyn_ser_id.HeaderText = "wyn_ser_id";
			this.wyn_ser_id.Name = "wyn_ser_id";
			this.wyn_ser_id.Visible = false;
			// 
			// bad_mat_id
			// 
			this.bad_mat_id.DataPropertyName = "bad_mat_id";
			this.bad_mat_id.HeaderText = "bad_mat_id";
			this.bad_mat_id.Name = "bad_mat_id";
			this.bad_mat_id.Visible = false;
			// 
			// lewyPanel
			// 
			this.lewyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lewyPanel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lewyPanel.Location = new System.Drawing.Point(941, 3);
			this.lewyPanel.Name = "lewyPanel";
			this.lewyPanel.Size = new System.Drawing.Size(13, 247);
			this.lewyPanel.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.emailButton);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.warTextBox);
			this.panel1.Controls.Add(this.warButton);
			this.panel1.Controls.Add(this.printAllButton);
			this.panel1.Controls.Add(this.zewButton);
			this.panel1.Controls.Add(this.zatwierdzButton);
			this.panel1.Controls.Add(this.partCheckBox);
			this.panel1.Controls.Add(this.skButton);
			this.panel1.Controls.Add(this.printButton);
			this.panel1.Controls.Add(this.CanceledCheckBox);
			this.panel1.Controls.Add(this.FinishedCheckBox);
			this.panel1.Controls.Add(this.NewCheckBox);
			this.panel1.Controls.Add(this.DataDoLabel);
			this.panel1.Controls.Add(this.DataDo);
			this.panel1.Controls.Add(this.DataOd);
			this.panel1.Controls.Add(this.DataOdLabel);
			this.panel1.Controls.Add(this.dbNavigator);
			this.panel1.Location = new System.Drawing.Point(3, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(950, 104);
			this.panel1.TabIndex = 2;
			// 
			// emailButton
			// 
			this.emailButton.Location = new System.Drawing.Point(439, 29);
			this.emailButton.Name = "emailButton";
			this.emailButton.Size = new System.Drawing.Size(49, 23);
			this.emailButton.TabIndex = 22;
			this.emailButton.Text = "Email";
			this.emailButton.UseVisualStyleBackColor = true;
			this.emailButton.Click += new System.EventHandler(this.emailButton_Click);
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.FiltrPeselTextBox);
			this.panel2.Controls.Add(this.FIltrPeselLabel);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.filtrKontrahentTextBox);
			this.panel2.Controls.Add(this.filtrImieTextBox);
			this.panel2.Controls.Add(this.filtrNazwiskoTextBox);
			this.panel2.Controls.Add(this.filtrNrTextBox);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Location = new System.Drawing.Point(3, 79);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(944, 25);
			this.panel2.TabIndex = 21;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(715, 4);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Kontrahent";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(388, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(26, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Imię";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(181, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Nazwisko";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(77, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(18, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Nr";
			// 
			// filtrKontrahentTextBox
			// 
			this.filtrKontrahentTextBox.Location = new System.Drawing.Point(779, 0);
			this.filtrKontrahentTextBox.Name = "filtrKontrahentTextBox";
			this.filtrKontrahentTextBox.Size = new System.Drawing.Size(86, 20);
			this.filtrKontrahentTextBox.TabIndex = 4;
			this.filtrKontrahentTextBox.TextChanged += new System.EventHandler(this.filtrKontrahentTextBox_TextChanged);
			// 
			// filtrImieTextBox
			// 
			this.filtrImieTextBox.Location = new System.Drawing.Point(420, 1);
			this.filtrImieTextBox.Name = "filtrImieTextBox";
			this.filtrImieTextBox.Size = new System.Drawing.Size(89, 20);
			this.filtrImieTextBox.TabIndex = 3;
			this.filtrImieTextBox.TextChanged += new System.EventHandler(this.filtrImieTextBox_TextChanged);
			// 
			// filtrNazwiskoTextBox
			// 
			this.filtrNazwiskoTextBox.Location = new System.Drawing.Point(240, 1);
			this.filtrNazwiskoTextBox.Name = "filtrNazwiskoTextBox";
			this.filtrNazwiskoTextBox.Size = new System.Drawing.Size(100, 20);
			this.filtrNazwiskoTextBox.TabIndex = 2;
			this.filtrNazwiskoTextBox.TextChanged += new System.EventHandler(this.filtrNazwiskoTextBox_TextChanged);
			// 
			// filtrNrTextBox
			// 
			this.filtrNrTextBox.Location = new System.Drawing.Point(101, 1);
			this.filtrNrTextBox.Name = "filtrNrTextBox";
			this.filtrNrTextBox.Size = new System.Drawing.Size(46, 20);
			this.filtrNrTextBox.TabIndex = 1;
			this.filtrNrTextBox.TextChanged += new System.EventHandler(this.filtrNrTextBox_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label1.Location = new System.Drawing.Point(3, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Filtry:";
			// 
			// warTextBox
			// 
			this.warTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.warTextBox.Location = new System.Drawing.Point(925, 31);
			this.warTextBox.Name = "warTextBox";
			this.warTextBox.ReadOnly = true;
			this.warTextBox.Size = new System.Drawing.Size(22, 20);
			this.warTextBox.TabIndex = 20;
			// 
			// warButton
			// 
			this.warButton.Location = new System.Drawing.Point(783, 28);
			this.warButton.Name = "warButton";
			this.warButton.Size = new System.Drawing.Size(137, 23);
			this.warButton.TabIndex = 19;
			this.warButton.Text = "Dodatkowy warunek";
			this.warButton.UseVisualStyleBackColor = true;
			this.warButton.Click += new System.EventHandler(this.warButton_Click);
			// 
			// printAllButton
			// 
			this.printAllButton.Location = new System.Drawing.Point(641, 28);
			this.printAllButton.Name = "printAllButton";
			this.printAllButton.Size = new System.Drawing.Size(137, 23);
			this.printAllButton.TabIndex = 18;
			this.printAllButton.Text = "Drukuj wyniki wszystkich zleceń";
			this.printAllButton.UseVisualStyleBackColor = true;
			this.printAllButton.Click += new System.EventHandler(this.button1_Click);
			// 
			// zewButton
			// 
			this.zewButton.Location = new System.Drawing.Point(641, 54);
			this.zewButton.Name = "zewButton";
			this.zewButton.Size = new System.Drawing.Size(137, 23);
			this.zewButton.TabIndex = 17;
			this.zewButton.Text = "F9 - Nowe zlecenie";
			this.zewButton.UseVisualStyleBackColor = true;
			this.zewButton.Click += new System.EventHandler(this.zewButton_Click);
			// 
			// zatwierdzButton
			// 
			this.zatwierdzButton.Location = new System.Drawing.Point(783, 54);
			this.zatwierdzButton.Name = "zatwierdzButton";
			this.zatwierdzButton.Size = new System.Drawing.Size(137, 23);
			this.zatwierdzButton.TabIndex = 4;
			this.zatwierdzButton.Text = "F1 - Zatwierdź zlecenie";
			this.zatwierdzButton.UseVisualStyleBackColor = true;
			this.zatwierdzButton.Click += new System.EventHandler(this.zatwierdzButton_Click);
			// 
			// partCheckBox
			// 
			this.partCheckBox.AutoSize = true;
			this.partCheckBox.Checked = true;
			this.partCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.partCheckBox.Location = new System.Drawing.Point(354, 56);
			this.partCheckBox.Name = "partCheckBox";
			this.partCheckBox.Size = new System.Drawing.Size(87, 17);
			this.partCheckBox.TabIndex = 16;
			this.partCheckBox.Text = "Przewarzane";
			this.partCheckBox.UseVisualStyleBackColor = true;
			// 
			// skButton
			// 
			this.skButton.Location = new System.Drawing.Point(494, 54);
			this.skButton.Name = "skButton";
			this.skButton.Size = new System.Drawing.Size(141, 23);
			this.skButton.TabIndex = 15;
			this.skButton.Text = "F5 - Szczegóły zlecenia";
			this.skButton.UseVisualStyleBackColor = true;
			this.skButton.Click += new System.EventHandler(this.skButton_Click_1);
			// 
			// printButton
			// 
			this.printButton.Location = new System.Drawing.Point(494, 28);
			this.printButton.Name = "printButton";
			this.printButton.Size = new System.Drawing.Size(141, 23);
			this.printButton.TabIndex = 14;
			this.printButton.Text = "F3 - Drukuj wyniki zlecenia";
			this.printButton.UseVisualStyleBackColor = true;
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			// 
			// CanceledCheckBox
			// 
			this.CanceledCheckBox.AutoSize = true;
			this.CanceledCheckBox.Location = new System.Drawing.Point(354, 31);
			this.CanceledCheckBox.Name = "CanceledCheckBox";
			this.CanceledCheckBox.Size = new System.Drawing.Size(79, 17);
			this.CanceledCheckBox.TabIndex = 12;
			this.CanceledCheckBox.Text = "Anulowane";
			this.CanceledCheckBox.UseVisualStyleBackColor = true;
			// 
			// FinishedCheckBox
			// 
			this.FinishedCheckBox.AutoSize = true;
			this.FinishedCheckBox.Checked = true;
			this.FinishedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.FinishedCheckBox.Location = new System.Drawing.Point(199, 56);
			this.FinishedCheckBox.Name = "FinishedCheckBox";
			this.FinishedCheckBox.Size = new System.Drawing.Size(89, 17);
			this.FinishedCheckBox.TabIndex = 11;
			this.FinishedCheckBox.Text = "Zrealizowane";
			this.FinishedCheckBox.UseVisualStyleBackColor = true;
			// 
			// NewCheckBox
			// 
			this.NewCheckBox.AutoSize = true;
			this.NewCheckBox.Checked = true;
			this.NewCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.NewCheckBox.Location = new System.Drawing.Point(199, 31);
			this.NewCheckBox.Name = "NewCheckBox";
			this.NewCheckBox.Size = new System.Drawing.Size(54, 17);
			this.NewCheckBox.TabIndex = 10;
			this.NewCheckBox.Text = "Nowe";
			this.NewCheckBox.UseVisualStyleBackColor = true;
			// 
			// DataDoLabel
			// 
			this.DataDoLabel.AutoSize = true;
			this.DataDoLabel.Location = new System.Drawing.Point(9, 57);
			this.DataDoLabel.Name = "DataDoLabel";
			this.DataDoLabel.Size = new System.Drawing.Size(45, 13);
			this.DataDoLabel.TabIndex = 9;
			this.DataDoLabel.Text = "Data do";
			// 
			// DataDo
			// 
			this.DataDo.Location = new System.Drawing.Point(60, 54);
			this.DataDo.Name = "DataDo";
			this.DataDo.Size = new System.Drawing.Size(129, 20);
			this.DataDo.TabIndex = 8;
			this.DataDo.Enter += new System.EventHandler(this.DataDo_Enter);
			this.DataDo.Validating += new System.ComponentModel.CancelEventHandler(this.DataDo_Validating);
			// 
			// DataOd
			// 
			this.DataOd.Location = new System.Drawing.Point(60, 28);
			this.DataOd.Name = "DataOd";
			this.DataOd.Size = new System.Drawing.Size(129, 20);
			this.DataOd.TabIndex = 7;
			this.DataOd.Enter += new System.EventHandler(this.DataOd_Enter);
			this.DataOd.Validating += new System.ComponentModel.CancelEventHandler(this.DataOd_Validating);
			// 
			// DataOdLabel
			// 
			this.DataOdLabel.AutoSize = true;
			this.DataOdLabel.Location = new System.Drawing.Point(9, 31);
			this.DataOdLabel.Name = "DataOdLabel";
			this.DataOdLabel.Size = new System.Drawing.Size(45, 13);
			this.DataOdLabel.TabIndex = 6;
			this.DataOdLabel.Text = "Data od";
			// 
			// dbNavigator
			// 
			this.dbNavigator.AddNewItem = null;
			this.dbNavigator.CountItem = this.bindingNavigatorCountItem;
			this.dbNavigator.CountItemFormat = "z {0}";
			this.dbNavigator.DeleteItem = null;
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
			this.dbNavigator.Size = new System.Drawing.Size(950, 25);
			this.dbNavigator.TabIndex = 5;
			this.dbNavigator.Text = "bindingNavigator1";
			// 
			// bindingNavigatorCountItem
			// 
			this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
			this.bindingNavigatorCountItem.Size = new System.Drawing.Size(29, 22);
			this.bindingNavigatorCountItem.Text = "z {0}";
			this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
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
			// dolnyPanel
			// 
			this.dolnyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dolnyPanel.BackColor = System.Drawing.SystemColors.Control;
			this.dolnyPanel.Controls.Add(this.mwButton);
			this.dolnyPanel.Controls.Add(this.RetroButton);
			this.dolnyPanel.Controls.Add(this.addSerButton);
			this.dolnyPanel.Controls.Add(this.newSerButton);
			this.dolnyPanel.Controls.Add(this.odznaczButton);
			this.dolnyPanel.Controls.Add(this.zaznaczButton);
			this.dolnyPanel.Controls.Add(this.closeButton);
			this.dolnyPanel.Controls.Add(this.saveButton);
			this.dolnyPanel.Location = new System.Drawing.Point(4, 505);
			this.dolnyPanel.Name = "dolnyPanel";
			this.dolnyPanel.Size = new System.Drawing.Size(949, 26);
			this.dolnyPanel.TabIndex = 3;
			// 
			// mwButton
			// 
			this.mwButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mwButton.Enabled = false;
			this.mwButton.Location = new System.Drawing.Point(601, 0);
			this.mwButton.Name = "mwButton";
			this.mwButton.Size = new System.Drawing.Size(98, 23);
			this.mwButton.TabIndex = 9;
			this.mwButton.Text = "F2 - podpowiedzi";
			this.mwButton.UseVisualStyleBackColor = true;
			this.mwButton.Click += new System.EventHandler(this.mwButton_Click);
			// 
			// RetroButton
			// 
			this.RetroButton.Location = new System.Drawing.Point(204, 0);
			this.RetroButton.Name = "RetroButton";
			this.RetroButton.Size = new System.Drawing.Size(128, 23);
			this.RetroButton.TabIndex = 8;
			this.RetroButton.Text = "Analiza retrospektywna";
			this.RetroButton.UseVisualStyleBackColor = true;
			this.RetroButton.Click += new System.EventHandler(this.RetroButton_Click);
			// 
			// addSerButton
			// 
			this.addSerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.addSerButton.Location = new System.Drawing.Point(337, 0);
			this.addSerButton.Name = "addSerButton";
			this.addSerButton.Size = new System.Drawing.Size(117, 23);
			this.addSerButton.TabIndex = 7;
			this.addSerButton.Text = "Insert - Nowe wyniki";
			this.addSerButton.UseVisualStyleBackColor = true;
			this.addSerButton.Click += new System.EventHandler(this.addSerButton_Click);
			// 
			// newSerButton
			// 
			this.newSerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.newSerButton.Location = new System.Drawing.Point(458, 0);
			this.newSerButton.Name = "newSerButton";
			this.newSerButton.Size = new System.Drawing.Size(137, 23);
			this.newSerButton.TabIndex = 6;
			this.newSerButton.Text = "F10 -Wyniki szczegółowo";
			this.newSerButton.UseVisualStyleBackColor = true;
			this.newSerButton.Click += new System.EventHandler(this.newSerButton_Click);
			// 
			// odznaczButton
			// 
			this.odznaczButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.odznaczButton.Location = new System.Drawing.Point(705, 0);
			this.odznaczButton.Name = "odznaczButton";
			this.odznaczButton.Size = new System.Drawing.Size(111, 23);
			this.odznaczButton.TabIndex = 5;
			this.odznaczButton.Text = "Odznacz wszystkie";
			this.odznaczButton.UseVisualStyleBackColor = true;
			this.odznaczButton.Click += new System.EventHandler(this.odznaczButton_Click);
			// 
			// zaznaczButton
			// 
			this.zaznaczButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.zaznaczButton.Location = new System.Drawing.Point(822, 0);
			this.zaznaczButton.Name = "zaznaczButton";
			this.zaznaczButton.Size = new System.Drawing.Size(130, 23);
			this.zaznaczButton.TabIndex = 4;
			this.zaznaczButton.Text = "F8 - Zaznacz wszystkie";
			this.zaznaczButton.UseVisualStyleBackColor = true;
			this.zaznaczButton.Click += new System.EventHandler(this.zaznaczButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.closeButton.Location = new System.Drawing.Point(115, 0);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(83, 23);
			this.closeButton.TabIndex = 3;
			this.closeButton.Text = "Esc - Wyjście";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Location = new System.Drawing.Point(3, 0);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(106, 23);
			this.saveButton.TabIndex = 2;
			this.saveButton.Text = "F4 - Zapisz zmiany";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// refreshTimer
			// 
			this.refreshTimer.Interval = 1000;
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			// 
			// idleTimer
			// 
			this.idleTimer.Enabled = true;
			this.idleTimer.Interval = 30000;
			this.idleTimer.Tick += new System.EventHandler(this.idleTimer_Tick);
			// 
			// clrTimer
			// 
			this.clrTimer.Interval = 60000;
			this.clrTimer.Tick += new System.EventHandler(this.clrTimer_Tick);
			// 
			// FIltrPeselLabel
			// 
			this.FIltrPeselLabel.AutoSize = true;
			this.FIltrPeselLabel.Location = new System.Drawing.Point(524, 7);
			this.FIltrPeselLabel.Name = "FIltrPeselLabel";
			this.FIltrPeselLabel.Size = new System.Drawing.Size(55, 13);
			this.FIltrPeselLabel.TabIndex = 9;
			this.FIltrPeselLabel.Text = "PESEL(id)";
			// 
			// FiltrPeselTextBox
			// 
			this.FiltrPeselTextBox.Location = new System.Drawing.Point(585, 1);
			this.FiltrPeselTextBox.Name = "FiltrPeselTextBox";
			this.FiltrPeselTextBox.Size = new System.Drawing.Size(100, 20);
			this.FiltrPeselTextBox.TabIndex = 10;
			this.FiltrPeselTextBox.TextChanged += new System.EventHandler(this.FiltrPeselTextBox_TextChanged);
			// 
			// SkListaForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(954, 556);
			this.Controls.Add(this.dolnyPanel);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "SkListaForm";
			this.Text = "Baza danych";
			this.Activated += new System.EventHandler(this.SkListaForm_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SkListaForm_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SkListaForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SkListaForm_KeyDown);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.skGridView)).EndInit();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.psGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wynGridView)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).EndInit();
			this.dbNavigator.ResumeLayout(false);
			this.dbNavigator.PerformLayout();
			this.dolnyPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		# region metody obsługi zdarzeń
		private void SkListaForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// In query mode the close is cancelled and query mode ends, so the first Esc leaves
			// the search and a second Esc closes. Otherwise pending changes are offered for
			// commit, and Cancel keeps the form open.
			if (queryMode)
			{
				MessageBox.Show("Anulowano zapytanie", m_caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
				EndQuery();
				e.Cancel = true;
			}
			else if (AnyHasChanges())
			{
				DialogResult dlg = Commo.AskCommit();
				if (dlg == DialogResult.Yes)
				{
					Commit(false);
				}
				if (dlg == DialogResult.Cancel) e.Cancel = true;
			}
		}

		/// <summary>
		/// KeyPreview is on, so these keys reach the form before the focused grid.
		/// </summary>
		private void SkListaForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Validate();
				e.Handled = true;
				Close();
			}
			else if (e.KeyCode == Keys.F4)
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
			else if (e.KeyCode == Keys.F3)
			{
				Print();
			}
			else if (e.KeyCode == Keys.F5)
			{
				Sk();
			}
			else if (e.KeyCode == Keys.F7)
			{
				if (skGridView.Rows.Count == 0) return;
				skGridView.Focus();
				skGridView.CurrentCell = skGridView.CurrentRow.Cells["sk_data"];
			}
			else if (e.KeyCode == Keys.F8)
			{
				Zaznacz();
			}
			else if (e.KeyCode == Keys.F1)
			{
				Zatwierdz();
			}
			else if (e.KeyCode == Keys.F2)
			{
				mwButton_Click(null, null);
			}
			else if (e.KeyCode == Keys.F9)
			{
				NewSk();
			}
			else if (e.KeyCode == Keys.F10)
			{
				// F10 calls NewSer (the WynMaszForm path) and Insert calls newSer (sample choice
				// and new result rows); they are different methods.
				NewSer();
			}
			else if (e.KeyCode == Keys.Insert)
			{
				newSer();
			}
			else if (e.KeyCode == Keys.PageDown)
			{
				// PageDown cycles focus sk → ps → wyn → sk, and each grid's Enter handler then
				// switches current_grid.
				if (current_grid == skGridView) psGridView.Focus();
				else if (current_grid == psGridView) wynGridView.Focus();
				else if (current_grid == wynGridView) skGridView.Focus();
			}
		}

		private void exitButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void commitButton_Click(object sender, System.EventArgs e)
		{
			Commit(true);
		}

		/// <summary>
		/// Metoda ustawiająca status wyniku w wierszu
		/// </summary>
		/// <param name="RowIndex">Indeks wiersza</param>
		/// <param name="status">T lub N</param>
		private void wynRowAsChanged(int RowIndex, string status)
		{
			if (wynGridView.Rows[RowIndex].Cells["wyn_id"].Value == null) return;
			if (wynGridView.Rows[RowIndex].Cells["wyn_id"].Value.ToString().Length == 0) return;
			string wyn_id = wynGridView.Rows[RowIndex].Cells["wyn_id"].Value.ToString();
			DataRow[] Wyniki = wynDT.Select("wyn_id=" + wyn_id);
			for (int i = 0; i < Wyniki.Length; i++)
			{
				Wyniki[i]["wyn_status"] = status;
			}
		}

		#region obsługa trybu zapytań
		private void entQueryButton_Click(object sender, System.EventArgs e)
		{
			EnterQuery();
		}

		private void exeQueryButton_Click(object sender, System.EventArgs e)
		{
			ExecuteQuery();
		}
		#endregion

		#region obsługa dat
		private void DataOd_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// An empty result from Commo.ReFormatDateTime counts as unreadable and cancels. A
			// readable date outside the fixed bounds, or later than DataDo, also cancels. Any
			// cancel puts back the text saved in DataOd_Enter.
			string dt = Commo.ReFormatDateTime(DataOd.Text);
			if (dt.Length > 0)
			{
				DateTime dt1 = Convert.ToDateTime(dt);
				if (dt1 < Convert.ToDateTime("1990-01-01") || dt1 > Convert.ToDateTime("2050-01-01"))
				{
					Commo.Err("Data poza narzuconym zakresem!");
					e.Cancel = true;
				}
				if (DataDo.Text.Length > 0)
				{
					DateTime dt2 = Convert.ToDateTime(DataDo.Text);
					if (dt2 < dt1)
					{
						Commo.Err("Data 'od' powinna być wcześniejsza od daty 'do'!");
						e.Cancel = true;
					}
				}
				DataOd.Text = dt;
			}
			else e.Cancel = true;
			if (e.Cancel) DataOd.Text = last_od;
		}

		private void DataDo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Mirrors DataOd_Validating: the date must be within the same bounds and not earlier
			// than DataOd.
			string dt = Commo.ReFormatDateTime(DataDo.Text);
			if (dt.Length > 0)
			{
				DateTime dt1 = Convert.ToDateTime(dt);
				if (dt1 < Convert.ToDateTime("1990-01-01") || dt1 > Convert.ToDateTime("2050-01-01"))
				{
					Commo.Err("Data poza narzuconym zakresem!");
					e.Cancel = true;
				}
				if (DataOd.Text.Length > 0)
				{
					DateTime dt2 = Convert.ToDateTime(DataOd.Text);
					if (dt2 > dt1)
					{
						Commo.Err("Data 'od' powinna być wcześniejsza od daty 'do'!");
						e.Cancel = true;
					}
				}
				DataDo.Text = dt;
			}
			else e.Cancel = true;
			if (e.Cancel) DataDo.Text = last_do;
		}
		#endregion

		/// <summary>
		/// Prints the selected sk; refresh is paused so the reload cannot swap the data while
		/// printing.
		/// </summary>
		private void Print()
		{
			if (!CanContinue(false)) return;
			can_refresh = false;
			if (cur_sk_id.Length > 0) db.PrintSk(cur_sk_id, true, "");
			can_refresh = true;
		}

		private void printButton_Click(object sender, System.EventArgs e)
		{
			Print();
		}

		/// <summary>
		/// Opens the sk editor modally and then reloads all three levels, since the dialog may have
		/// changed the sk and its positions. Clearing loaded_sk_id first forces wynLoadData to
		/// query.
		/// </summary>
		private void Sk()
		{
			if (!CanContinue(false)) return;
			if (cur_sk_id.Length > 0)
			{
				can_refresh = false;
				loaded_sk_id = "";
				SkForm f = new SkForm();
				f.SetDb(db, cur_sk_id, read_only);
				f.ShowDialog();
				f.Dispose();
				skLoadData();
				psLoadData();
				wynLoadData();
				can_refresh = true;
			}
		}
		private void skButton_Click_1(object sender, System.EventArgs e)
		{
			Sk();
		}

		/// <summary>
		/// Metoda ustawia podany status wszystkich wyników
		/// </summary>
		/// <param name="status">T lub N</param>
		private void SetWynStatus1(string status)
		{
			foreach (DataGridViewRow r in wynGridView.Rows)
			{
				try
				{
					if (r.Cells["wyn_status"].Value.ToString() != status)
					{
						r.Cells["wyn_status"].Value = status;
					}
				}
				catch (Exception) 
				{
					r.Cells["wyn_status"].Value = status;
				}
			}
		}
		/// <summary>
		/// Metoda szczegółowo ustawia podany status wszystkich wyników
		/// </summary>
		/// <param name="status">T lub N</param>
		private void SetWynStatus(string status)
		{
			Validate();
			if (wynGridView.Rows.Count == 0) return;
			wynGridView.CurrentCell = wynGridView.Rows[0].Cells["wyn_status"];
			SetWynStatus1(status);
			wynGridView.CurrentCell = wynGridView.Rows[wynGridView.Rows.Count - 1].Cells["wyn_status"];
			SetWynStatus1(status);
		}

		private void saveButton_Click(object sender, System.EventArgs e)
		{
			Commit(true);
		}

		private void zatwierdzButton_Click(object sender, System.EventArgs e)
		{
			Zatwierdz();
		}

        /// <summary>
        /// Marks the current sk row with status T and its display text from parametry. The change
        /// stays pending until a commit.
        /// </summary>
        private void Zatwierdz()
        {
            if (read_only) return;
            if (skGridView.CurrentRow == null) return;
            skGridView.CurrentRow.Cells["sk_status"].Value = "T";
            skGridView.CurrentRow.Cells["dsp_status"].Value = db.SelectString("select cfg_p1 from parametry where cfg_val='T' and cfg_dom_id=4");
        }

		/// <summary>
		/// Each Enter handler leaves the previous grid through Commo, points the navigator and
		/// current_* at this grid's data, then enters it through Commo.
		/// </summary>
		private void skGridView_Enter(object sender, System.EventArgs e)
		{
			Commo.LeaveGrid(current_grid);
			dbNavigator.BindingSource = skBindingSource;
			skGridView.DataSource = skBindingSource;
			current_grid = skGridView;
			current_DS = skDS;
			current_DT = skDT;
			Commo.EnterGrid(current_grid);
		}

		private void psGridView_Enter(object sender, System.EventArgs e)
		{
			Commo.LeaveGrid(current_grid);
			dbNavigator.BindingSource = psBindingSource;
			psGridView.DataSource = psBindingSource;
			current_grid = psGridView;
			current_DS = psDS;
			current_DT = psDT;
			Commo.EnterGrid(current_grid);
		}

		private void wynGridView_Enter(object sender, System.EventArgs e)
		{
			if (wynBindingSource.DataSource == null) return; // Mono enters this grid in Show(), before wynLoadData binds its columns
			Commo.LeaveGrid(current_grid);
			dbNavigator.BindingSource = wynBindingSource;
			wynGridView.DataSource = wynBindingSource;
			current_grid = wynGridView;
			current_DS = wynDS;
			current_DT = wynDT;
			Commo.EnterGrid(current_grid);
		}

		/// <summary>
		/// Sets every wyn row to T. Focus moves to the button before the change, and nothing
		/// happens when read-only or when there are no rows.
		/// </summary>
		private void Zaznacz()
		{
			if (read_only) return;
			if (wynGridView.Rows.Count == 0) return; // nie ma wyników -> nie ma co zaznaczać
			if (wynGridView.CurrentRow == null) return;
			zaznaczButton.Focus();
			SetWynStatus("T");
		}

        private void Odznacz()
        {
            if (read_only) return;
            if (wynGridView.Rows.Count == 0) return; // nie ma wyników -> nie ma co zaznaczać
            if (wynGridView.CurrentRow == null) return;
            odznaczButton.Focus();
            SetWynStatus("N");
        }

		private void odznaczButton_Click(object sender, System.EventArgs e)
		{
			Odznacz();
		}

		private void zaznaczButton_Click(object sender, System.EventArgs e)
		{
			Zaznacz();
		}

        /// <summary>
        /// Sex and age are reset before the query-mode check, so they are empty while in query
        /// mode. Age comes from Commo.Wiek on the sk date and birth date, and stays 0 if that
        /// fails.
        /// </summary>
        public virtual void skRowEnter(int RowIndex)
        {
            string old_sk_id = cur_sk_id;
            cur_plec = "";
            cur_wiek = 0;

            if (queryMode) return;
            if (skGridView.Rows[RowIndex].Cells["p_plec"].Value != null)
                cur_plec = skGridView.Rows[RowIndex].Cells["p_plec"].Value.ToString();
            if (skGridView.Rows[RowIndex].Cells["p_ur"].Value != null)
            {
                try
                {
                    string dur = skGridView.Rows[RowIndex].Cells["p_ur"].Value.ToString();
                    string dsk = skGridView.Rows[RowIndex].Cells["sk_data"].Value.ToString();
                    cur_wiek = Commo.Wiek(dsk, dur);
                }
                catch (Exception)
                {
                }
            }
            // A row without sk_id returns without changing cur_sk_id.
            if (skGridView.Rows[RowIndex].Cells["sk_id"].Value != null)
                cur_sk_id = skGridView.Rows[RowIndex].Cells["sk_id"].Value.ToString();
            else
            {
                return;
            }
            // Detail grids reload only when the sk id changes. wynLoadData runs first, using the
            // sex and age just set.
            if (old_sk_id != cur_sk_id)
            {
                wynLoadData();
                psLoadData();
            }
            if (cur_sk_id.Length == 0)
            {
                wynGridView.Enabled = false;
                psGridView.Enabled = false;
            }
            else
            {
                wynGridView.Enabled = true;
                psGridView.Enabled = true;
            }
        }

        private void psGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (queryMode)
            {
                return;
            }
            // Each id is read separately, and a null value makes ToString throw, so the id becomes
            // empty. With ps_pro_id empty, filtered results fall back to ps_bad_id.
            try
            {
                cur_ps_id = psGridView.Rows[e.RowIndex].Cells["ps_id"].Value.ToString();
            }
            catch (Exception)
            {
                cur_ps_id = "";
            }
            try
            {
                cur_ps_bad_id = psGridView.Rows[e.RowIndex].Cells["ps_bad_id"].Value.ToString();
            }
            catch (Exception)
            {
                cur_ps_bad_id = "";
            }
            try
            {
                cur_ps_pro_id = psGridView.Rows[e.RowIndex].Cells["ps_pro_id"].Value.ToString();
            }
            catch (Exception)
            {
                cur_ps_pro_id = "";
            }
            if (!filtrCheckBox.Checked) return;
            // loaded_ps_id is updated only after wynLoadData, because wynLoadData compares it with
            // cur_ps_id to decide whether to query.
            if (loaded_ps_id != cur_ps_id)
            {
                wynLoadData();
                loaded_ps_id = cur_ps_id;
            }
            if (cur_ps_id.Length == 0)
            {
                wynGridView.Enabled = false;
                psGridView.Enabled = false;
            }
            else
            {
                wynGridView.Enabled = true;
                psGridView.Enabled = true;
            }
        }
        private void skGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            skRowEnter(e.RowIndex);
        }

        /// <summary>
        /// db.Cur_sk_id is cleared before the dialog, so a non-empty value afterwards is taken as
        /// the new sk's id. filter then limits the reload to that one row.
        /// </summary>
        private void NewSk()
        {
            if (db.Arch_mode || read_only) return;
            if (!CanContinue()) return;
            can_refresh = false;
            db.Cur_sk_id = "";
            SkForm f = new SkForm();
            f.SetDb(db, "", false);
            f.ShowDialog();
            if (db.Cur_sk_id.Length > 0)
            {
                filter = "sk_id=" + db.Cur_sk_id;
                skLoadData();
            }
            skGridView.Focus();
            can_refresh = true;
        }

		private void zewButton_Click(object sender, System.EventArgs e)
		{
			NewSk();
		}

		/// <summary>
		/// Needs a selected sk. Clearing loaded_sk_id makes the following wynLoadData query again.
		/// </summary>
		private void NewSer()
		{
            if (db.Arch_mode || read_only) return;
			if (!CanContinue()) return;
			if (cur_sk_id.Length == 0) return;
			if (skGridView.Rows.Count == 0) return;
			can_refresh = false;
			db.Cur_sk_id = cur_sk_id;
			loaded_sk_id = "";
			WynMaszForm f = new WynMaszForm();
			f.SetDb(db, read_only,cur_sk_id);
			loaded_sk_id = "";
			wynLoadData();
			psLoadData();
			can_refresh = true;
		}

		private void newSerButton_Click(object sender, System.EventArgs e)
		{
			NewSer();
		}

		/// <summary>
		/// Having a handler, even an empty one, stops DataGridView from showing its default error
		/// dialog for values that do not fit a cell.
		/// </summary>
		private void skGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		private void psGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		private void wynGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		/// <summary>
		/// Iterates skDT itself, so rows hidden by the text filters in Filtry are printed too. Rows
		/// whose sk_id gives an empty string are skipped.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (!CanContinue(false)) return;
			if (MessageBox.Show("Czy na pewno wydrukować wyniki wszystkich prezentowanych skierowań?",
					"Drukowanie wyników",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				can_refresh = false;
				foreach (DataRow dr in skDT.Rows)
				{
					if (dr["sk_id"] != null)
						if (dr["sk_id"].ToString().Length > 0)
							db.PrintSk(dr["sk_id"].ToString(), false, "");
				}
				can_refresh = true;
			}
		}

		#region ograniczenia
		/// <summary>
		/// The chosen row's h1_id, h2_id and h3_id become the extra sk, ps and wyn conditions, and
		/// dsp is shown in warTextBox. The cleared ids make the reload start from no selection.
		/// </summary>
		private void warButton_Click(object sender, System.EventArgs e)
		{
			if (!CanContinue()) return;
			ListForm f = new ListForm();
			f.ShowList(db, "Wybór ograniczenia", "select * from v_sk_war", false, 0, 0, 800, 500);
			f.ShowDialog();
			if (db.dRow != null)
			{
				loaded_sk_id = "";
				cur_sk_id = "";
				warTextBox.Text = db.dRow.Cells["dsp"].Value.ToString();
				sk_war = db.dRow.Cells["h1_id"].Value.ToString();
				ps_war = db.dRow.Cells["h2_id"].Value.ToString();
				wyn_war = db.dRow.Cells["h3_id"].Value.ToString();
				skLoadData();
			}
		}
		#endregion

		/// <summary>
		/// The reload replaces wynDS, so pending result edits are offered for commit first.
		/// </summary>
		private void filtrCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (wynDS.HasChanges())
			{
				if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
			}
			loaded_sk_id = ""; loaded_ps_id = ""; // the grid holds the results of the other mode
			wynLoadData();
		}

		/// <summary>
		/// db.dRow is cleared first, so newSer sees a row only when one was picked here. If the
		/// query finds nothing, an error is shown and no list opens. In filtered mode the list is
		/// narrowed to the current position's pro or bad id.
		/// </summary>
		private void ListaProbek()
		{
			db.dRow = null;
			ListForm f = new ListForm();
			string cmd = "select distinct prb_id id,mat_symbol dsp,IfNull(pro_symbol,'<brak>') \"badanie złożone\", "
					+"prb_sid \"Id próbki\", masz_nazwa aparat,prb_data data,prb_uwagi uwagi,prb_Profil \"punkt profilu\","
					+"masz_id,mat_id,pro_id from probki,materialy,badania,badania_protokoly,maszyny,pozycje "
					+" left outer join nadbadania on bp_bad_id=bad_id "
					+" where mat_status='T' "
					+"AND am_bad_id=bad_id "
					+"and am_prot_id=masz_prot_id "
					+"and bad_status='T' "
					+" and ps_sk_id=prb_sk_id "
					+"and ps_bad_id=bad_id "
					+" and bad_mat_id=mat_id "
					+" and masz_status='T' "
					+" and prb_mat_id=mat_id "
					+"and prb_status not in ('A','Q','QA') "
					+"  and prb_sk_id=" + cur_sk_id;
			if (filtrCheckBox.Checked)
			{
				if (cur_ps_pro_id.Length > 0) cmd += " and ps_pro_id="+cur_ps_pro_id; 
				else if (cur_ps_bad_id.Length > 0) cmd += " and ps_bad_id="+cur_ps_bad_id;
			}
			if (db.SelectString(cmd).Length==0)
			{
				Commo.Err("Brak pobranej próbki i/lub aktywnego analizatora!");
				return;
			}
			f.ShowList(db, "Wybór próbki i aparatu", cmd, false, 0, 0, 300, 500);
			f.ShowDialog();
		}
				
		/// <summary>
		/// Creates a series through db.NewSer for the picked sample and machine, then adds one
		/// Added row to wynDT per expected test, pre-marked T and pre-filled from mw_val. The rows
		/// make AnyHasChanges true, and Commit later saves them with the "wyn_" prefix. Because
		/// loaded_sk_id is empty here, Commit uses cur_sk_id for EndSk and PartSk.
		/// </summary>
		private void newSer()
		{
            if (read_only) return;
			if (!CanContinue()) return;
			ListaProbek(); // lista  probek na zlecenie z przypisanym badaniem
			if (db.dRow != null)
			{
				wynDS.Clear();
				loaded_sk_id = "";
				string pro_id="";
				try
				{
					pro_id = db.dRow.Cells["pro_id"].Value.ToString();
				}
				catch (Exception) {}
				string prb_id = db.dRow.Cells["id"].Value.ToString();
				string masz_id = db.dRow.Cells["masz_id"].Value.ToString();
				string mat_id = db.dRow.Cells["mat_id"].Value.ToString();
				string data_ser=Commo.Now();
				string ser_id = db.NewSer(data_ser,prb_id, masz_id, pro_id);
				// konstrukcja zapytania
				string cmd = "select distinct bad_lp,bad_id,bad_symbol,bad_mat_id,uni_jednostka,nor_low,nor_high,mw_val,pro_symbol " 
							+" from v_nowe_wyniki "
							+" left outer join normy on nor_id=NORMA(uni_id,'"+cur_plec+"',"+cur_wiek.ToString()+") "
							+" where prb_sk_id=" + cur_sk_id
							+" and bad_mat_id=" + mat_id 
							+" and masz_id=" + masz_id;
				// Without a pro_id only tests that have no pro_id match.
				if (pro_id.Length > 0) cmd+=" and pro_id="+pro_id; else cmd+=" and pro_id is null";
				cmd+=" order by bad_lp";
				DataSet ds1 = db.LoadData(cmd);
				DataTable dt1 = ds1.Tables[0];
				foreach (DataRow dr in dt1.Rows)
				{
					DataRow nd = wynDT.NewRow();
					nd["bad_lp"] = dr["bad_lp"];
					nd["wyn_bad_id"] = dr["bad_id"];
					nd["wyn_ser_id"]= ser_id;
					nd["bad_mat_id"] = mat_id;
					nd["wyn_unit"] = dr["uni_jednostka"];
					nd["nor_low"] = dr["nor_low"];
					nd["nor_high"] = dr["nor_high"];
					nd["bad_symbol"] = dr["bad_symbol"];
					nd["pro_symbol"] = dr["pro_symbol"];
					nd["ser_data"] = data_ser;
					nd["wyn_status"] = "T"; // zatwierdzono
					if (dr["mw_val"] != null) 
						if (dr["mw_val"].ToString().Length>0) 
							nd["wyn_tekst"] = dr["mw_val"].ToString();
					wynDT.Rows.Add(nd);
				}
				if (dt1.Rows.Count > 0)
				{
					wynGridView.Focus();
					wynGridView.CurrentCell = wynGridView.Rows[0].Cells["wyn_liczba"];
				}
				loaded_ser_id = ser_id;
			}
		}

		private void addSerButton_Click(object sender, System.EventArgs e)
		{
			newSer();
		}

		/// <summary>
		/// Filters rows already loaded through the BindingSource, with no database query. Names,
		/// PESEL and contractor match by prefix, and the number matches exactly after conversion to
		/// text. For example, Nazwisko "Ab" and Nr "7" give "p_nazwisko like 'Ab%' and
		/// Convert(sk_nr, 'System.String') = '7'". All boxes empty gives an empty filter, which
		/// shows every row.
		/// </summary>
		private void Filtry()
		{
			if (queryMode) return;
			string nazwiska = filtrNazwiskoTextBox.Text.Replace("'", "''");
			string imiona = filtrImieTextBox.Text.Replace("'", "''");
			string nr = filtrNrTextBox.Text.Replace("'", "''");
			string kk = filtrKontrahentTextBox.Text.Replace("'", "''");
			string pesel = FiltrPeselTextBox.Text.Replace("'", "''");
			string poll="";
			if (nazwiska.Length > 0) poll="p_nazwisko like '"+nazwiska+"%'";
			if (imiona.Length > 0) 
			{
				if (poll.Length>0) poll+=" and ";
				poll+="p_imie like '"+imiona+"%'";
			}
			if (pesel.Length > 0) 
			{
				if (poll.Length>0) poll+=" and ";
				poll+="p_pid like '"+pesel+"%'";
			}
			if (nr.Length > 0) 
			{
				if (poll.Length>0) poll+=" and ";
				poll+="Convert(sk_nr, 'System.String') = '"+nr+"'";
			}
			if (kk.Length > 0) 
			{
				if (poll.Length>0) poll+=" and ";
				poll+="k_symbol like '"+kk+"%'";
			}
			skBindingSource.Filter = poll;
		}

		private void filtrNrTextBox_TextChanged(object sender, System.EventArgs e)
		{
			Filtry();
		}

		private void filtrNazwiskoTextBox_TextChanged(object sender, System.EventArgs e)
		{
			Filtry();
		}

		private void filtrImieTextBox_TextChanged(object sender, System.EventArgs e)
		{
			Filtry();
		}

		private void filtrKontrahentTextBox_TextChanged(object sender, System.EventArgs e)
		{
			Filtry();
		}

		private void FiltrPeselTextBox_TextChanged(object sender, System.EventArgs e)
		{
			Filtry();
		}
		/// <summary>
		/// Needs a patient id on the current sk row. The title text is built from surname, first
		/// name and, when present, birth date and PESEL, then passed with the id to RetroForm.
		/// </summary>
		private void RetroButton_Click(object sender, System.EventArgs e)
		{
			if (skGridView.CurrentRow == null) return;
			string p_id = "";
			string dsp = "";
			if (skGridView.CurrentRow.Cells["sk_p_id"] != null)
				if (skGridView.CurrentRow.Cells["sk_p_id"].Value != null)
					p_id=skGridView.CurrentRow.Cells["sk_p_id"].Value.ToString();
			if (p_id.Length == 0)
			{
				Commo.Err("Nie wybrano pacjenta!");
				return;
			}
			if (skGridView.CurrentRow.Cells["p_nazwisko"] != null)
				if (skGridView.CurrentRow.Cells["p_nazwisko"].Value != null)
					dsp+=skGridView.CurrentRow.Cells["p_nazwisko"].Value.ToString();
			if (skGridView.CurrentRow.Cells["p_imie"] != null)
				if (skGridView.CurrentRow.Cells["p_imie"].Value != null)
					dsp+=" "+skGridView.CurrentRow.Cells["p_imie"].Value.ToString();
			if (skGridView.CurrentRow.Cells["p_ur"] != null)
				if (skGridView.CurrentRow.Cells["p_ur"].Value != null)
					if (skGridView.CurrentRow.Cells["p_ur"].Value.ToString().Length>0)
						dsp+=", ur. "+skGridView.CurrentRow.Cells["p_ur"].Value.ToString();
			if (skGridView.CurrentRow.Cells["p_pid"] != null)
				if (skGridView.CurrentRow.Cells["p_pid"].Value != null)
					if (skGridView.CurrentRow.Cells["p_pid"].Value.ToString().Length>0)
						dsp+=", PESEL "+skGridView.CurrentRow.Cells["p_pid"].Value.ToString();
			RetroForm f = new RetroForm();
			f.SetDb(db,dsp,p_id);
			f.ShowDialog();
		}

		/// <summary>
		/// Only wyn_liczba is checked. An empty value is allowed, and a value Commo.CheckDouble
		/// rejects cancels validation, so the cell stays in edit mode.
		/// </summary>
		private void wynGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.FormattedValue == null) return;
			string val = e.FormattedValue.ToString();
			if (val.Length == 0) return;
			string FieldName = wynGridView.Columns[e.ColumnIndex].Name;
			if (FieldName == "wyn_liczba")
			{
				if (!Commo.CheckDouble(val)) 
				{
					e.Cancel = true;
				}
			}
		}

		private void SkListaForm_Activated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// One-shot: clears the message shown by MaszEndSerEvent.
		/// </summary>
		private void clrTimer_Tick(object sender, EventArgs e)
		{
			clrTimer.Enabled = false;
			SkListaStatusLabel1.Text = "";
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void DataOd_Enter(object sender, EventArgs e)
		{
			last_od = DataOd.Text;
		}

		private void DataDo_Enter(object sender, EventArgs e)
		{
			last_do = DataDo.Text;
		}
		/// <summary>
		/// Appends the chosen hint to wyn_tekst, adding ", " when text is already there. For
		/// example, "X" plus hint "Y" gives "X, Y". Rows with a non-empty wyn_am and rows without
		/// wyn_bad_id are left alone.
		/// </summary>
		private void ListMw(int eRowIndex)
		{
			if (wynGridView.Rows[eRowIndex].Cells["wyn_am"].Value != null)
				if (wynGridView.Rows[eRowIndex].Cells["wyn_am"].Value.ToString().Length > 0) return; // wyniki automatyczne nie podlegają edycji

			string bad_id = "";
			if (wynGridView.Rows[eRowIndex].Cells["wyn_bad_id"].Value != null)
				if (wynGridView.Rows[eRowIndex].Cells["wyn_bad_id"].Value.ToString().Length > 0) bad_id = wynGridView.Rows[eRowIndex].Cells["wyn_bad_id"].Value.ToString();

			if (bad_id.Length == 0) return;
			ListForm f = new ListForm();
			f.ShowList(db, "Podpowiedzi do wyniku", "select mw_id id,mw_val dsp from badania_wyniki where  mw_bad_id=" + bad_id + " order by mw_lp", false, 0, 0, 800, 500);
			f.ShowDialog();
			if (db.dRow != null)
			{
				wynGridView.CurrentCell = wynGridView.Rows[eRowIndex].Cells["wyn_tekst"];
				if (wynGridView.Rows[eRowIndex].Cells["wyn_tekst"].Value == null) wynGridView.Rows[eRowIndex].Cells["wyn_tekst"].Value = "";
				else if (wynGridView.Rows[eRowIndex].Cells["wyn_tekst"].Value.ToString().Length > 0)
				{
					wynGridView.Rows[eRowIndex].Cells["wyn_tekst"].Value += ", ";
				}
				wynGridView.Rows[eRowIndex].Cells["wyn_tekst"].Value += db.dRow.Cells["dsp"].Value.ToString();
				wynGridView.CurrentCell = wynGridView.Rows[eRowIndex].Cells["wyn_unit"];
			}
		}

		private void wynGridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0) return;
			if (read_only) return;

			if (e.ColumnIndex == wynGridView.Columns["wyn_tekst"].Index)
			{
				ListMw(e.RowIndex);
			}
		}

		/// <summary>
		/// F2 calls this too. The button is enabled only while the current cell is in wyn_tekst, so
		/// hints open only from that column.
		/// </summary>
		private void mwButton_Click(object sender, EventArgs e)
		{
			if (!mwButton.Enabled) return;
			if (read_only || db.Arch_mode) return;
			if (wynGridView.CurrentRow == null) return;
			if (wynGridView.CurrentRow.Index < 0) return;
			ListMw(wynGridView.CurrentRow.Index);
		}
		/// <summary>
		/// Enables the hint button in the wyn_tekst column and disables it in any other column.
		/// </summary>
		private void wynGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0) return;
			if (read_only) return;

			if (e.ColumnIndex == wynGridView.Columns["wyn_tekst"].Index)
			{
				if (!mwButton.Enabled) mwButton.Enabled = true;
			}
			else
			{
				if (mwButton.Enabled) mwButton.Enabled = false;
			}
		}
        #endregion

        /// <summary>
        /// Opens the mail dialog for the selected sk, with refresh paused while it is open.
        /// </summary>
        private void Email()
        {
            if (!CanContinue(false)) return;
            can_refresh = false;
            if (cur_sk_id.Length > 0)
            {
                MailForm f = new MailForm();
                f.SetDb(db, cur_sk_id);
                f.ShowDialog();
            }
            can_refresh = true;
        }

        private void emailButton_Click(object sender, EventArgs e)
        {
            Email();
        }
	}
}
