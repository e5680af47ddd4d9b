/*
 * Edits contractor rows from table kontrahenci in the upper grid and, below it, the attribute rows
 * from view v_kontrahenci_at for whichever contractor row is current. Each grid has its own
 * DataSet, and both are kept in dsets so that change checks and commits cover both. The form is
 * used as a single instance: GetKartaOsobyInstance creates it, SetDb must run before anything
 * loads, and FormClosed releases it. current_grid, current_DS and current_DT follow the grid last
 * entered, and query mode, commit reloads and the navigator all act on that grid. F11 turns the
 * grid's empty new row into a row of conditions, F12 turns those conditions into LIKE clauses and
 * reloads, F4 commits and Esc closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SQLite;


namespace MelviRia
{
	public class KartaOsoby :Form
	{
	    /// <summary>
	    /// The open instance, or null; FormClosed resets it so the next GetKartaOsobyInstance call
	    /// builds a fresh form.
	    /// </summary>
	    static KartaOsoby m_KartaOsoby = null;
         
         /// <summary>
         /// Assigned only in SetDb; every load and commit goes through it.
         /// </summary>
         Db db;
         /// <summary>
         /// Replaced by a new DataSet on each LoadData, so anything holding the old reference
         /// (dsets[0], current_DS) must be re-pointed after a load.
         /// </summary>
         DataSet DS = new DataSet();
         DataTable DT = new DataTable();
         BindingSource kBindingSource = new BindingSource();

         /// <summary>
         /// Attribute rows of the contractor in loaded_k_id; replaced on each atLoadData.
         /// </summary>
         DataSet atDS = new DataSet();
         DataTable atDT = new DataTable();

         BindingSource atBindingSource = new BindingSource();

         /// <summary>
         /// True between EnterQuery and EndQuery, while the current grid's row holds query
         /// conditions instead of data; commits, client filters and new-row defaults are skipped
         /// then.
         /// </summary>
         bool queryMode = false;
         /// <summary>
         /// SQL condition built by ExecuteQuery for the next load; atLoadData clears it after use,
         /// LoadData does not.
         /// </summary>
         string filter = "";
         
         /// <summary>
         /// When true, the grids are locked, the edit buttons are hidden and CanContinue asks
         /// nothing.
         /// </summary>
         bool read_only = false;
         /// <summary>
         /// Slot 0 holds the contractor DataSet and slot 1 the attribute DataSet; LoadData and
         /// atLoadData rewrite their slot because they replace the DataSet.
         /// </summary>
         public DataSet[] dsets = new DataSet[2];        
         public List<DataGridView> grids = new List<DataGridView>();


         /// <summary>
         /// k_id whose attributes atDS holds; an empty string means none, and atLoadData then
         /// clears and disables the attribute grid.
         /// </summary>
         string loaded_k_id = "";
         string m_caption = "Kontrahenci";

         /// <summary>
         /// Set by ExecuteQuery around its reload so that CanContinue does not prompt during it.
         /// </summary>
         bool dont_ask = false;

        /// <summary>
        /// The grid that was entered last; EnterQuery, ExecuteQuery, EndQuery and Commit's reload
        /// all work on it.
        /// </summary>
        DataGridView current_grid;
        DataSet current_DS;       
        DataTable current_DT;

        private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Builds only the controls; no data is loaded until SetDb is called.
		/// </summary>
		public KartaOsoby()
		{
			InitializeComponent();

		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Lays out the navigator, filter boxes, both grids and the buttons and wires their events;
		/// KeyPreview lets KartaOsoby_KeyDown see F4, F11, F12 and Esc before the focused grid
		/// does, and the k_status check box stores "T" or "N".
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KartaOsoby));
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
            this.filtrPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelSymbol = new System.Windows.Forms.Label();
            this.FiltrKodTextBox = new System.Windows.Forms.TextBox();
            this.FiltrNazwaTextBox = new System.Windows.Forms.TextBox();
            this.FiltrSymbolTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.atGridView = new System.Windows.Forms.DataGridView();
            this.kt_at_typ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kt_at_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kt_k_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kt_at_nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kt_val = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dolnyPanel = new System.Windows.Forms.Panel();
            this.closeButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.k_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.k_nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.k_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.k_kod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.p_ur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.p_plec = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.k_status = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.p_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).BeginInit();
            this.dbNavigator.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.filtrPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.atGridView)).BeginInit();
            this.dolnyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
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
            this.splitContainer1.Panel1.Controls.Add(this.filtrPanel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.atGridView);
            this.splitContainer1.Size = new System.Drawing.Size(714, 425);
            this.splitContainer1.SplitterDistance = 344;
            this.splitContainer1.TabIndex = 2;
            // 
            // filtrPanel
            // 
            this.filtrPanel.Controls.Add(this.label3);
            this.filtrPanel.Controls.Add(this.label2);
            this.filtrPanel.Controls.Add(this.labelSymbol);
            this.filtrPanel.Controls.Add(this.FiltrKodTextBox);
            this.filtrPanel.Controls.Add(this.FiltrNazwaTextBox);
            this.filtrPanel.Controls.Add(this.FiltrSymbolTextBox);
            this.filtrPanel.Controls.Add(this.label1);
            this.filtrPanel.Location = new System.Drawing.Point(3, 4);
            this.filtrPanel.Name = "filtrPanel";
            this.filtrPanel.Size = new System.Drawing.Size(703, 43);
            this.filtrPanel.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(405, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Kod";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(110, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Nazwa";
            // 
            // labelSymbol
            // 
            this.labelSymbol.AutoSize = true;
            this.labelSymbol.Location = new System.Drawing.Point(43, 4);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Size = new System.Drawing.Size(41, 13);
            this.labelSymbol.TabIndex = 4;
            this.labelSymbol.Text = "Symbol";
            // 
            // FiltrKodTextBox
            // 
            this.FiltrKodTextBox.Location = new System.Drawing.Point(408, 20);
            this.FiltrKodTextBox.Name = "FiltrKodTextBox";
            this.FiltrKodTextBox.Size = new System.Drawing.Size(100, 20);
            this.FiltrKodTextBox.TabIndex = 3;
            this.FiltrKodTextBox.TextChanged += new System.EventHandler(this.FiltrKodTextBox_TextChanged);
            // 
            // FiltrNazwaTextBox
            // 
            this.FiltrNazwaTextBox.Location = new System.Drawing.Point(112, 20);
            this.FiltrNazwaTextBox.Name = "FiltrNazwaTextBox";
            this.FiltrNazwaTextBox.Size = new System.Drawing.Size(290, 20);
            this.FiltrNazwaTextBox.TabIndex = 2;
            this.FiltrNazwaTextBox.TextChanged += new System.EventHandler(this.FiltrNazwaTextBox_TextChanged);
            // 
            // FiltrSymbolTextBox
            // 
            this.FiltrSymbolTextBox.Location = new System.Drawing.Point(43, 20);
            this.FiltrSymbolTextBox.Name = "FiltrSymbolTextBox";
            this.FiltrSymbolTextBox.Size = new System.Drawing.Size(63, 20);
            this.FiltrSymbolTextBox.TabIndex = 1;
            this.FiltrSymbolTextBox.TextChanged += new System.EventHandler(this.FiltrSymbolTextBox_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Filtry";
            // 
            // atGridView
            // 
            this.atGridView.AllowUserToAddRows = false;
            this.atGridView.AllowUserToDeleteRows = false;
            this.atGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.atGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.atGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.atGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.atGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.kt_at_typ,
            this.kt_at_id,
            this.kt_k_id,
            this.kt_at_nazwa,
            this.kt_val});
            this.atGridView.Location = new System.Drawing.Point(0, 3);
            this.atGridView.Name = "atGridView";
            this.atGridView.Size = new System.Drawing.Size(714, 71);
            this.atGridView.TabIndex = 0;
            this.atGridView.Enter += new System.EventHandler(this.atGridView_Enter);
            this.atGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.atGridView_RowEnter);
            this.atGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.atGridView_CellDoubleClick);
            this.atGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.atGridView_CellValidating);
            // 
            // kt_at_typ
            // 
            this.kt_at_typ.DataPropertyName = "at_typ";
            this.kt_at_typ.HeaderText = "Typ atrybutu";
            this.kt_at_typ.Name = "kt_at_typ";
            this.kt_at_typ.Visible = false;
            // 
            // kt_at_id
            // 
            this.kt_at_id.DataPropertyName = "at_id";
            this.kt_at_id.HeaderText = "qcbad_id";
            this.kt_at_id.Name = "kt_at_id";
            this.kt_at_id.ReadOnly = true;
            this.kt_at_id.Visible = false;
            // 
            // kt_k_id
            // 
            this.kt_k_id.DataPropertyName = "k_id";
            this.kt_k_id.HeaderText = "qcbad_bad_id";
            this.kt_k_id.Name = "kt_k_id";
            this.kt_k_id.ReadOnly = true;
            this.kt_k_id.Visible = false;
            // 
            // kt_at_nazwa
            // 
            this.kt_at_nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.kt_at_nazwa.DataPropertyName = "at_nazwa";
            this.kt_at_nazwa.HeaderText = "Atrybut";
            this.kt_at_nazwa.Name = "kt_at_nazwa";
            this.kt_at_nazwa.ReadOnly = true;
            this.kt_at_nazwa.Width = 64;
            // 
            // kt_val
            // 
            this.kt_val.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.kt_val.DataPropertyName = "kt_val";
            this.kt_val.HeaderText = "Wartość atrybutu";
            this.kt_val.Name = "kt_val";
            // 
            // dolnyPanel
            // 
            this.dolnyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dolnyPanel.Controls.Add(this.closeButton);
            this.dolnyPanel.Controls.Add(this.saveButton);
            this.dolnyPanel.Location = new System.Drawing.Point(3, 453);
            this.dolnyPanel.Name = "dolnyPanel";
            this.dolnyPanel.Size = new System.Drawing.Size(711, 29);
            this.dolnyPanel.TabIndex = 3;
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
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.k_id,
            this.k_symbol,
            this.k_nazwa,
            this.k_kod,
            this.k_status});
            this.dataGridView1.Location = new System.Drawing.Point(3, 50);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(703, 291);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.Enter += new System.EventHandler(this.dataGridView1_Enter);
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter_1);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            // 
            // k_id
            // 
            this.k_id.DataPropertyName = "k_id";
            this.k_id.Frozen = true;
            this.k_id.HeaderText = "k_id";
            this.k_id.Name = "k_id";
            this.k_id.Visible = false;
            this.k_id.Width = 5;
            // 
            // k_nazwa
            // 
            this.k_nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.k_nazwa.DataPropertyName = "k_nazwa";
            this.k_nazwa.HeaderText = "Nazwa";
            this.k_nazwa.Name = "k_nazwa";
            // 
            // k_symbol
            // 
            this.k_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.k_symbol.DataPropertyName = "k_symbol";
            this.k_symbol.HeaderText = "Symbol";
            this.k_symbol.Name = "k_symbol";
            this.k_symbol.Width = 51;
            // 
            // k_kod
            // 
            this.k_kod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.k_kod.DataPropertyName = "k_kod";
            this.k_kod.HeaderText = "Kod";
            this.k_kod.Name = "k_kod";
            this.k_kod.Width = 83;
            // 
            // p_ur
            // 
            this.p_ur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.p_ur.DataPropertyName = "p_ur";
            this.p_ur.HeaderText = "Data ur.";
            this.p_ur.Name = "p_ur";
            this.p_ur.Width = 70;
            // 
            // p_plec
            // 
            this.p_plec.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.p_plec.DataPropertyName = "p_plec";
            this.p_plec.HeaderText = "Płeć";
            this.p_plec.Items.AddRange(new object[] {
            "M",
            "K",
            "N"});
            this.p_plec.Name = "p_plec";
            this.p_plec.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.p_plec.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.p_plec.Width = 55;
            // 
            // k_status
            // 
            this.k_status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.k_status.DataPropertyName = "k_status";
            this.k_status.FalseValue = "N";
            this.k_status.HeaderText = "Akt";
            this.k_status.Name = "k_status";
            this.k_status.TrueValue = "T";
            this.k_status.Width = 29;
            // 
            // p_time
            // 
            this.p_time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.p_time.DataPropertyName = "p_time";
            this.p_time.HeaderText = "Data modyfikacji";
            this.p_time.Name = "p_time";
            this.p_time.ReadOnly = true;
            this.p_time.Visible = false;
            this.p_time.Width = 110;
            // 
            // KartaOsoby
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
            this.Name = "KartaOsoby";
            this.Text = "Kontrahenci";
            this.Load += new System.EventHandler(this.KartaOsoby_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.KartaOsoby_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KartaOsoby_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KartaOsoby_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).EndInit();
            this.dbNavigator.ResumeLayout(false);
            this.dbNavigator.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.filtrPanel.ResumeLayout(false);
            this.filtrPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.atGridView)).EndInit();
            this.dolnyPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        private System.Windows.Forms.StatusStrip statusStrip1;
      	
		/// <summary>
		/// Rebound by each grid's Enter handler to that grid's BindingSource.
		/// </summary>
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
        private System.Windows.Forms.ToolStripButton commitButton;
        private System.Windows.Forms.ToolStripButton exitButton;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripButton entQueryButton;
        private System.Windows.Forms.ToolStripButton exeQueryButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel dolnyPanel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.DataGridView atGridView;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn kt_at_typ;
        private System.Windows.Forms.DataGridViewTextBoxColumn kt_at_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn kt_k_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn kt_at_nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn kt_val;
        private System.Windows.Forms.Panel filtrPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox FiltrSymbolTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelSymbol;
        private System.Windows.Forms.TextBox FiltrKodTextBox;
        private System.Windows.Forms.TextBox FiltrNazwaTextBox;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn k_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn k_nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn k_symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn k_kod;
        private System.Windows.Forms.DataGridViewTextBoxColumn p_ur;
        private System.Windows.Forms.DataGridViewComboBoxColumn p_plec;
        private System.Windows.Forms.DataGridViewCheckBoxColumn k_status;
        private System.Windows.Forms.DataGridViewTextBoxColumn p_time;

        /// <summary>
        /// Returns the open form or makes a new one; a new one still needs SetDb before it shows
        /// data.
        /// </summary>
        public static KartaOsoby GetKartaOsobyInstance()
        {
            if (m_KartaOsoby == null) m_KartaOsoby = new KartaOsoby();
            return m_KartaOsoby;
        }

        /// <summary>
        /// Reloads the grid with the given Name; any other name does nothing.
        /// </summary>
        public void callbackLoadData(string Name)
        {
            switch (Name)
            {
                case "dataGridView1":
                    LoadData();
                    break;
                case "atGridView":
                    atLoadData();
                    break;
            }
        }

        /// <summary>
        /// Reruns the Enter handler of current_grid so that the binding sources, the navigator and
        /// current_DS/current_DT point at the tables just reloaded.
        /// </summary>
        public void callbackGridEnter(object sender, EventArgs e)
        {
            switch (current_grid.Name)
            {
                case "dataGridView1":
                    dataGridView1_Enter(sender, e);
                    break;
                case "atGridView":
                    atGridView_Enter(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Needs SetDb to have filled both slots of dsets.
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
        /// Validate first pushes pending cell edits into the tables. Each changed DataSet is sent
        /// to db, and the contractor set uses DoCommit while the other uses DoCommitKt. On success
        /// the changes are accepted, and on failure they are rejected, so the user's edits are
        /// dropped. If data_refresh is true, the grid picked here is reloaded.
        /// </summary>
        private bool Commit(bool data_refresh)
        {
            this.Validate();
            bool ok = true;
            foreach (DataSet ds in dsets)
            {
                if (ds.HasChanges())
                {
                    try
                    {
                        if (ds == DS) ok = db.DoCommit(ds); else ok = db.DoCommitKt(ds);
                        if (ok) ds.AcceptChanges(); else ds.RejectChanges();
                        // Picks which grid to reload. If both sets changed, DS comes first and
                        // sets dataGridView1, and the atDS branch then fails its check, so only
                        // the contractor list is reloaded.
                        if (ds == DS)
                        {
                            current_grid = dataGridView1;
                        }
                        else if (ds == atDS && current_grid != dataGridView1)
                        {
                            current_grid = atGridView;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception shows a message and rejects only this set; a set committed
                        // earlier in the loop stays committed, and no reload happens.
                        string msg = ex.Message;
                        if (msg.Contains("unique")) msg = "Symbol i nazwa powinny być unikalne!";
                        Commo.Err(msg);
                        ds.RejectChanges();
                        return false;
                    }
                }
            }
            // Reload then re-enter, so the navigator and current_DS follow the new DataSet.
            if (data_refresh)
            {
                callbackLoadData(current_grid.Name);
                callbackGridEnter(null, null);
            }
            return ok;
        }

        /// <summary>
        /// Must run once before the form is used. LoadData rewrites dsets[0] itself, and
        /// current_grid is set only after the load.
        /// </summary>
        public void SetDb(Db _db)
        {
            db = _db;
            dsets[0] = DS;
            dsets[1] = atDS;
            grids.Add(dataGridView1);
            grids.Add(atGridView);
            LoadData();
            current_grid = dataGridView1;
            current_DS = DS;
            current_DT = DT;
        }

        /// <summary>
        /// Runs when a new contractor row is created. The new row has no k_id yet, so attributes
        /// are cleared; pending attribute edits are offered for commit first, because atDT.Clear
        /// would drop them.
        /// </summary>
        private void DT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            loaded_k_id = "";
            if (atDS.HasChanges())
            {
                if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
            }
            atDT.Clear();
            // In query mode the row is left empty because its cells become conditions; otherwise
            // it gets defaults: active "T", symbol and name "NN".
            if (!queryMode)
            {
                e.Row["k_status"] = "T";
                e.Row["k_symbol"] = "NN";
                e.Row["k_nazwa"] = "NN";
            }
        }

        private void atDT_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
        }

        private bool CanContinue()
        {
            return CanContinue(true);
        }

        /// <summary>
        /// Flushes edits and, if anything is pending, asks whether to commit. Only Cancel returns
        /// false; No goes on without committing.
        /// </summary>
        private bool CanContinue(bool data_refresh)
        {
            this.Validate();
            kBindingSource.EndEdit(); atBindingSource.EndEdit(); // Mono: Validate() leaves the row in edit, unsaved
            // Nothing is asked for a read-only form or while dont_ask is set (ExecuteQuery's reload).
            if (AnyHasChanges() && !read_only && !dont_ask)
            {
                DialogResult res = Commo.AskCommit(m_caption);
                if (res == DialogResult.Cancel) return false;
                if (res == DialogResult.Yes)
                {
                    Commit(data_refresh);
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the attribute rows for loaded_k_id. Pending attribute edits are committed with
        /// Commit(false), because a reload from inside Commit could call atLoadData again.
        /// </summary>
        public void atLoadData()
        {
            atBindingSource.EndEdit(); // Mono: leaving the grid leaves its row in edit, unsaved
            if (atDS.HasChanges())
            {
                if (Commo.AskCommitNoCancel("Zmiany") == DialogResult.Yes) Commit(false);
            }
            if (loaded_k_id.Length == 0)
            {
                atDS.Clear();
                atGridView.Enabled = false;
            }
            else
            {
                // For loaded_k_id "17" this is "...where k_id= 17", and with a filter it becomes
                // "...where k_id= 17 and  kt_val like 'A%' ".
                string SQL = "select at_id,at_typ,at_nazwa ,k_id,kt_val  from v_kontrahenci_at where k_id= " + loaded_k_id;
                // Only a filter built by a query on this grid is used; a query on the contractor
                // list names contractor columns.
                if (filter.Length > 1 && current_grid == atGridView) SQL = SQL + " and " + filter;
                atDS = db.LoadData(SQL);
                // AnyHasChanges and Commit read dsets, so the new DataSet must replace the old one
                // there.
                dsets[1] = atDS;
                atDT = atDS.Tables[0];
                atDT.TableName = "kontrahenci_at";
                if (atDT.Rows.Count == 0 && filter.Length > 0 && current_grid == atGridView)
                    MessageBox.Show(m_caption + ": Zapytanie nie znalazło elementów", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Cleared so that the next contractor selected shows all of its attributes.
                filter = "";
                atBindingSource.DataSource = atDT;
                atGridView.DataSource = atBindingSource;
                GridNewRow.Mend(atGridView); // Mono: F11 here types the query row into "*"
                atDT.TableNewRow += new DataTableNewRowEventHandler(atDT_TableNewRow);
            }
        }

        /// <summary>
        /// Reloads every contractor, ordered by k_symbol. A filter longer than one character is
        /// added as a WHERE clause; for example, filter " k_symbol like 'AB%' " gives "...from
        /// kontrahenci where  k_symbol like 'AB%'  order by k_symbol".
        /// </summary>
        public void LoadData()
        {
            string SQL = "select k_id,k_symbol,k_nazwa,k_status,k_kod from kontrahenci";
            if (filter.Length > 1) SQL = SQL + " where " + filter;
            SQL = SQL + " order by k_symbol";
            DS = db.LoadData(SQL);
            DT = DS.Tables[0];
            DT.TableName = "kontrahenci";
            dsets[0] = DS;
            // DT is a new table on each load, so the new-row handler has to be attached again
            // every time.
            DT.TableNewRow += new DataTableNewRowEventHandler(DT_TableNewRow);
            if (DT.Rows.Count == 0 && filter.Length > 0)
                MessageBox.Show("Zapytanie nie znalazło żadnego kontrahenta", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            kBindingSource.DataSource = DT;
            dbNavigator.BindingSource = kBindingSource;
            dataGridView1.DataSource = kBindingSource;
            GridNewRow.Mend(dataGridView1);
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
        /// Drops the condition row by clearing current_DS and restores the buttons that EnterQuery
        /// hid; the attribute grid goes back to no adding or deleting of rows.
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
            }
            else
            {
                if (current_grid == atGridView)
                {
                    atGridView.AllowUserToAddRows = false;
                    atGridView.AllowUserToDeleteRows = false;
                }
                else
                {
                    AddButton.Visible = true;
                    bindingNavigatorDeleteItem.Visible = true;
                }
                commitButton.Visible = true;
            }
            statusLabel.Text = "";
            AddButton.Enabled = false;
            entQueryButton.Enabled = true;
        }

        /// <summary>
        /// Asks to commit without a reload, since the grid is emptied right after.
        /// AllowUserToAddRows makes the empty new row the place where conditions are typed.
        /// </summary>
        private void EnterQuery()
        {
            if (!CanContinue(false)) return;
            filter = "";
            queryMode = true;
            current_grid.ReadOnly = false;
            current_DS.Clear();
            current_grid.Focus();
            // Attribute rows belong to a contractor who is no longer shown, so they are cleared as
            // well.
            if (current_grid == dataGridView1) atDS.Clear();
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

        /// <summary>
        /// Outside query mode it asks to commit and then reloads the current grid unfiltered. In
        /// query mode each non-empty cell of row 0 becomes "column like 'value'"; quotes are
        /// doubled, and no % is added, so a match is exact unless the user types %. Column 0 of the
        /// table is skipped.
        /// </summary>
        private void ExecuteQuery()
        {
            if (!queryMode)
                if (!CanContinue()) return;
            DataTable dt = current_DS.Tables[0];
            filter = "";
            // Taken before the reload, because Commit reached through atLoadData can reassign
            // current_grid.
            string gridName = current_grid.Name;
            if (queryMode)
            {
                this.Validate();
                for (int i = 1; i < dt.Columns.Count; i++)
                {
                    string column = dt.Columns[i].ColumnName;
                    // The cell is found by the column it shows: the attribute grid's columns are
                    // named apart from their data (kt_at_typ shows at_typ).
                    int cell = -1;
                    foreach (DataGridViewColumn c in current_grid.Columns) if (c.DataPropertyName == column) cell = c.Index;
                    if (current_grid.Rows[0].Cells[cell].Value != null)
                    {
                        string cond = current_grid.Rows[0].Cells[cell].Value.ToString();
                        if (cond.Length > 0)
                        {
                            cond = " " + column + " like '" + cond.Replace("'", "''") + "' ";
                            // With symbol "AB%" and kod "12", the filter becomes " k_symbol like
                            // 'AB%'  and  k_kod like '12' ".
                            if (filter.Length == 0) filter = cond; else filter = filter + " and " + cond;
                        }
                    }
                }
            }
            // Guarded so that clearing and reloading do not prompt to commit the condition row.
            dont_ask = true;
            EndQuery();
            callbackLoadData(gridName);
            callbackGridEnter(null, null);
            dont_ask = false;
            queryMode = false;
        }

        private void KartaOsoby_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_KartaOsoby = null;
        }

        /// <summary>
        /// In query mode, closing is cancelled and only the query is ended, so a first Esc leaves
        /// query mode and a second one closes. Otherwise Cancel keeps the form open, and No closes
        /// it without committing.
        /// </summary>
        private void KartaOsoby_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (queryMode)
            {
                MessageBox.Show("Anulowano zapytanie", "Katalog kontrahentów", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                EndQuery();
                e.Cancel = true;
            }
            else if (AnyHasChanges())
            {
                DialogResult res = Commo.AskCommit();
                if (res == DialogResult.Yes)
                {
                    Commit(false);
                }
                if (res == DialogResult.Cancel) e.Cancel = true;
            }
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            Close();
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
        /// Esc validates first, so an edit still in its cell counts in FormClosing's change check.
        /// F12 works both inside and outside query mode.
        /// </summary>
        private void KartaOsoby_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Validate();
                e.Handled = true;
                Close();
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
        /// A new or unsaved row has no k_id, so the attribute grid is disabled. Attributes reload
        /// only when the id changes, so re-entering the same row neither reloads nor prompts.
        /// </summary>
        private void dataGridView1_RowEnter_1(object sender, DataGridViewCellEventArgs e)
        {
            string id = "";
            if (dataGridView1.Rows[e.RowIndex].Cells["k_id"].Value != null)
            {
                id = dataGridView1.Rows[e.RowIndex].Cells["k_id"].Value.ToString();
            }
            if (id.Length == 0)
            {
                atGridView.Enabled = false;
            }
            else
            {
                atGridView.Enabled = true;
            }
            if (loaded_k_id != id)
            {
                loaded_k_id = id;
                atLoadData();
            }
        }

        /// <summary>
        /// Rebinds the navigator to the contractor list and makes it the current grid; adding and
        /// deleting are enabled only outside query mode.
        /// </summary>
        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);
            kBindingSource.DataSource = DT;
            dbNavigator.BindingSource = kBindingSource;
            dataGridView1.DataSource = kBindingSource;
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
        /// Attribute rows can't be added or deleted here, so the navigator's add and delete buttons
        /// are hidden while this grid is current.
        /// </summary>
        private void atGridView_Enter(object sender, EventArgs e)
        {
            Commo.LeaveGrid(current_grid);
            atBindingSource.DataSource = atDT;
            dbNavigator.BindingSource = atBindingSource;
            atGridView.DataSource = atBindingSource;
            current_grid = atGridView;
            current_DS = atDS;
            current_DT = atDT;
            if (!queryMode && !read_only)
            {
                AddButton.Visible = false;
                bindingNavigatorDeleteItem.Visible = false;
            }
            Commo.EnterGrid(current_grid);
        }

        private void atGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Does nothing in query mode, because the condition row is not data.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            if (!queryMode) Commit(true);
        }

        private void atGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Checks only kt_val cells, against the type in the row's hidden kt_at_typ cell, using
        /// Commo.CheckField. Empty values and rows with an empty type pass. A failed check cancels,
        /// so the cell stays in edit.
        /// </summary>
        private void atGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.FormattedValue == null) return;
            if (e.FormattedValue.ToString().Length == 0) return;
            string val = e.FormattedValue.ToString();
            string columnName = "";
            try
            {
                columnName = atGridView.Columns[e.ColumnIndex].Name.ToString();
            }
            catch (Exception)
            {
                return;
            }
            if (columnName.Equals("kt_val"))
            {
                string fieldType = atGridView.Rows[e.RowIndex].Cells["kt_at_typ"].Value.ToString();
                if (fieldType.Length > 0)
                    if (!Commo.CheckField(val, fieldType)) e.Cancel = true;
            }
        }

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
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Leaves 50 pixels on each side of the primary working area; a 1920x1040 area gives a
        /// 1820x940 window.
        /// </summary>
        private void KartaOsoby_Load(object sender, EventArgs e)
        {
            this.Top = 50;
            this.Left = 50;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width - 100;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height - 100;
        }

        /// <summary>
        /// Filters the loaded rows through kBindingSource without going to the database, and each
        /// field is matched as a prefix. Symbol "AB" and kod "7" give "k_symbol like 'AB%' and
        /// k_kod like '7%' ". With all three boxes empty the filter is "", which shows every row.
        /// </summary>
        private void Filtry()
        {
            if (queryMode) return;
            string symbol = FiltrSymbolTextBox.Text.Replace("'", "''");
            string nazwa = FiltrNazwaTextBox.Text.Replace("'", "''");
            string kod = FiltrKodTextBox.Text.Replace("'", "''");
            string f = "";
            if (symbol.Length > 0) f = "k_symbol like '" + symbol + "%'";
            if (nazwa.Length > 0)
            {
                if (f.Length > 0) f += " and ";
                f = f + "k_nazwa like '" + nazwa + "%'";
            }
            if (kod.Length > 0)
            {
                if (f.Length > 0) f += " and ";
                f = f + "k_kod like '" + kod + "%' ";
            }
            kBindingSource.Filter = f;
        }

        /// <summary>
        /// Each keystroke in any of the three boxes rebuilds the whole filter.
        /// </summary>
        private void FiltrSymbolTextBox_TextChanged(object sender, EventArgs e)
        {
            Filtry();
        }

        private void FiltrNazwaTextBox_TextChanged(object sender, EventArgs e)
        {
            Filtry();
        }

        private void FiltrKodTextBox_TextChanged(object sender, EventArgs e)
        {
            Filtry();
        }

    }
	
}
