namespace MelviRia
{
    partial class SkForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkForm));
            this.dolnyPanel = new System.Windows.Forms.Panel();
            this.prbButton = new System.Windows.Forms.Button();
            this.badButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.commitButton = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lekButton = new System.Windows.Forms.Button();
            this.lekTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.askGridView = new System.Windows.Forms.DataGridView();
            this.ask_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.at_typ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ask_at_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.at_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ask_sk_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.at_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ask_val = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.at_druk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.printButton = new System.Windows.Forms.Button();
            this.uwagiTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.kontrahentButton = new System.Windows.Forms.Button();
            this.kontrahentTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.statusButton = new System.Windows.Forms.Button();
            this.statusTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.patButton = new System.Windows.Forms.Button();
            this.dataTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.nrTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.plecTextBox = new System.Windows.Forms.TextBox();
            this.labelPlec = new System.Windows.Forms.Label();
            this.dataUrTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.peselTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.patTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label10 = new System.Windows.Forms.Label();
            this.prbGridView = new System.Windows.Forms.DataGridView();
            this.prb_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prb_sk_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prb_mat_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prb_sid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsp_mat_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prb_data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prb_uwagi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prb_profil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prb_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsp_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zlGridView = new System.Windows.Forms.DataGridView();
            this.zl_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zl_bad_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zl_pro_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zl_k_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zl_sk_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsp_symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsp_nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsp_k = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label11 = new System.Windows.Forms.Label();
            this.dbNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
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
            this.AddButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.scaleTimer = new System.Windows.Forms.Timer(this.components);
            this.dolnyPanel.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.askGridView)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prbGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zlGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).BeginInit();
            this.dbNavigator.SuspendLayout();
            this.SuspendLayout();
            // 
            // dolnyPanel
            // 
            this.dolnyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dolnyPanel.Controls.Add(this.prbButton);
            this.dolnyPanel.Controls.Add(this.badButton);
            this.dolnyPanel.Controls.Add(this.exitButton);
            this.dolnyPanel.Controls.Add(this.commitButton);
            this.dolnyPanel.Location = new System.Drawing.Point(2, 547);
            this.dolnyPanel.Name = "dolnyPanel";
            this.dolnyPanel.Size = new System.Drawing.Size(844, 44);
            this.dolnyPanel.TabIndex = 0;
            // 
            // prbButton
            // 
            this.prbButton.Location = new System.Drawing.Point(468, 12);
            this.prbButton.Name = "prbButton";
            this.prbButton.Size = new System.Drawing.Size(122, 23);
            this.prbButton.TabIndex = 3;
            this.prbButton.Text = "F8 - Nowa próbka";
            this.prbButton.UseVisualStyleBackColor = true;
            this.prbButton.Click += new System.EventHandler(this.prbButton_Click);
            // 
            // badButton
            // 
            this.badButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.badButton.Location = new System.Drawing.Point(593, 12);
            this.badButton.Name = "badButton";
            this.badButton.Size = new System.Drawing.Size(116, 23);
            this.badButton.TabIndex = 2;
            this.badButton.Text = "F9 - Wybór badań";
            this.badButton.UseVisualStyleBackColor = true;
            this.badButton.Click += new System.EventHandler(this.badButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exitButton.Location = new System.Drawing.Point(715, 12);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(126, 23);
            this.exitButton.TabIndex = 1;
            this.exitButton.Text = "Esc - Wyjście";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // commitButton
            // 
            this.commitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.commitButton.Location = new System.Drawing.Point(10, 12);
            this.commitButton.Name = "commitButton";
            this.commitButton.Size = new System.Drawing.Size(135, 23);
            this.commitButton.TabIndex = 0;
            this.commitButton.Text = "F4 - Zapisz zmiany";
            this.commitButton.UseVisualStyleBackColor = true;
            this.commitButton.Click += new System.EventHandler(this.commitButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(2, 29);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lekButton);
            this.splitContainer1.Panel1.Controls.Add(this.lekTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.label12);
            this.splitContainer1.Panel1.Controls.Add(this.askGridView);
            this.splitContainer1.Panel1.Controls.Add(this.printButton);
            this.splitContainer1.Panel1.Controls.Add(this.uwagiTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.label9);
            this.splitContainer1.Panel1.Controls.Add(this.kontrahentButton);
            this.splitContainer1.Panel1.Controls.Add(this.kontrahentTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.label8);
            this.splitContainer1.Panel1.Controls.Add(this.statusButton);
            this.splitContainer1.Panel1.Controls.Add(this.statusTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.label7);
            this.splitContainer1.Panel1.Controls.Add(this.patButton);
            this.splitContainer1.Panel1.Controls.Add(this.dataTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.label6);
            this.splitContainer1.Panel1.Controls.Add(this.nrTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.plecTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.labelPlec);
            this.splitContainer1.Panel1.Controls.Add(this.dataUrTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.peselTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.patTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(844, 512);
            this.splitContainer1.SplitterDistance = 285;
            this.splitContainer1.TabIndex = 1;
            // 
            // lekButton
            // 
            this.lekButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lekButton.Location = new System.Drawing.Point(69, 350);
            this.lekButton.Name = "lekButton";
            this.lekButton.Size = new System.Drawing.Size(211, 23);
            this.lekButton.TabIndex = 26;
            this.lekButton.Text = "F10 - Wybór lekarza";
            this.lekButton.UseVisualStyleBackColor = true;
            this.lekButton.Click += new System.EventHandler(this.lekButton_Click);
            // 
            // lekTextBox
            // 
            this.lekTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lekTextBox.Location = new System.Drawing.Point(68, 324);
            this.lekTextBox.Name = "lekTextBox";
            this.lekTextBox.ReadOnly = true;
            this.lekTextBox.Size = new System.Drawing.Size(211, 20);
            this.lekTextBox.TabIndex = 25;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 327);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(62, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "Lekarz kier.";
            // 
            // askGridView
            // 
            this.askGridView.AllowUserToAddRows = false;
            this.askGridView.AllowUserToDeleteRows = false;
            this.askGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.askGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.askGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ask_id,
            this.at_typ,
            this.ask_at_id,
            this.at_id,
            this.ask_sk_id,
            this.at_symbol,
            this.ask_val,
            this.at_druk});
            this.askGridView.Location = new System.Drawing.Point(3, 408);
            this.askGridView.Name = "askGridView";
            this.askGridView.Size = new System.Drawing.Size(278, 106);
            this.askGridView.TabIndex = 23;
            this.askGridView.Enter += new System.EventHandler(this.askGridView_Enter);
            this.askGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.askGridView_RowEnter);
            this.askGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.askGridView_CellDoubleClick);
            this.askGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.askGridView_CellValidating);
            this.askGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.askGridView_DataError);
            // 
            // ask_id
            // 
            this.ask_id.DataPropertyName = "ask_id";
            this.ask_id.HeaderText = "ask_id";
            this.ask_id.Name = "ask_id";
            this.ask_id.Visible = false;
            // 
            // at_typ
            // 
            this.at_typ.DataPropertyName = "at_typ";
            this.at_typ.HeaderText = "at_typ";
            this.at_typ.Name = "at_typ";
            this.at_typ.Visible = false;
            // 
            // ask_at_id
            // 
            this.ask_at_id.DataPropertyName = "ask_at_id";
            this.ask_at_id.HeaderText = "ask_at_id";
            this.ask_at_id.Name = "ask_at_id";
            this.ask_at_id.Visible = false;
            // 
            // at_id
            // 
            this.at_id.DataPropertyName = "at_id";
            this.at_id.HeaderText = "at_id";
            this.at_id.Name = "at_id";
            this.at_id.Visible = false;
            // 
            // ask_sk_id
            // 
            this.ask_sk_id.DataPropertyName = "ask_sk_id";
            this.ask_sk_id.HeaderText = "ask_sk_id";
            this.ask_sk_id.Name = "ask_sk_id";
            this.ask_sk_id.Visible = false;
            // 
            // at_symbol
            // 
            this.at_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.at_symbol.DataPropertyName = "at_symbol";
            this.at_symbol.HeaderText = "Dod. informacja";
            this.at_symbol.Name = "at_symbol";
            this.at_symbol.ReadOnly = true;
            this.at_symbol.Width = 97;
            // 
            // ask_val
            // 
            this.ask_val.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ask_val.DataPropertyName = "ask_val";
            this.ask_val.HeaderText = "Treść(lista)";
            this.ask_val.Name = "ask_val";
            // 
            // at_druk
            // 
            this.at_druk.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.at_druk.DataPropertyName = "at_druk";
            this.at_druk.FalseValue = "N";
            this.at_druk.HeaderText = "Drk.";
            this.at_druk.Name = "at_druk";
            this.at_druk.ReadOnly = true;
            this.at_druk.ThreeState = true;
            this.at_druk.TrueValue = "T";
            this.at_druk.Width = 33;
            // 
            // printButton
            // 
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.printButton.Location = new System.Drawing.Point(67, 379);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(213, 23);
            this.printButton.TabIndex = 22;
            this.printButton.Text = "F3 - Drukuj wynik";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // uwagiTextBox
            // 
            this.uwagiTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uwagiTextBox.Location = new System.Drawing.Point(68, 299);
            this.uwagiTextBox.Name = "uwagiTextBox";
            this.uwagiTextBox.Size = new System.Drawing.Size(211, 20);
            this.uwagiTextBox.TabIndex = 21;
            this.uwagiTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.uwagiTextBox_Validating);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(30, 302);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "Uwagi";
            // 
            // kontrahentButton
            // 
            this.kontrahentButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kontrahentButton.Location = new System.Drawing.Point(69, 270);
            this.kontrahentButton.Name = "kontrahentButton";
            this.kontrahentButton.Size = new System.Drawing.Size(211, 23);
            this.kontrahentButton.TabIndex = 18;
            this.kontrahentButton.Text = "F7 - Wybór kontrahenta";
            this.kontrahentButton.UseVisualStyleBackColor = true;
            this.kontrahentButton.Click += new System.EventHandler(this.kontrahentButton_Click);
            // 
            // kontrahentTextBox
            // 
            this.kontrahentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kontrahentTextBox.Location = new System.Drawing.Point(68, 244);
            this.kontrahentTextBox.Name = "kontrahentTextBox";
            this.kontrahentTextBox.ReadOnly = true;
            this.kontrahentTextBox.Size = new System.Drawing.Size(211, 20);
            this.kontrahentTextBox.TabIndex = 17;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 247);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Kontrahent";
            // 
            // statusButton
            // 
            this.statusButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusButton.Location = new System.Drawing.Point(68, 213);
            this.statusButton.Name = "statusButton";
            this.statusButton.Size = new System.Drawing.Size(211, 23);
            this.statusButton.TabIndex = 15;
            this.statusButton.Text = "F6 - Zmień status zlecenia";
            this.statusButton.UseVisualStyleBackColor = true;
            this.statusButton.Click += new System.EventHandler(this.statusButton_Click);
            // 
            // statusTextBox
            // 
            this.statusTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusTextBox.Location = new System.Drawing.Point(69, 187);
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.ReadOnly = true;
            this.statusTextBox.Size = new System.Drawing.Size(211, 20);
            this.statusTextBox.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(28, 194);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Status";
            // 
            // patButton
            // 
            this.patButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.patButton.Location = new System.Drawing.Point(67, 106);
            this.patButton.Name = "patButton";
            this.patButton.Size = new System.Drawing.Size(212, 26);
            this.patButton.TabIndex = 12;
            this.patButton.Text = "F5 - Wybór pacjenta";
            this.patButton.UseVisualStyleBackColor = true;
            this.patButton.Click += new System.EventHandler(this.patButton_Click);
            // 
            // dataTextBox
            // 
            this.dataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataTextBox.Location = new System.Drawing.Point(68, 161);
            this.dataTextBox.Name = "dataTextBox";
            this.dataTextBox.Size = new System.Drawing.Size(212, 20);
            this.dataTextBox.TabIndex = 11;
            this.dataTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.dataTextBox_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(35, 164);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Data";
            // 
            // nrTextBox
            // 
            this.nrTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nrTextBox.Location = new System.Drawing.Point(68, 136);
            this.nrTextBox.Name = "nrTextBox";
            this.nrTextBox.Size = new System.Drawing.Size(212, 20);
            this.nrTextBox.TabIndex = 9;
            this.nrTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nrTextBox_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 139);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Numer";
            // 
            // plecTextBox
            // 
            this.plecTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plecTextBox.Location = new System.Drawing.Point(67, 79);
            this.plecTextBox.Name = "plecTextBox";
            this.plecTextBox.ReadOnly = true;
            this.plecTextBox.Size = new System.Drawing.Size(213, 20);
            this.plecTextBox.TabIndex = 7;
            // 
            // labelPlec
            // 
            this.labelPlec.AutoSize = true;
            this.labelPlec.Location = new System.Drawing.Point(11, 82);
            this.labelPlec.Name = "labelPlec";
            this.labelPlec.Size = new System.Drawing.Size(54, 13);
            this.labelPlec.TabIndex = 6;
            this.labelPlec.Text = "        Płeć";
            // 
            // dataUrTextBox
            // 
            this.dataUrTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataUrTextBox.Location = new System.Drawing.Point(67, 54);
            this.dataUrTextBox.Name = "dataUrTextBox";
            this.dataUrTextBox.ReadOnly = true;
            this.dataUrTextBox.Size = new System.Drawing.Size(213, 20);
            this.dataUrTextBox.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Data ur.";
            // 
            // peselTextBox
            // 
            this.peselTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.peselTextBox.Location = new System.Drawing.Point(67, 29);
            this.peselTextBox.Name = "peselTextBox";
            this.peselTextBox.ReadOnly = true;
            this.peselTextBox.Size = new System.Drawing.Size(213, 20);
            this.peselTextBox.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "PESEL(id)";
            // 
            // patTextBox
            // 
            this.patTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.patTextBox.Location = new System.Drawing.Point(67, 4);
            this.patTextBox.Name = "patTextBox";
            this.patTextBox.ReadOnly = true;
            this.patTextBox.Size = new System.Drawing.Size(213, 20);
            this.patTextBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pacjent";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label10);
            this.splitContainer2.Panel1.Controls.Add(this.prbGridView);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.zlGridView);
            this.splitContainer2.Panel2.Controls.Add(this.label11);
            this.splitContainer2.Size = new System.Drawing.Size(555, 512);
            this.splitContainer2.SplitterDistance = 156;
            this.splitContainer2.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Próbki";
            // 
            // prbGridView
            // 
            this.prbGridView.AllowUserToAddRows = false;
            this.prbGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prbGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.prbGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.prbGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.prbGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.prb_id,
            this.prb_sk_id,
            this.prb_mat_id,
            this.prb_sid,
            this.dsp_mat_symbol,
            this.prb_data,
            this.prb_uwagi,
            this.prb_profil,
            this.prb_status,
            this.dsp_status});
            this.prbGridView.Location = new System.Drawing.Point(3, 25);
            this.prbGridView.Name = "prbGridView";
            this.prbGridView.Size = new System.Drawing.Size(549, 124);
            this.prbGridView.TabIndex = 19;
            this.prbGridView.Enter += new System.EventHandler(this.prbGridView_Enter);
            this.prbGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.prbGridView_CellDoubleClick);
            // 
            // prb_id
            // 
            this.prb_id.DataPropertyName = "prb_id";
            this.prb_id.HeaderText = "prb_id";
            this.prb_id.Name = "prb_id";
            this.prb_id.Visible = false;
            // 
            // prb_sk_id
            // 
            this.prb_sk_id.DataPropertyName = "prb_sk_id";
            this.prb_sk_id.HeaderText = "prb_sk_id";
            this.prb_sk_id.Name = "prb_sk_id";
            this.prb_sk_id.Visible = false;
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
            this.prb_sid.HeaderText = "Id próbki";
            this.prb_sid.Name = "prb_sid";
            this.prb_sid.Width = 75;
            // 
            // dsp_mat_symbol
            // 
            this.dsp_mat_symbol.DataPropertyName = "dsp_mat_symbol";
            this.dsp_mat_symbol.HeaderText = "Materiał(lista)";
            this.dsp_mat_symbol.Name = "dsp_mat_symbol";
            this.dsp_mat_symbol.ReadOnly = true;
            // 
            // prb_data
            // 
            this.prb_data.DataPropertyName = "prb_data";
            this.prb_data.HeaderText = "Data pobrania";
            this.prb_data.Name = "prb_data";
            this.prb_data.Width = 150;
            // 
            // prb_uwagi
            // 
            this.prb_uwagi.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.prb_uwagi.DataPropertyName = "prb_uwagi";
            this.prb_uwagi.HeaderText = "Uwagi";
            this.prb_uwagi.Name = "prb_uwagi";
            // 
            // prb_profil
            // 
            this.prb_profil.DataPropertyName = "prb_profil";
            this.prb_profil.HeaderText = "Pkt profilu";
            this.prb_profil.Name = "prb_profil";
            this.prb_profil.Width = 50;
            // 
            // prb_status
            // 
            this.prb_status.DataPropertyName = "prb_status";
            this.prb_status.HeaderText = "prb_status";
            this.prb_status.Name = "prb_status";
            this.prb_status.Visible = false;
            // 
            // dsp_status
            // 
            this.dsp_status.DataPropertyName = "dsp_status";
            this.dsp_status.HeaderText = "Status";
            this.dsp_status.Name = "dsp_status";
            this.dsp_status.ReadOnly = true;
            this.dsp_status.Width = 75;
            // 
            // zlGridView
            // 
            this.zlGridView.AllowUserToAddRows = false;
            this.zlGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zlGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.zlGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.zlGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.zlGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.zl_id,
            this.zl_bad_id,
            this.zl_pro_id,
            this.zl_k_id,
            this.zl_sk_id,
            this.dsp_symbol,
            this.dsp_nazwa,
            this.dsp_k});
            this.zlGridView.Location = new System.Drawing.Point(6, 16);
            this.zlGridView.Name = "zlGridView";
            this.zlGridView.Size = new System.Drawing.Size(546, 333);
            this.zlGridView.TabIndex = 1;
            this.zlGridView.Enter += new System.EventHandler(this.zlGridView_Enter);
            this.zlGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.zlGridView_CellDoubleClick);
            // 
            // zl_id
            // 
            this.zl_id.DataPropertyName = "zl_id";
            this.zl_id.HeaderText = "zl_id";
            this.zl_id.Name = "zl_id";
            this.zl_id.Visible = false;
            // 
            // zl_bad_id
            // 
            this.zl_bad_id.DataPropertyName = "zl_bad_id";
            this.zl_bad_id.HeaderText = "zl_bad_id";
            this.zl_bad_id.Name = "zl_bad_id";
            this.zl_bad_id.Visible = false;
            // 
            // zl_pro_id
            // 
            this.zl_pro_id.DataPropertyName = "zl_pro_id";
            this.zl_pro_id.HeaderText = "zl_pro_id";
            this.zl_pro_id.Name = "zl_pro_id";
            this.zl_pro_id.Visible = false;
            // 
            // zl_k_id
            // 
            this.zl_k_id.DataPropertyName = "zl_k_id";
            this.zl_k_id.HeaderText = "zl_k_id";
            this.zl_k_id.Name = "zl_k_id";
            this.zl_k_id.Visible = false;
            // 
            // zl_sk_id
            // 
            this.zl_sk_id.DataPropertyName = "zl_sk_id";
            this.zl_sk_id.HeaderText = "zl_sk_id";
            this.zl_sk_id.Name = "zl_sk_id";
            this.zl_sk_id.Visible = false;
            // 
            // dsp_symbol
            // 
            this.dsp_symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dsp_symbol.DataPropertyName = "dsp_symbol";
            this.dsp_symbol.FillWeight = 62.18274F;
            this.dsp_symbol.HeaderText = "Symbol";
            this.dsp_symbol.Name = "dsp_symbol";
            this.dsp_symbol.ReadOnly = true;
            // 
            // dsp_nazwa
            // 
            this.dsp_nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dsp_nazwa.DataPropertyName = "dsp_nazwa";
            this.dsp_nazwa.FillWeight = 124.3655F;
            this.dsp_nazwa.HeaderText = "Nazwa";
            this.dsp_nazwa.Name = "dsp_nazwa";
            this.dsp_nazwa.ReadOnly = true;
            // 
            // dsp_k
            // 
            this.dsp_k.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dsp_k.DataPropertyName = "dsp_k";
            this.dsp_k.FillWeight = 63.45178F;
            this.dsp_k.HeaderText = "Kontrahent(lista)";
            this.dsp_k.Name = "dsp_k";
            this.dsp_k.ReadOnly = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(46, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Zlecone";
            // 
            // dbNavigator
            // 
            this.dbNavigator.AddNewItem = this.bindingNavigatorAddNewItem;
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
            this.bindingNavigatorAddNewItem,
            this.bindingNavigatorDeleteItem,
            this.toolStripSeparator1,
            this.AddButton,
            this.toolStripButton2,
            this.toolStripSeparator3});
            this.dbNavigator.Location = new System.Drawing.Point(0, 0);
            this.dbNavigator.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.dbNavigator.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.dbNavigator.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.dbNavigator.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.dbNavigator.Name = "dbNavigator";
            this.dbNavigator.PositionItem = this.bindingNavigatorPositionItem;
            this.dbNavigator.Size = new System.Drawing.Size(858, 25);
            this.dbNavigator.TabIndex = 2;
            this.dbNavigator.Text = "bindingNavigator1";
            // 
            // bindingNavigatorAddNewItem
            // 
            this.bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorAddNewItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorAddNewItem.Image")));
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorAddNewItem.Text = "Dodaj";
            this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.bindingNavigatorAddNewItem_Click);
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
            // AddButton
            // 
            this.AddButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddButton.Image = ((System.Drawing.Image)(resources.GetObject("AddButton.Image")));
            this.AddButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(23, 22);
            this.AddButton.Text = "Zapamiętaj zmiany";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "Wyjdź";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // scaleTimer
            // 
            this.scaleTimer.Interval = 1000;
            this.scaleTimer.Tick += new System.EventHandler(this.scaleTimer_Tick);
            // 
            // SkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 594);
            this.Controls.Add(this.dbNavigator);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.dolnyPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "SkForm";
            this.Text = "Zlecenie";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SkForm_Load);
            this.Activated += new System.EventHandler(this.SkForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SkForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SkForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SkForm_KeyDown);
            this.dolnyPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.askGridView)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.prbGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zlGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbNavigator)).EndInit();
            this.dbNavigator.ResumeLayout(false);
            this.dbNavigator.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		
		#endregion
		
		private System.Windows.Forms.Panel dolnyPanel;
		private System.Windows.Forms.Button exitButton;
		private System.Windows.Forms.Button commitButton;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelPlec;
		private System.Windows.Forms.TextBox dataUrTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox peselTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox patTextBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox nrTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox plecTextBox;
		private System.Windows.Forms.TextBox dataTextBox;
		private System.Windows.Forms.Button patButton;
		private System.Windows.Forms.TextBox statusTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button statusButton;
		private System.Windows.Forms.Button kontrahentButton;
		private System.Windows.Forms.TextBox kontrahentTextBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DataGridView prbGridView;
		private System.Windows.Forms.TextBox uwagiTextBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.DataGridView zlGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn prb_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn prb_sk_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn prb_mat_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn prb_sid;
		private System.Windows.Forms.DataGridViewTextBoxColumn dsp_mat_symbol;
		private System.Windows.Forms.DataGridViewTextBoxColumn prb_data;
		private System.Windows.Forms.DataGridViewTextBoxColumn prb_uwagi;
		private System.Windows.Forms.DataGridViewTextBoxColumn prb_profil;
		private System.Windows.Forms.DataGridViewTextBoxColumn prb_status;
		private System.Windows.Forms.DataGridViewTextBoxColumn dsp_status;
		private System.Windows.Forms.BindingNavigator dbNavigator;
		private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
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
		private System.Windows.Forms.ToolStripButton AddButton;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.Button badButton;
		private System.Windows.Forms.Button prbButton;
		private System.Windows.Forms.DataGridViewTextBoxColumn zl_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn zl_bad_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn zl_pro_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn zl_k_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn zl_sk_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn dsp_symbol;
		private System.Windows.Forms.DataGridViewTextBoxColumn dsp_nazwa;
		private System.Windows.Forms.DataGridViewTextBoxColumn dsp_k;
		private System.Windows.Forms.Button printButton;
		private System.Windows.Forms.DataGridView askGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn ask_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn at_typ;
		private System.Windows.Forms.DataGridViewTextBoxColumn ask_at_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn at_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn ask_sk_id;
		private System.Windows.Forms.DataGridViewTextBoxColumn at_symbol;
		private System.Windows.Forms.DataGridViewTextBoxColumn ask_val;
		private System.Windows.Forms.DataGridViewCheckBoxColumn at_druk;
		private System.Windows.Forms.Button lekButton;
		private System.Windows.Forms.TextBox lekTextBox;
		private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Timer scaleTimer;
    }
}
