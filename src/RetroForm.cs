/*
 * Shows a pivot table of test results for one sk_p_id over a date range, and prints it or copies
 * it to the clipboard. SetDb must run first: it stores the Db, sets the default range, and calls
 * SetRaport then LoadData. SetRaport builds three SQL texts from the two checkboxes, and LoadData
 * runs them through LoadQuery. col_q yields the column list, m_query yields the rows with that
 * list spliced in at :0, and m_par yields the values placed into cells by sk_id and column name.
 * The profile button, the checkboxes and the report button all rerun LoadData over these same
 * fields.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing;
using System;
using System.Data;
using log4net;


namespace MelviRia {
public partial class RetroForm : Form {
	/// <summary>
	/// Set to true by both branches of SetRaport and read by printButton_Click for the page
	/// orientation.
	/// </summary>
	bool landscape=false;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.BindingNavigator dbNavigator;
    private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
    private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
    private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
    private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
    private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
    private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
    private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
    private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
	private System.Windows.Forms.DataGridView rapGridView;
	private System.Data.DataSet DS=new System.Data.DataSet();
	private System.Data.DataTable DT=new System.Data.DataTable();
	private System.Windows.Forms.BindingSource atBindingSource=new System.Windows.Forms.BindingSource();
    private System.Windows.Forms.ToolStripButton exitButton;
	private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripStatusLabel statusLabel;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button printButton;
    private System.Windows.Forms.Label DataDoLabel;
    private System.Windows.Forms.TextBox DataDo;
    private System.Windows.Forms.TextBox DataOd;
    private System.Windows.Forms.Label DataOdLabel;
    private System.Windows.Forms.Button RaportBtn;
    private System.Windows.Forms.Button schowekButton;
    private System.Drawing.Printing.PrintDocument printDocument;
    private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
    private System.Windows.Forms.PrintDialog printDialog;
    /// <summary>
    /// Null until SetDb; every query and the profile list go through it.
    /// </summary>
    private Db db;
    /// <summary>
    /// Row query; :0 is replaced by the column list built from col_q, and :DATA_OD, :DATA_DO and
    /// :PAR are filled by LoadQuery.
    /// </summary>
    private string m_query="";	
    /// <summary>
    /// Value query: each row gives sk_id, a quoted column name col and the value dsp for that cell.
    /// </summary>
    private string m_par="";
    /// <summary>
    /// SQL condition picked in parButton_Click and substituted for :PAR; empty means no
    /// restriction.
    /// </summary>
    private string par_val="";
    /// <summary>
    /// Column-list query: each dsp row is a comma plus a quoted name, concatenated in row order by
    /// LoadData.
    /// </summary>
    private string col_q="";
    /// <summary>
    /// Concatenated straight into the SQL texts, so SetDb must set it before SetRaport runs.
    /// </summary>
    private string v_p_id="";
    private System.Windows.Forms.Button parButton;
    private System.Windows.Forms.TextBox parTextBox;
    private System.Windows.Forms.CheckBox revBox;
    private System.Windows.Forms.Button printSkButton;
    private System.Windows.Forms.CheckBox truncCheckBox;
    private Printing.DataGridViewPrint.Tools.PrintingDataGridViewProvider printProvider;
    /// <summary>
    /// Title block reused on each print; printButton_Click only changes its Title.
    /// </summary>
    private Printing.DataGridViewPrint.Tools.TitlePrintBlock tpb = new Printing.DataGridViewPrint.Tools.TitlePrintBlock
                {
                    ForeColor = Color.Black,
                    Title = "",
                    Font = new System.Drawing.Font("arial", 10, FontStyle.Regular)
                };




    public RetroForm() {
        InitializeComponent();
	}
	
	private void exitButton_Click(object sender, System.EventArgs e) {
		this.Close();
	}
	
	/// <summary>
	/// KeyPreview sends keys here first, so Esc closes the form from any control.
	/// </summary>
	private void RetroForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
		if(e.KeyCode==Keys.Escape)
			{
			e.Handled=true;
			this.Close();
			}
	}

	/// <summary>
	/// ReFormatDateTime returns an empty string for text it cannot read; cancelling then keeps
	/// focus in the box until the date is fixed.
	/// </summary>
	private void DataOd_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
		string s=Commo.ReFormatDateTime(DataOd.Text);
		if(s.Length>0)
			DataOd.Text=s;
		else e.Cancel=true;		
	}

	/// <summary>
	/// Same rule as DataOd_Validating, for the end of the range.
	/// </summary>
	private void DataDo_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
		string s=Commo.ReFormatDateTime(DataDo.Text);
		if(s.Length>0)
			DataDo.Text=s;
		else e.Cancel=true;		
	}


	/// <summary>
	/// Reruns the queries already built by SetRaport with the current dates and restriction.
	/// </summary>
	private void RaportBtn_Click(object sender, System.EventArgs e) {
		LoadData();
	}

	/// <summary>
	/// Selecting every cell makes GetClipboardContent cover the whole table; the selection is
	/// cleared afterwards so the grid looks as before.
	/// </summary>
	private void schowekButton_Click(object sender, System.EventArgs e) {
		rapGridView.SelectAll();
		DataObject dataObj=rapGridView.GetClipboardContent();
		Clipboard.SetDataObject(dataObj);
		rapGridView.ClearSelection();
	}

	/// <summary>
	/// The title joins the form caption, the date range and, when set, the chosen restriction. The
	/// document goes straight to the printer with margins of left 10, right 50, top 10 and bottom
	/// 50 hundredths of an inch.
	/// </summary>
	private void printButton_Click(object sender, System.EventArgs e)
    {
        string s = Text + ",okres od " + DataOd.Text + " do " + DataDo.Text;
        if (parTextBox.Text.Length > 0) s += ", " + parTextBox.Text;
        tpb.Title = s;
        printProvider = Printing.DataGridViewPrint.Tools.PrintingDataGridViewProvider.Create(
            printDocument, //Standard System.Drawing.Printing.PrintDocument parameter
            rapGridView, //The DataGridView to print
            true, //Insert Page Numbering
            false, //Match Column Widths, leave this false if you want the printed table view is nearly like the datagridview view. 
            true, //Use header styles when printing
            tpb, //Optional title printing block
            null,
            new Printing.DataGridViewPrint.FooterPrintBlock() //Optional footer printing block
                );
        printDocument.DefaultPageSettings.Landscape = landscape;
        printDocument.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(10, 50, 10, 50);
        printDocument.Print();
        
	}

    private void printSkButton_Click(object sender, EventArgs e)
    {
        // Validate runs the Validating handler of the focused control, so a date still being typed
        // is reformatted before it goes into the condition.
        Validate();
        // Single quotes in the dates are doubled so each stays one SQL string literal; par_val is
        // passed on as it is.
        db.PrintAll(" sk_data between '" + this.DataOd.Text.Replace("'", "''") + "' and '" + this.DataDo.Text.Replace("'", "''") + "' and sk_p_id=" + v_p_id + " ", par_val, "");        
    }

    /// <summary>
    /// With truncCheckBox checked, replaces each ||sk_data|| with its first 10 characters, so a
    /// value like 2010-01-01 00:00:00 becomes 2010-01-01 and results of one day share a key.
    /// </summary>
    private string SkDataTrim(string v)
    {
        string s = v;
        if (truncCheckBox.Checked)
            s = s.Replace("||sk_data||", "||substr(sk_data,1,10)||");
        return s;
    }

	/// <summary>
	/// Rebuilds m_query, m_par and col_q for the current checkboxes and resets the grid. It does
	/// not query, so LoadData must follow. With revBox unchecked there is one row per distinct
	/// sk_data and one column per test symbol and unit; with it checked there is one row per test
	/// and one column per sk_data.
	/// </summary>
	private void SetRaport(){

		m_par="";
		RaportBtn.Enabled=true;
		printButton.Enabled=false;
		schowekButton.Enabled=false;
		// Old rows and columns belong to the previous layout.
		DS.Clear();
		rapGridView.Columns.Clear();

       
        if (revBox.Checked)
        {

			// Rows are keyed by bad_id renamed to sk_id, so m_par below also returns bad_id as
			// sk_id to match them.
			m_query="select distinct bad_id sk_id,''||BAD_SYMBOL||' '||WYN_UNIT||'' badanie  :0  from v_wyniki,skierowania where wyn_bad_id=bad_id and (wyn_liczba is not null or wyn_tekst is not null) and bad_status='T' and prb_sk_id=sk_id and sk_p_id="+v_p_id+" and sk_data between :DATA_OD and :DATA_DO and sk_status not in ( 'A' ,'Q','QA') and :PAR order by bad_lp";
            landscape = true;
            m_par = SkDataTrim("select distinct  bad_id sk_id, '\"'||sk_data||''||'\"' col, iFnULL(WYN_LICZBA,WYN_TEKST) dsp from V_WYNIKI,skierowania where wyn_bad_id=bad_id and (wyn_liczba is not null or wyn_tekst is not null) and bad_status='T'  and prb_sk_id=sk_id and sk_p_id=" + v_p_id + " and prb_data between :DATA_OD and :DATA_DO and :PAR AND WYN_STATUS='T'");
            col_q = SkDataTrim(" select distinct ' ,\"'||sk_data||'\"' dsp  from v_skierowania where  sk_status not in ( 'A' ,'Q','QA') and sk_data between :DATA_OD and :DATA_DO and sk_p_id=" + v_p_id + " and exists(select 1 from v_wyniki where sk_id=prb_sk_id and wyn_status='T'  and :PAR ) ");
            // Columns follow sk_data order, or its trimmed form, so the dates run left to right.
            if (truncCheckBox.Checked) col_q += " order by substr(sk_data,1,10)";
            else col_q += "order by sk_data ";
        }
        else 
        {
            m_query = " select distinct sk_data data ";
            // With truncation, rows are distinct per day rather than per timestamp.
            if (truncCheckBox.Checked) m_query = " select distinct substr(sk_data,1,10) data ";
			m_query +=" :0  ,sk_id from v_skierowania where  sk_status not in ( 'A' ,'Q','QA') and sk_data between :DATA_OD and :DATA_DO and sk_p_id="+v_p_id+" and exists(select 1 from v_wyniki where sk_id=prb_sk_id and wyn_status='T'  and :PAR ) ";
            if (truncCheckBox.Checked) m_query += " order by substr(sk_data,1,10)";
            else m_query += "order by sk_data ";
            landscape = true;
            // Values are keyed by prb_sk_id, which matches the sk_id column of m_query's rows.
            m_par = "select distinct  prb_sk_id sk_id, '\"'||BAD_SYMBOL||' '||WYN_UNIT||'\"' col, iFnULL(WYN_LICZBA,WYN_TEKST) dsp from V_WYNIKI,skierowania where wyn_bad_id=bad_id and (wyn_liczba is not null or wyn_tekst is not null) and bad_status='T'  and prb_sk_id=sk_id and sk_p_id=" + v_p_id + " and prb_data between :DATA_OD and :DATA_DO and :PAR AND WYN_STATUS='T' ";
			// Column order follows bad_lp, the same order the reversed query uses for its rows.
			col_q="select distinct ',\"'||bad_symbol||' '||wyn_unit||'\"' dsp from v_wyniki,skierowania where wyn_bad_id=bad_id and (wyn_liczba is not null or wyn_tekst is not null) and bad_status='T' and prb_sk_id=sk_id and sk_p_id="+v_p_id+" and sk_data between :DATA_OD and :DATA_DO and sk_status not in ( 'A' ,'Q','QA') and :PAR order by bad_lp";
		}
	}

	/// <summary>
	/// Builds the column list from col_q, loads the rows of m_query and puts the values of m_par
	/// into the cells matched by sk_id and column name.
	/// </summary>
	private void LoadData() {
		string cols="";
		// Example: rows ',"GLU mg/dl"' and ',"HGB g/dl"' give cols ',"GLU mg/dl","HGB g/dl"',
		// which replaces :0 between the leading column and sk_id. With no rows, :0 becomes empty
		// and only the key columns remain.
		foreach(DataRow r in LoadQuery(col_q).Tables[0].Rows) cols+=r["dsp"].ToString();
		DS=LoadQuery(m_query.Replace(":0",cols));
		DT=DS.Tables[0];
		// Each "name" of the column list comes back as its own text, under its quoted name: the
		// cells are emptied and the quotes dropped.
		for(int i=0;i<DT.Columns.Count;i++)
			if(DT.Columns[i].ColumnName.StartsWith("\"")) {
				foreach(DataRow r in DT.Rows) r[i]=DBNull.Value;
				DT.Columns[i].ColumnName=DT.Columns[i].ColumnName.Trim('"');
			}
		// A value whose column is missing from the table is skipped. Otherwise it is written into
		// every row whose sk_id equals its own, so for a repeated sk_id and col the last value
		// read stays.
		foreach(DataRow w in LoadQuery(m_par).Tables[0].Rows)
			if(DT.Columns.Contains(w["col"].ToString().Trim('"')))
				foreach(DataRow r in DT.Select("sk_id="+w["sk_id"]))
					r[w["col"].ToString().Trim('"')]=w["dsp"];
		// sk_id only keys the rows: it is not shown nor printed.
		DT.Columns["sk_id"].ColumnMapping=MappingType.Hidden;
		atBindingSource.DataSource=DT;
		dbNavigator.BindingSource=atBindingSource;
		// Bound again so the columns SetRaport cleared are generated anew.
		rapGridView.DataSource=null;
		rapGridView.DataSource=atBindingSource;
		// Printing and copying stay disabled when the range returns no rows.
		printButton.Enabled=DT.Rows.Count>0;
		schowekButton.Enabled=DT.Rows.Count>0;
	}

	/// <summary>
	/// :PAR is the chosen profile condition (every test when none); the dates are parameters.
	/// </summary>
	private DataSet LoadQuery(string q) {
		// LoadData calls this three times, and the dates are added before each query.
		db.AddParam(":DATA_OD",DataOd.Text);
		db.AddParam(":DATA_DO",DataDo.Text);
		return db.LoadData(q.Replace(":PAR",par_val.Length>0 ? par_val : "1=1"));
	}

	/// <summary>
	/// Enter reformats the date without cancelling anything, so an unreadable date stays as typed
	/// until validation.
	/// </summary>
	private void DataOd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {

		if(e.KeyCode==Keys.Enter)
			{
				string s=Commo.ReFormatDateTime(DataOd.Text);
				if(s.Length>0)
					DataOd.Text=s;
			}		
	}

	/// <summary>
	/// Same as DataOd_KeyDown, for the end date.
	/// </summary>
	private void DataDo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {

		if(e.KeyCode==Keys.Enter)
		{
			string s=Commo.ReFormatDateTime(DataDo.Text);
			if(s.Length>0)
				DataDo.Text=s;
		}		

	}


	/// <summary>
	/// Appends tit to the caption and sets the range from a fixed start to Commo.Now(). It then
	/// builds the queries and runs them; db must be assigned before LoadData, which uses it.
	/// </summary>
	public void SetDb(Db _db,string tit,string _v_p_id) {

		Text+=", "+tit;
		v_p_id=_v_p_id;
		DataOd.Text="2010-01-01 00:00:00";
		DataDo.Text=Commo.Now();
		db=_db;

		if(db.Arch_mode) Text+=Commo.Arch();

        // Overwritten by printButton_Click before printing.
        printDocument.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
	    SetRaport();
		LoadData();

	}

    /// <summary>
    /// Fills the primary screen's working area less 50 pixels on every side.
    /// </summary>
    private void RetroForm_Load(object sender, EventArgs e)
    {
        Top = 50;
        Left = 50;
        Width = Screen.PrimaryScreen.WorkingArea.Width - 100;
        Height = Screen.PrimaryScreen.WorkingArea.Height - 100;
    }

    /// <summary>
    /// Columns added here are removed by the next SetRaport or profile choice.
    /// </summary>
    public void AddColumn(DataGridViewColumn c)
    {
        rapGridView.Columns.Add(c);
    }

    private void parButton_Click(object sender, EventArgs e)
	{
		ListForm lf=new ListForm();
        // Each id is an SQL condition keeping the tests of the profile and of its direct
        // sub-profiles; dsp is the text shown in parTextBox.
        lf.ShowList(db, "Wybór ograniczenia", "select ' bad_id in (select bp_bad_id from badania_profile where bp_pro_id='||pro_id||' union select bp_bad_id from badania_profile,profile_profile where bp_pro_id=pp_sub_pro_id and pp_main_pro_id='||pro_id||' ) ' id,'Ogranicz do profilu: '||pro_symbol dsp from profile where pro_status='T' order by pro_lp ", false, 0, 0, 800, 500);
		lf.ShowDialog();
		// db.dRow is read as the selected row; when it is null nothing changes.
		if(db.dRow!=null)
		{
            parTextBox.Text = db.dRow.Cells["dsp"].Value.ToString();
			par_val=db.dRow.Cells["id"].Value.ToString();
			DS.Clear();
			rapGridView.Columns.Clear();
			// The query texts keep :PAR, so rerunning LoadData picks up the new par_val without
			// SetRaport.
			LoadData();		
		}

	}




    /// <summary>
    /// Also handles truncCheckBox, since both checkboxes change the SQL text and the queries must
    /// be rebuilt before loading.
    /// </summary>
    private void revBox_CheckedChanged(object sender, EventArgs e)
    {
        SetRaport();
        LoadData();
    }










    #region
    protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
    private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// truncCheckBox is wired to revBox_CheckedChanged, and KeyPreview lets RetroForm_KeyDown
		/// see Esc before the focused control does.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RetroForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.dbNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.rapGridView = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.printSkButton = new System.Windows.Forms.Button();
            this.revBox = new System.Windows.Forms.CheckBox();
            this.parTextBox = new System.Windows.Forms.TextBox();
            this.parButton = new System.Windows.Forms.Button();
            this.schowekButton = new System.Windows.Forms.Button();
            this.RaportBtn = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.DataDoLabel = new System.Windows.Forms.Label();
            this.DataDo = new System.Windows.Forms.TextBox();
            this.DataOd = new System.Windows.Forms.TextBox();
            this.DataOdLabel = new System.Windows.Forms.Label();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.truncCheckBox = new System.Windows.Forms.CheckBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).BeginInit();
            this.dbNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rapGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 251);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(862, 22);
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
            this.toolStripSeparator2,
            this.exitButton,
            this.toolStripSeparator3});
            this.dbNavigator.Location = new System.Drawing.Point(0, 0);
            this.dbNavigator.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.dbNavigator.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.dbNavigator.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.dbNavigator.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.dbNavigator.Name = "dbNavigator";
            this.dbNavigator.PositionItem = this.bindingNavigatorPositionItem;
            this.dbNavigator.Size = new System.Drawing.Size(862, 25);
            this.dbNavigator.TabIndex = 1;
            this.dbNavigator.Text = "bindingNavigator1";
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(37, 22);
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
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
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
            // rapGridView
            // 
            this.rapGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rapGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.rapGridView.Location = new System.Drawing.Point(12, 90);
            this.rapGridView.Name = "rapGridView";
            this.rapGridView.ReadOnly = true;
            this.rapGridView.Size = new System.Drawing.Size(847, 158);
            this.rapGridView.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.truncCheckBox);
            this.panel1.Controls.Add(this.printSkButton);
            this.panel1.Controls.Add(this.revBox);
            this.panel1.Controls.Add(this.parTextBox);
            this.panel1.Controls.Add(this.parButton);
            this.panel1.Controls.Add(this.schowekButton);
            this.panel1.Controls.Add(this.RaportBtn);
            this.panel1.Controls.Add(this.printButton);
            this.panel1.Controls.Add(this.DataDoLabel);
            this.panel1.Controls.Add(this.DataDo);
            this.panel1.Controls.Add(this.DataOd);
            this.panel1.Controls.Add(this.DataOdLabel);
            this.panel1.Location = new System.Drawing.Point(12, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(850, 56);
            this.panel1.TabIndex = 3;
            // 
            // printSkButton
            // 
            this.printSkButton.Location = new System.Drawing.Point(527, 27);
            this.printSkButton.Name = "printSkButton";
            this.printSkButton.Size = new System.Drawing.Size(86, 23);
            this.printSkButton.TabIndex = 30;
            this.printSkButton.Text = "Drukuj wyniki";
            this.printSkButton.UseVisualStyleBackColor = true;
            this.printSkButton.Click += new System.EventHandler(this.printSkButton_Click);
            // 
            // revBox
            // 
            this.revBox.AutoSize = true;
            this.revBox.Location = new System.Drawing.Point(189, 5);
            this.revBox.Name = "revBox";
            this.revBox.Size = new System.Drawing.Size(63, 17);
            this.revBox.TabIndex = 29;
            this.revBox.Text = "Odwróć";
            this.revBox.UseVisualStyleBackColor = true;
            this.revBox.CheckedChanged += new System.EventHandler(this.revBox_CheckedChanged);
            // 
            // parTextBox
            // 
            this.parTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.parTextBox.Location = new System.Drawing.Point(437, 5);
            this.parTextBox.Name = "parTextBox";
            this.parTextBox.ReadOnly = true;
            this.parTextBox.Size = new System.Drawing.Size(410, 20);
            this.parTextBox.TabIndex = 28;
            // 
            // parButton
            // 
            this.parButton.Location = new System.Drawing.Point(288, 3);
            this.parButton.Name = "parButton";
            this.parButton.Size = new System.Drawing.Size(143, 23);
            this.parButton.TabIndex = 23;
            this.parButton.Text = "Dodatkowe ograniczenie";
            this.parButton.UseVisualStyleBackColor = true;
            this.parButton.Click += new System.EventHandler(this.parButton_Click);
            // 
            // schowekButton
            // 
            this.schowekButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.schowekButton.Location = new System.Drawing.Point(618, 27);
            this.schowekButton.Name = "schowekButton";
            this.schowekButton.Size = new System.Drawing.Size(227, 23);
            this.schowekButton.TabIndex = 22;
            this.schowekButton.Text = "Skopiuj wykonane zestawienie do schowka";
            this.schowekButton.UseVisualStyleBackColor = true;
            this.schowekButton.Click += new System.EventHandler(this.schowekButton_Click);
            // 
            // RaportBtn
            // 
            this.RaportBtn.Enabled = false;
            this.RaportBtn.Location = new System.Drawing.Point(288, 27);
            this.RaportBtn.Name = "RaportBtn";
            this.RaportBtn.Size = new System.Drawing.Size(143, 23);
            this.RaportBtn.TabIndex = 21;
            this.RaportBtn.Text = "Wykonaj zestawienie";
            this.RaportBtn.UseVisualStyleBackColor = true;
            this.RaportBtn.Click += new System.EventHandler(this.RaportBtn_Click);
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(437, 27);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(86, 23);
            this.printButton.TabIndex = 19;
            this.printButton.Text = "Drukuj tabelkę";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // DataDoLabel
            // 
            this.DataDoLabel.AutoSize = true;
            this.DataDoLabel.Location = new System.Drawing.Point(3, 32);
            this.DataDoLabel.Name = "DataDoLabel";
            this.DataDoLabel.Size = new System.Drawing.Size(45, 13);
            this.DataDoLabel.TabIndex = 18;
            this.DataDoLabel.Text = "Data do";
            // 
            // DataDo
            // 
            this.DataDo.Location = new System.Drawing.Point(54, 29);
            this.DataDo.Name = "DataDo";
            this.DataDo.Size = new System.Drawing.Size(129, 20);
            this.DataDo.TabIndex = 17;
            this.DataDo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataDo_KeyDown);
            this.DataDo.Validating += new System.ComponentModel.CancelEventHandler(this.DataDo_Validating);
            // 
            // DataOd
            // 
            this.DataOd.Location = new System.Drawing.Point(54, 3);
            this.DataOd.Name = "DataOd";
            this.DataOd.Size = new System.Drawing.Size(129, 20);
            this.DataOd.TabIndex = 16;
            this.DataOd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataOd_KeyDown);
            this.DataOd.Validating += new System.ComponentModel.CancelEventHandler(this.DataOd_Validating);
            // 
            // DataOdLabel
            // 
            this.DataOdLabel.AutoSize = true;
            this.DataOdLabel.Location = new System.Drawing.Point(3, 6);
            this.DataOdLabel.Name = "DataOdLabel";
            this.DataOdLabel.Size = new System.Drawing.Size(45, 13);
            this.DataOdLabel.TabIndex = 15;
            this.DataOdLabel.Text = "Data od";
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.Visible = false;
            // 
            // printDialog
            // 
            this.printDialog.AllowSomePages = true;
            this.printDialog.UseEXDialog = true;
            // 
            // truncCheckBox
            // 
            this.truncCheckBox.AutoSize = true;
            this.truncCheckBox.Location = new System.Drawing.Point(189, 31);
            this.truncCheckBox.Name = "truncCheckBox";
            this.truncCheckBox.Size = new System.Drawing.Size(78, 17);
            this.truncCheckBox.TabIndex = 31;
            this.truncCheckBox.Text = "Bez godzin";
            this.truncCheckBox.UseVisualStyleBackColor = true;
            this.truncCheckBox.CheckedChanged += new System.EventHandler(this.revBox_CheckedChanged);
            // 
            // RetroForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(862, 273);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.rapGridView);
            this.Controls.Add(this.dbNavigator);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "RetroForm";
            this.Text = "Analiza retrospektywna";
            this.Load += new System.EventHandler(this.RetroForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RetroForm_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).EndInit();
            this.dbNavigator.ResumeLayout(false);
            this.dbNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rapGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
