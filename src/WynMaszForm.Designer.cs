using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelviRia
{
	/// <summary>
	/// Summary description for WynMaszForm.
	/// </summary>
	public partial class WynMaszForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.DataGridView serGridView;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button maszButton;
		private System.Windows.Forms.CheckBox CanceledCheckBox;
		private System.Windows.Forms.CheckBox FinishedCheckBox;
		private System.Windows.Forms.CheckBox NewCheckBox;
		private System.Windows.Forms.Label DataDoLabel;
		private System.Windows.Forms.TextBox DataDo;
		private System.Windows.Forms.TextBox DataOd;
		private System.Windows.Forms.Label DataOdLabel;
		private System.Windows.Forms.BindingNavigator dbNavigator;
		private System.Windows.Forms.ToolStripButton AddButton;
		private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
		private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton exeQueryButton;
		private System.Windows.Forms.ToolStripButton entQueryButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton commitButton;
		private System.Windows.Forms.ToolStripButton exitButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.DataGridView wynGridView;
		private System.Windows.Forms.Panel dolnyPanel;
		private System.Windows.Forms.Timer pTimer;
    private System.Windows.Forms.Button printButton;
    private System.Windows.Forms.Button skButton;
    private System.Windows.Forms.Button zaznaczButton;
    private System.Windows.Forms.Button odznaczButton;
    private System.Windows.Forms.Button saveButton;
    private System.Windows.Forms.Button closeButton;
    private System.Windows.Forms.Button zatwierdzButton;
    private System.Windows.Forms.Button newSerButton;
    private System.Windows.Forms.SplitContainer splitContainer2;
    private System.Windows.Forms.DataGridViewTextBoxColumn wyn_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn bad_lp;
    private System.Windows.Forms.DataGridViewTextBoxColumn bad_symbol;
    private System.Windows.Forms.DataGridViewTextBoxColumn wyn_am;
    private System.Windows.Forms.DataGridViewTextBoxColumn wyn_liczba;
    private System.Windows.Forms.DataGridViewTextBoxColumn wyn_unit;
    private System.Windows.Forms.DataGridViewTextBoxColumn wyn_tekst;
    private System.Windows.Forms.DataGridViewCheckBoxColumn wyn_status;
    private System.Windows.Forms.DataGridViewTextBoxColumn wyn_bad_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn wyn_nor_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn bad_mat_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn wyn_ser_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn nor_low;
    private System.Windows.Forms.DataGridViewTextBoxColumn nor_high;
    private System.Windows.Forms.DataGridViewTextBoxColumn wyn_data;
    private System.Windows.Forms.Button mwButton;
    private System.Windows.Forms.DataGridViewTextBoxColumn ser_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn k_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn ser_masz_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn ser_prb_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn ser_pro_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn ser_data;
    private System.Windows.Forms.DataGridViewTextBoxColumn sk_status;
    private System.Windows.Forms.DataGridViewTextBoxColumn prb_mat_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn prb_sid;
    private System.Windows.Forms.DataGridViewTextBoxColumn cfg_p1;
    private System.Windows.Forms.DataGridViewTextBoxColumn sk_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn dsp_mat_symbol;
    private System.Windows.Forms.DataGridViewTextBoxColumn dsp_pacjent;
    private System.Windows.Forms.DataGridViewTextBoxColumn dsp_imie;
    private System.Windows.Forms.DataGridViewTextBoxColumn dsp_pid;
    private System.Windows.Forms.DataGridViewTextBoxColumn dsp_pro_symbol;
    private System.Windows.Forms.DataGridViewTextBoxColumn p_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn k_symbol;
    private System.Windows.Forms.DataGridViewTextBoxColumn p_plec;
    private System.Windows.Forms.CheckBox partCheckBox;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WynMaszForm));
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.serGridView = new System.Windows.Forms.DataGridView();
      this.ser_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.k_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ser_masz_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ser_prb_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ser_pro_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ser_data = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.sk_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.prb_mat_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.prb_sid = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.cfg_p1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.sk_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dsp_mat_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dsp_pacjent = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dsp_imie = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dsp_pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dsp_pro_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.p_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.k_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.p_plec = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.splitContainer2 = new System.Windows.Forms.SplitContainer();
      this.wynGridView = new System.Windows.Forms.DataGridView();
      this.wyn_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.bad_lp = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.bad_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.wyn_am = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.wyn_liczba = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.wyn_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.wyn_tekst = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.wyn_status = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.wyn_bad_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.wyn_nor_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.bad_mat_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.wyn_ser_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.nor_low = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.nor_high = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.wyn_data = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.panel1 = new System.Windows.Forms.Panel();
      this.partCheckBox = new System.Windows.Forms.CheckBox();
      this.skButton = new System.Windows.Forms.Button();
      this.printButton = new System.Windows.Forms.Button();
      this.maszButton = new System.Windows.Forms.Button();
      this.CanceledCheckBox = new System.Windows.Forms.CheckBox();
      this.FinishedCheckBox = new System.Windows.Forms.CheckBox();
      this.NewCheckBox = new System.Windows.Forms.CheckBox();
      this.DataDoLabel = new System.Windows.Forms.Label();
      this.DataDo = new System.Windows.Forms.TextBox();
      this.DataOd = new System.Windows.Forms.TextBox();
      this.DataOdLabel = new System.Windows.Forms.Label();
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
      this.dolnyPanel = new System.Windows.Forms.Panel();
      this.mwButton = new System.Windows.Forms.Button();
      this.newSerButton = new System.Windows.Forms.Button();
      this.zatwierdzButton = new System.Windows.Forms.Button();
      this.closeButton = new System.Windows.Forms.Button();
      this.saveButton = new System.Windows.Forms.Button();
      this.odznaczButton = new System.Windows.Forms.Button();
      this.zaznaczButton = new System.Windows.Forms.Button();
      this.pTimer = new System.Windows.Forms.Timer(this.components);
      this.statusStrip1.SuspendLayout();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.serGridView)).BeginInit();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.wynGridView)).BeginInit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).BeginInit();
      this.dbNavigator.SuspendLayout();
      this.dolnyPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
      this.statusStrip1.Location = new System.Drawing.Point(0, 464);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(848, 22);
      this.statusStrip1.TabIndex = 0;
      this.statusStrip1.Text = "statusStrip1";
      // 
      // statusLabel
      // 
      this.statusLabel.Name = "statusLabel";
      this.statusLabel.Size = new System.Drawing.Size(0, 17);
      // 
      // splitContainer1
      // 
      this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.splitContainer1.Location = new System.Drawing.Point(0, 90);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ControlLight;
      this.splitContainer1.Panel1.Controls.Add(this.serGridView);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
      this.splitContainer1.Size = new System.Drawing.Size(850, 342);
      this.splitContainer1.SplitterDistance = 119;
      this.splitContainer1.TabIndex = 1;
      // 
      // serGridView
      // 
      this.serGridView.AllowUserToAddRows = false;
      this.serGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.serGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.serGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.serGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.serGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ser_id,
            this.k_id,
            this.ser_masz_id,
            this.ser_prb_id,
            this.ser_pro_id,
            this.ser_data,
            this.sk_status,
            this.prb_mat_id,
            this.prb_sid,
            this.cfg_p1,
            this.sk_id,
            this.dsp_mat_symbol,
            this.dsp_pacjent,
            this.dsp_imie,
            this.dsp_pid,
            this.dsp_pro_symbol,
            this.p_id,
            this.k_symbol,
            this.p_plec});
      this.serGridView.Location = new System.Drawing.Point(4, 3);
      this.serGridView.Name = "serGridView";
      this.serGridView.Size = new System.Drawing.Size(844, 123);
      this.serGridView.TabIndex = 10;
      this.serGridView.Enter += new System.EventHandler(this.serGridView_Enter);
      this.serGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.serGridView_RowEnter);
      this.serGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.serGridView_CellDoubleClick);
      this.serGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.serGridView_CellValidating);
      this.serGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.serGridView_RowsAdded);
      this.serGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.serGridView_CellEndEdit);
      this.serGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.serGridView_DataError);
      // 
      // ser_id
      // 
      this.ser_id.DataPropertyName = "ser_id";
      this.ser_id.HeaderText = "ser_id";
      this.ser_id.Name = "ser_id";
      this.ser_id.Visible = false;
      // 
      // k_id
      // 
      this.k_id.DataPropertyName = "k_id";
      this.k_id.HeaderText = "k_id";
      this.k_id.Name = "k_id";
      this.k_id.Visible = false;
      // 
      // ser_masz_id
      // 
      this.ser_masz_id.DataPropertyName = "ser_masz_id";
      this.ser_masz_id.HeaderText = "ser_masz_id";
      this.ser_masz_id.Name = "ser_masz_id";
      this.ser_masz_id.Visible = false;
      // 
      // ser_prb_id
      // 
      this.ser_prb_id.DataPropertyName = "ser_prb_id";
      this.ser_prb_id.HeaderText = "ser_prb_id";
      this.ser_prb_id.Name = "ser_prb_id";
      this.ser_prb_id.Visible = false;
      // 
      // ser_pro_id
      // 
      this.ser_pro_id.DataPropertyName = "ser_pro_id";
      this.ser_pro_id.HeaderText = "ser_pro_id";
      this.ser_pro_id.Name = "ser_pro_id";
      this.ser_pro_id.Visible = false;
      this.ser_pro_id.Width = 50;
      // 
      // ser_data
      // 
      this.ser_data.DataPropertyName = "ser_data";
      this.ser_data.HeaderText = "F7 - Data wyniku";
      this.ser_data.Name = "ser_data";
      this.ser_data.Width = 150;
      // 
      // sk_status
      // 
      this.sk_status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
      this.sk_status.DataPropertyName = "sk_status";
      this.sk_status.HeaderText = "ser_status";
      this.sk_status.Name = "sk_status";
      this.sk_status.Visible = false;
      // 
      // prb_mat_id
      // 
      this.prb_mat_id.DataPropertyName = "prb_mat_id";
      this.prb_mat_id.HeaderText = "prb_mat_id";
      this.prb_mat_id.Name = "prb_mat_id";
      this.prb_mat_id.Visible = false;
      // 
      // prb_sid
      // 
      this.prb_sid.DataPropertyName = "prb_sid";
      this.prb_sid.HeaderText = "ID próbki";
      this.prb_sid.Name = "prb_sid";
      this.prb_sid.ReadOnly = true;
      this.prb_sid.Width = 75;
      // 
      // cfg_p1
      // 
      this.cfg_p1.DataPropertyName = "cfg_p1";
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.cfg_p1.DefaultCellStyle = dataGridViewCellStyle1;
      this.cfg_p1.HeaderText = "Status";
      this.cfg_p1.Name = "cfg_p1";
      this.cfg_p1.ReadOnly = true;
      this.cfg_p1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.cfg_p1.Width = 75;
      // 
      // sk_id
      // 
      this.sk_id.DataPropertyName = "sk_id";
      this.sk_id.HeaderText = "sk_id";
      this.sk_id.Name = "sk_id";
      this.sk_id.Visible = false;
      // 
      // dsp_mat_symbol
      // 
      this.dsp_mat_symbol.DataPropertyName = "dsp_mat_symbol";
      this.dsp_mat_symbol.HeaderText = "Materiał";
      this.dsp_mat_symbol.Name = "dsp_mat_symbol";
      this.dsp_mat_symbol.ReadOnly = true;
      this.dsp_mat_symbol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.dsp_mat_symbol.Width = 75;
      // 
      // dsp_pacjent
      // 
      this.dsp_pacjent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dsp_pacjent.DataPropertyName = "dsp_pacjent";
      this.dsp_pacjent.HeaderText = "Pacjent";
      this.dsp_pacjent.MinimumWidth = 25;
      this.dsp_pacjent.Name = "dsp_pacjent";
      this.dsp_pacjent.ReadOnly = true;
      this.dsp_pacjent.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      // 
      // dsp_imie
      // 
      this.dsp_imie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dsp_imie.DataPropertyName = "dsp_imie";
      this.dsp_imie.FillWeight = 30F;
      this.dsp_imie.HeaderText = "Imię pacjenta";
      this.dsp_imie.Name = "dsp_imie";
      this.dsp_imie.ReadOnly = true;
      // 
      // dsp_pid
      // 
      this.dsp_pid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dsp_pid.DataPropertyName = "dsp_pid";
      this.dsp_pid.FillWeight = 30F;
      this.dsp_pid.HeaderText = "ID(PESEL)";
      this.dsp_pid.Name = "dsp_pid";
      this.dsp_pid.ReadOnly = true;
      // 
      // dsp_pro_symbol
      // 
      this.dsp_pro_symbol.DataPropertyName = "dsp_pro_symbol";
      this.dsp_pro_symbol.HeaderText = "Profil";
      this.dsp_pro_symbol.Name = "dsp_pro_symbol";
      this.dsp_pro_symbol.ReadOnly = true;
      this.dsp_pro_symbol.Width = 75;
      // 
      // p_id
      // 
      this.p_id.DataPropertyName = "p_id";
      this.p_id.HeaderText = "p_id";
      this.p_id.Name = "p_id";
      this.p_id.Visible = false;
      // 
      // k_symbol
      // 
      this.k_symbol.DataPropertyName = "k_symbol";
      this.k_symbol.HeaderText = "Kontrahent";
      this.k_symbol.Name = "k_symbol";
      this.k_symbol.ReadOnly = true;
      // 
      // p_plec
      // 
      this.p_plec.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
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
      this.splitContainer2.Panel1.Controls.Add(this.wynGridView);
      // 
      // splitContainer2.Panel2
      // 
      this.splitContainer2.Panel2.Resize += new System.EventHandler(this.splitContainer2_Panel2_Resize);
      this.splitContainer2.Size = new System.Drawing.Size(850, 219);
      this.splitContainer2.SplitterDistance = 707;
      this.splitContainer2.TabIndex = 0;
      // 
      // wynGridView
      // 
      this.wynGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.wynGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.wynGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.wynGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.wyn_id,
            this.bad_lp,
            this.bad_symbol,
            this.wyn_am,
            this.wyn_liczba,
            this.wyn_unit,
            this.wyn_tekst,
            this.wyn_status,
            this.wyn_bad_id,
            this.wyn_nor_id,
            this.bad_mat_id,
            this.wyn_ser_id,
            this.nor_low,
            this.nor_high,
            this.wyn_data});
      this.wynGridView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.wynGridView.GridColor = System.Drawing.SystemColors.ActiveBorder;
      this.wynGridView.Location = new System.Drawing.Point(0, 0);
      this.wynGridView.Name = "wynGridView";
      this.wynGridView.Size = new System.Drawing.Size(707, 219);
      this.wynGridView.TabIndex = 0;
      this.wynGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.wynGridView_CellValueChanged);
      this.wynGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.wynGridView_CellBeginEdit);
      this.wynGridView.Enter += new System.EventHandler(this.wynGridView_Enter);
      this.wynGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.wynGridView_CellDoubleClick);
      this.wynGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.wynGridView_CellValidating);
      this.wynGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.wynGridView_CellEndEdit);
      this.wynGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.wynGridView_CellEnter);
      // 
      // wyn_id
      // 
      this.wyn_id.DataPropertyName = "wyn_id";
      this.wyn_id.HeaderText = "wyn_id";
      this.wyn_id.Name = "wyn_id";
      this.wyn_id.Visible = false;
      // 
      // bad_lp
      // 
      this.bad_lp.DataPropertyName = "bad_lp";
      this.bad_lp.HeaderText = "Lp.";
      this.bad_lp.Name = "bad_lp";
      this.bad_lp.ReadOnly = true;
      this.bad_lp.Width = 30;
      // 
      // bad_symbol
      // 
      this.bad_symbol.DataPropertyName = "bad_symbol";
      this.bad_symbol.HeaderText = "Badanie(lista)";
      this.bad_symbol.Name = "bad_symbol";
      this.bad_symbol.ReadOnly = true;
      this.bad_symbol.Width = 70;
      // 
      // wyn_am
      // 
      this.wyn_am.DataPropertyName = "wyn_am";
      this.wyn_am.HeaderText = "Nazwa(aparat)";
      this.wyn_am.Name = "wyn_am";
      this.wyn_am.ReadOnly = true;
      this.wyn_am.Visible = false;
      // 
      // wyn_liczba
      // 
      this.wyn_liczba.DataPropertyName = "wyn_liczba";
      dataGridViewCellStyle2.Format = "N2";
      dataGridViewCellStyle2.NullValue = null;
      this.wyn_liczba.DefaultCellStyle = dataGridViewCellStyle2;
      this.wyn_liczba.HeaderText = "Wynik liczbowy";
      this.wyn_liczba.Name = "wyn_liczba";
      this.wyn_liczba.Width = 70;
      // 
      // wyn_unit
      // 
      this.wyn_unit.DataPropertyName = "wyn_unit";
      this.wyn_unit.HeaderText = "Jednostka";
      this.wyn_unit.Name = "wyn_unit";
      // 
      // wyn_tekst
      // 
      this.wyn_tekst.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.wyn_tekst.DataPropertyName = "wyn_tekst";
      this.wyn_tekst.HeaderText = "Opis słowny";
      this.wyn_tekst.Name = "wyn_tekst";
      // 
      // wyn_status
      // 
      this.wyn_status.DataPropertyName = "wyn_status";
      this.wyn_status.FalseValue = "N";
      this.wyn_status.HeaderText = "Zatwierdzony";
      this.wyn_status.Name = "wyn_status";
      this.wyn_status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.wyn_status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.wyn_status.TrueValue = "T";
      this.wyn_status.Width = 75;
      // 
      // wyn_bad_id
      // 
      this.wyn_bad_id.DataPropertyName = "wyn_bad_id";
      this.wyn_bad_id.HeaderText = "wyn_bad_id";
      this.wyn_bad_id.Name = "wyn_bad_id";
      this.wyn_bad_id.Visible = false;
      // 
      // wyn_nor_id
      // 
      this.wyn_nor_id.DataPropertyName = "wyn_nor_id";
      this.wyn_nor_id.HeaderText = "wyn_nor_id";
      this.wyn_nor_id.Name = "wyn_nor_id";
      this.wyn_nor_id.Visible = false;
      // 
      // bad_mat_id
      // 
      this.bad_mat_id.DataPropertyName = "bad_mat_id";
      this.bad_mat_id.HeaderText = "bad_mat_id";
      this.bad_mat_id.Name = "bad_mat_id";
      this.bad_mat_id.Visible = false;
      // 
      // wyn_ser_id
      // 
      this.wyn_ser_id.DataPropertyName = "wyn_ser_id";
      this.wyn_ser_id.HeaderText = "wyn_ser_id";
      this.wyn_ser_id.Name = "wyn_ser_id";
      this.wyn_ser_id.Visible = false;
      // 
      // nor_low
      // 
      this.nor_low.DataPropertyName = "nor_low";
      this.nor_low.HeaderText = "Próg dolny normy";
      this.nor_low.Name = "nor_low";
      this.nor_low.ReadOnly = true;
      // 
      // nor_high
      // 
      this.nor_high.DataPropertyName = "nor_high";
      this.nor_high.HeaderText = "Próg górny normy";
      this.nor_high.Name = "nor_high";
      this.nor_high.ReadOnly = true;
      // 
      // wyn_data
      // 
      this.wyn_data.HeaderText = "wyn_data";
      this.wyn_data.Name = "wyn_data";
      this.wyn_data.Visible = false;
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel1.Controls.Add(this.partCheckBox);
      this.panel1.Controls.Add(this.skButton);
      this.panel1.Controls.Add(this.printButton);
      this.panel1.Controls.Add(this.maszButton);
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
      this.panel1.Size = new System.Drawing.Size(844, 84);
      this.panel1.TabIndex = 2;
      // 
      // partCheckBox
      // 
      this.partCheckBox.AutoSize = true;
      this.partCheckBox.Checked = true;
      this.partCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.partCheckBox.Location = new System.Drawing.Point(199, 53);
      this.partCheckBox.Name = "partCheckBox";
      this.partCheckBox.Size = new System.Drawing.Size(87, 17);
      this.partCheckBox.TabIndex = 17;
      this.partCheckBox.Text = "Przewarzane";
      this.partCheckBox.UseVisualStyleBackColor = true;
      // 
      // skButton
      // 
      this.skButton.Location = new System.Drawing.Point(629, 54);
      this.skButton.Name = "skButton";
      this.skButton.Size = new System.Drawing.Size(208, 23);
      this.skButton.TabIndex = 15;
      this.skButton.Text = "F5 - Szczegóły zlecenia";
      this.skButton.UseVisualStyleBackColor = true;
      this.skButton.Click += new System.EventHandler(this.skButton_Click_1);
      // 
      // printButton
      // 
      this.printButton.Location = new System.Drawing.Point(629, 28);
      this.printButton.Name = "printButton";
      this.printButton.Size = new System.Drawing.Size(208, 23);
      this.printButton.TabIndex = 14;
      this.printButton.Text = "F3 - Drukuj wyniki serii";
      this.printButton.UseVisualStyleBackColor = true;
      this.printButton.Click += new System.EventHandler(this.printButton_Click);
      // 
      // maszButton
      // 
      this.maszButton.Location = new System.Drawing.Point(454, 54);
      this.maszButton.Name = "maszButton";
      this.maszButton.Size = new System.Drawing.Size(169, 23);
      this.maszButton.TabIndex = 13;
      this.maszButton.Text = "Wybierz aparat...";
      this.maszButton.UseVisualStyleBackColor = true;
      this.maszButton.Click += new System.EventHandler(this.maszButton_Click_1);
      // 
      // CanceledCheckBox
      // 
      this.CanceledCheckBox.AutoSize = true;
      this.CanceledCheckBox.Location = new System.Drawing.Point(355, 53);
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
      this.FinishedCheckBox.Location = new System.Drawing.Point(355, 31);
      this.FinishedCheckBox.Name = "FinishedCheckBox";
      this.FinishedCheckBox.Size = new System.Drawing.Size(90, 17);
      this.FinishedCheckBox.TabIndex = 11;
      this.FinishedCheckBox.Text = "Zatwierdzone";
      this.FinishedCheckBox.UseVisualStyleBackColor = true;
      // 
      // NewCheckBox
      // 
      this.NewCheckBox.AutoSize = true;
      this.NewCheckBox.Checked = true;
      this.NewCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.NewCheckBox.Location = new System.Drawing.Point(199, 31);
      this.NewCheckBox.Name = "NewCheckBox";
      this.NewCheckBox.Size = new System.Drawing.Size(104, 17);
      this.NewCheckBox.TabIndex = 10;
      this.NewCheckBox.Text = "Niezatwierdzone";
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
      this.DataDo.TextChanged += new System.EventHandler(this.DataDo_TextChanged);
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
      this.dbNavigator.AddNewItem = this.AddButton;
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
      this.dbNavigator.Size = new System.Drawing.Size(844, 25);
      this.dbNavigator.TabIndex = 5;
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
      this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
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
      this.bindingNavigatorDeleteItem.Visible = false;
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
      this.exeQueryButton.Text = "Wykonaj zapytanie";
      this.exeQueryButton.Click += new System.EventHandler(this.exeQueryButton_Click);
      // 
      // entQueryButton
      // 
      this.entQueryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.entQueryButton.Image = ((System.Drawing.Image)(resources.GetObject("entQueryButton.Image")));
      this.entQueryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.entQueryButton.Name = "entQueryButton";
      this.entQueryButton.Size = new System.Drawing.Size(23, 22);
      this.entQueryButton.Text = "Tryb zapytań";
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
      this.commitButton.Text = "Zapamiętaj zmiany";
      this.commitButton.Click += new System.EventHandler(this.commitButton_Click);
      // 
      // exitButton
      // 
      this.exitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.exitButton.Image = ((System.Drawing.Image)(resources.GetObject("exitButton.Image")));
      this.exitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.exitButton.Name = "exitButton";
      this.exitButton.Size = new System.Drawing.Size(23, 22);
      this.exitButton.Text = "Wyjdź";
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
      this.dolnyPanel.Controls.Add(this.newSerButton);
      this.dolnyPanel.Controls.Add(this.zatwierdzButton);
      this.dolnyPanel.Controls.Add(this.closeButton);
      this.dolnyPanel.Controls.Add(this.saveButton);
      this.dolnyPanel.Controls.Add(this.odznaczButton);
      this.dolnyPanel.Controls.Add(this.zaznaczButton);
      this.dolnyPanel.Location = new System.Drawing.Point(4, 435);
      this.dolnyPanel.Name = "dolnyPanel";
      this.dolnyPanel.Size = new System.Drawing.Size(843, 26);
      this.dolnyPanel.TabIndex = 3;
      // 
      // mwButton
      // 
      this.mwButton.Enabled = false;
      this.mwButton.Location = new System.Drawing.Point(389, 0);
      this.mwButton.Name = "mwButton";
      this.mwButton.Size = new System.Drawing.Size(98, 23);
      this.mwButton.TabIndex = 10;
      this.mwButton.Text = "F2 - podpowiedzi";
      this.mwButton.UseVisualStyleBackColor = true;
      this.mwButton.Click += new System.EventHandler(this.mwButton_Click);
      // 
      // newSerButton
      // 
      this.newSerButton.Location = new System.Drawing.Point(281, 0);
      this.newSerButton.Name = "newSerButton";
      this.newSerButton.Size = new System.Drawing.Size(105, 23);
      this.newSerButton.TabIndex = 5;
      this.newSerButton.Text = "Insert - Nowa seria";
      this.newSerButton.UseVisualStyleBackColor = true;
      this.newSerButton.Visible = false;
      this.newSerButton.Click += new System.EventHandler(this.newSerButton_Click);
      // 
      // zatwierdzButton
      // 
      this.zatwierdzButton.Location = new System.Drawing.Point(115, 0);
      this.zatwierdzButton.Name = "zatwierdzButton";
      this.zatwierdzButton.Size = new System.Drawing.Size(160, 23);
      this.zatwierdzButton.TabIndex = 4;
      this.zatwierdzButton.Text = "F1 - Zatwierdź zlecenie";
      this.zatwierdzButton.UseVisualStyleBackColor = true;
      this.zatwierdzButton.Click += new System.EventHandler(this.zatwierdzButton_Click);
      // 
      // closeButton
      // 
      this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.closeButton.Location = new System.Drawing.Point(752, 0);
      this.closeButton.Name = "closeButton";
      this.closeButton.Size = new System.Drawing.Size(88, 23);
      this.closeButton.TabIndex = 3;
      this.closeButton.Text = "Esc - wyjście";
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
      // odznaczButton
      // 
      this.odznaczButton.Location = new System.Drawing.Point(489, 0);
      this.odznaczButton.Name = "odznaczButton";
      this.odznaczButton.Size = new System.Drawing.Size(115, 23);
      this.odznaczButton.TabIndex = 1;
      this.odznaczButton.Text = "Odznacz wszystkie";
      this.odznaczButton.UseVisualStyleBackColor = true;
      this.odznaczButton.Click += new System.EventHandler(this.odznaczButton_Click);
      // 
      // zaznaczButton
      // 
      this.zaznaczButton.Location = new System.Drawing.Point(607, 0);
      this.zaznaczButton.Name = "zaznaczButton";
      this.zaznaczButton.Size = new System.Drawing.Size(141, 23);
      this.zaznaczButton.TabIndex = 0;
      this.zaznaczButton.Text = "F8 - Zaznacz wszystkie";
      this.zaznaczButton.UseVisualStyleBackColor = true;
      this.zaznaczButton.Click += new System.EventHandler(this.zaznaczButton_Click);
      // 
      // pTimer
      // 
      this.pTimer.Tick += new System.EventHandler(this.pTimer_Tick);
      // 
      // WynMaszForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(848, 486);
      this.Controls.Add(this.dolnyPanel);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.statusStrip1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Name = "WynMaszForm";
      this.Text = "Baza z wybranego aparatu";
      this.Load += new System.EventHandler(this.WynMaszForm_Load);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WynMaszForm_FormClosed);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WynMaszForm_FormClosing);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WynMaszForm_KeyDown);
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.serGridView)).EndInit();
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.wynGridView)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).EndInit();
      this.dbNavigator.ResumeLayout(false);
      this.dbNavigator.PerformLayout();
      this.dolnyPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion
		public static WynMaszForm GetWynMaszFormInstance()
		{
			if (m_WynMaszForm == null) m_WynMaszForm = new WynMaszForm();
			return m_WynMaszForm;
		}
	}
}
