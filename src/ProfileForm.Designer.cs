namespace MelviRia
{
    partial class ProfileForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileForm));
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
            this.pro_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pro_lp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pro_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pro_nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pro_typ = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.pro_status = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ampLabel = new System.Windows.Forms.Label();
            this.ampGridView = new System.Windows.Forms.DataGridView();
            this.amp_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amp_pro_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amp_prot_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amp_val = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsp_prot_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.proButton = new System.Windows.Forms.Button();
            this.ppGridView = new System.Windows.Forms.DataGridView();
            this.pp_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pp_main_pro_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pp_sub_pro_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsp_sub_pro_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.badButton = new System.Windows.Forms.Button();
            this.badGridView = new System.Windows.Forms.DataGridView();
            this.bp_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bp_bad_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bp_pro_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsp_bad_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dolnyPanel = new System.Windows.Forms.Panel();
            this.closeButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).BeginInit();
            this.dbNavigator.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ampGridView)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppGridView)).BeginInit();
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
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(714, 425);
            this.splitContainer1.SplitterDistance = 157;
            this.splitContainer1.TabIndex = 2;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pro_id,
            this.pro_lp,
            this.pro_symbol,
            this.pro_nazwa,
            this.pro_typ,
            this.pro_status});
            this.dataGridView1.Location = new System.Drawing.Point(3, 3);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(699, 151);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter_1);
            this.dataGridView1.Enter += new System.EventHandler(this.dataGridView1_Enter);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // pro_id
            // 
            this.pro_id.DataPropertyName = "pro_id";
            this.pro_id.HeaderText = "id";
            this.pro_id.Name = "pro_id";
            this.pro_id.Visible = false;
            // 
            // pro_lp
            // 
            this.pro_lp.DataPropertyName = "pro_lp";
            this.pro_lp.HeaderText = "L.p.";
            this.pro_lp.Name = "pro_lp";
            this.pro_lp.Width = 35;
            // 
            // pro_symbol
            // 
            this.pro_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.pro_symbol.DataPropertyName = "pro_symbol";
            this.pro_symbol.HeaderText = "Symbol";
            this.pro_symbol.Name = "pro_symbol";
            this.pro_symbol.Width = 65;
            // 
            // pro_nazwa
            // 
            this.pro_nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.pro_nazwa.DataPropertyName = "pro_nazwa";
            this.pro_nazwa.HeaderText = "Nazwa";
            this.pro_nazwa.Name = "pro_nazwa";
            // 
            // pro_typ
            // 
            this.pro_typ.DataPropertyName = "pro_typ";
            this.pro_typ.HeaderText = "Typ";
            this.pro_typ.Items.AddRange(new object[] {
            "BADANIE",
            "PROFIL",
            "GRUPA"});
            this.pro_typ.Name = "pro_typ";
            this.pro_typ.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.pro_typ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // pro_status
            // 
            this.pro_status.DataPropertyName = "pro_status";
            this.pro_status.FalseValue = "N";
            this.pro_status.HeaderText = "Akt.";
            this.pro_status.Name = "pro_status";
            this.pro_status.TrueValue = "T";
            this.pro_status.Width = 35;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer2.Location = new System.Drawing.Point(12, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.ampLabel);
            this.splitContainer2.Panel1.Controls.Add(this.ampGridView);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(690, 258);
            this.splitContainer2.SplitterDistance = 346;
            this.splitContainer2.TabIndex = 1;
            // 
            // ampLabel
            // 
            this.ampLabel.AutoSize = true;
            this.ampLabel.Location = new System.Drawing.Point(3, 8);
            this.ampLabel.Name = "ampLabel";
            this.ampLabel.Size = new System.Drawing.Size(188, 13);
            this.ampLabel.TabIndex = 1;
            this.ampLabel.Text = "Konfiguracja w połączeniu z aparatem";
            this.toolTip1.SetToolTip(this.ampLabel, "Aktywne dla zapisanych BADAŃ");
            // 
            // ampGridView
            // 
            this.ampGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ampGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ampGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.ampGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ampGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.amp_id,
            this.amp_pro_id,
            this.amp_prot_id,
            this.amp_val,
            this.dsp_prot_symbol});
            this.ampGridView.Location = new System.Drawing.Point(3, 32);
            this.ampGridView.Name = "ampGridView";
            this.ampGridView.Size = new System.Drawing.Size(340, 223);
            this.ampGridView.TabIndex = 0;
            this.ampGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ampGridView_CellDoubleClick);
            this.ampGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ampGridView_RowEnter);
            this.ampGridView.Enter += new System.EventHandler(this.ampGridView_Enter);
            this.ampGridView.EnabledChanged += new System.EventHandler(this.ampGridView_EnabledChanged);
            this.ampGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ampGridView_DataError);
            // 
            // amp_id
            // 
            this.amp_id.DataPropertyName = "amp_id";
            this.amp_id.HeaderText = "amp_id";
            this.amp_id.Name = "amp_id";
            this.amp_id.Visible = false;
            // 
            // amp_pro_id
            // 
            this.amp_pro_id.DataPropertyName = "amp_pro_id";
            this.amp_pro_id.HeaderText = "amp_pro_id";
            this.amp_pro_id.Name = "amp_pro_id";
            this.amp_pro_id.Visible = false;
            // 
            // amp_prot_id
            // 
            this.amp_prot_id.DataPropertyName = "amp_prot_id";
            this.amp_prot_id.HeaderText = "amp_prot_id";
            this.amp_prot_id.Name = "amp_prot_id";
            this.amp_prot_id.Visible = false;
            // 
            // amp_val
            // 
            this.amp_val.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.amp_val.DataPropertyName = "amp_val";
            this.amp_val.HeaderText = "Nazwa na aparacie";
            this.amp_val.Name = "amp_val";
            // 
            // dsp_prot_symbol
            // 
            this.dsp_prot_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dsp_prot_symbol.DataPropertyName = "dsp_prot_symbol";
            this.dsp_prot_symbol.HeaderText = "Symbol protokołu(lista)";
            this.dsp_prot_symbol.Name = "dsp_prot_symbol";
            this.dsp_prot_symbol.ToolTipText = "Lista podpowiedzi otwierana po dwukrotnym kliknięciu";
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.proButton);
            this.splitContainer3.Panel1.Controls.Add(this.ppGridView);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.badButton);
            this.splitContainer3.Panel2.Controls.Add(this.badGridView);
            this.splitContainer3.Size = new System.Drawing.Size(340, 258);
            this.splitContainer3.SplitterDistance = 163;
            this.splitContainer3.TabIndex = 0;
            // 
            // proButton
            // 
            this.proButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.proButton.Location = new System.Drawing.Point(3, 3);
            this.proButton.Name = "proButton";
            this.proButton.Size = new System.Drawing.Size(157, 23);
            this.proButton.TabIndex = 1;
            this.proButton.Text = "Dodaj profil";
            this.toolTip1.SetToolTip(this.proButton, "Aktywne dla zapisanych PROFILI i GRUP");
            this.proButton.UseVisualStyleBackColor = true;
            this.proButton.Click += new System.EventHandler(this.proButton_Click);
            // 
            // ppGridView
            // 
            this.ppGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ppGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ppGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.ppGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ppGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pp_id,
            this.pp_main_pro_id,
            this.pp_sub_pro_id,
            this.dsp_sub_pro_symbol});
            this.ppGridView.Location = new System.Drawing.Point(3, 32);
            this.ppGridView.Name = "ppGridView";
            this.ppGridView.Size = new System.Drawing.Size(157, 223);
            this.ppGridView.TabIndex = 0;
            this.ppGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ppGridView_CellDoubleClick);
            this.ppGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ppGridView_RowEnter);
            this.ppGridView.Enter += new System.EventHandler(this.ppGridView_Enter);
            this.ppGridView.EnabledChanged += new System.EventHandler(this.ppGridView_EnabledChanged);
            this.ppGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ppGridView_DataError);
            // 
            // pp_id
            // 
            this.pp_id.DataPropertyName = "pp_id";
            this.pp_id.HeaderText = "pp_id";
            this.pp_id.Name = "pp_id";
            this.pp_id.Visible = false;
            // 
            // pp_main_pro_id
            // 
            this.pp_main_pro_id.DataPropertyName = "pp_main_pro_id";
            this.pp_main_pro_id.HeaderText = "pp_main_prot_id";
            this.pp_main_pro_id.Name = "pp_main_pro_id";
            this.pp_main_pro_id.Visible = false;
            // 
            // pp_sub_pro_id
            // 
            this.pp_sub_pro_id.DataPropertyName = "pp_sub_pro_id";
            this.pp_sub_pro_id.HeaderText = "pp_sub_prot_id";
            this.pp_sub_pro_id.Name = "pp_sub_pro_id";
            this.pp_sub_pro_id.Visible = false;
            // 
            // dsp_sub_pro_symbol
            // 
            this.dsp_sub_pro_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dsp_sub_pro_symbol.DataPropertyName = "dsp_sub_pro_symbol";
            this.dsp_sub_pro_symbol.HeaderText = "Profil składowy";
            this.dsp_sub_pro_symbol.Name = "dsp_sub_pro_symbol";
            this.dsp_sub_pro_symbol.ReadOnly = true;
            // 
            // badButton
            // 
            this.badButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.badButton.Location = new System.Drawing.Point(3, 3);
            this.badButton.Name = "badButton";
            this.badButton.Size = new System.Drawing.Size(167, 23);
            this.badButton.TabIndex = 1;
            this.badButton.Text = "Dodaj badanie";
            this.toolTip1.SetToolTip(this.badButton, "Aktywne dla zapisanych profili");
            this.badButton.UseVisualStyleBackColor = true;
            this.badButton.Click += new System.EventHandler(this.badButton_Click);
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
            this.bp_id,
            this.bp_bad_id,
            this.bp_pro_id,
            this.dsp_bad_symbol});
            this.badGridView.Location = new System.Drawing.Point(3, 32);
            this.badGridView.Name = "badGridView";
            this.badGridView.Size = new System.Drawing.Size(167, 223);
            this.badGridView.TabIndex = 0;
            this.badGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.badGridView_CellDoubleClick);
            this.badGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.badGridView_RowEnter);
            this.badGridView.Enter += new System.EventHandler(this.badGridView_Enter);
            this.badGridView.EnabledChanged += new System.EventHandler(this.badGridView_EnabledChanged);
            this.badGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.badGridView_DataError);
            // 
            // bp_id
            // 
            this.bp_id.DataPropertyName = "bp_id";
            this.bp_id.HeaderText = "bp_id";
            this.bp_id.Name = "bp_id";
            this.bp_id.Visible = false;
            // 
            // bp_bad_id
            // 
            this.bp_bad_id.DataPropertyName = "bp_bad_id";
            this.bp_bad_id.HeaderText = "bp_bad_id";
            this.bp_bad_id.Name = "bp_bad_id";
            this.bp_bad_id.Visible = false;
            // 
            // bp_pro_id
            // 
            this.bp_pro_id.DataPropertyName = "bp_pro_id";
            this.bp_pro_id.HeaderText = "bp_pro_id";
            this.bp_pro_id.Name = "bp_pro_id";
            this.bp_pro_id.Visible = false;
            // 
            // dsp_bad_symbol
            // 
            this.dsp_bad_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dsp_bad_symbol.DataPropertyName = "dsp_bad_symbol";
            this.dsp_bad_symbol.HeaderText = "Badania wchodzące w skład profilu";
            this.dsp_bad_symbol.Name = "dsp_bad_symbol";
            this.dsp_bad_symbol.ReadOnly = true;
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
            // ProfileForm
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
            this.Name = "ProfileForm";
            this.Text = "Katalog profili";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProfileForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProfileForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProfileForm_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).EndInit();
            this.dbNavigator.ResumeLayout(false);
            this.dbNavigator.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ampGridView)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ppGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.badGridView)).EndInit();
            this.dolnyPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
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
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridView ampGridView;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.DataGridView ppGridView;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.DataGridView badGridView;
        private System.Windows.Forms.Panel dolnyPanel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button proButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn pp_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn pp_main_pro_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn pp_sub_pro_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn dsp_sub_pro_symbol;
        private System.Windows.Forms.Button badButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn bp_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn bp_bad_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn bp_pro_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn dsp_bad_symbol;
        private System.Windows.Forms.Label ampLabel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn pro_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn pro_lp;
        private System.Windows.Forms.DataGridViewTextBoxColumn pro_symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn pro_nazwa;
        private System.Windows.Forms.DataGridViewComboBoxColumn pro_typ;
        private System.Windows.Forms.DataGridViewCheckBoxColumn pro_status;
        private System.Windows.Forms.DataGridViewTextBoxColumn amp_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn amp_pro_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn amp_prot_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn amp_val;
        private System.Windows.Forms.DataGridViewTextBoxColumn dsp_prot_symbol;
        
    }
}
