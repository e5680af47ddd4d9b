/*
 * Counts approved results per contractor and test for orders dated within a range, shows them in a
 * grid, and prints or copies that grid. SetDb fills a default range and loads at once; the report
 * button reloads after the dates are edited, because date validation here only normalises the
 * text. Printing builds a title from the form caption and the range, then hands the grid to
 * PrintingDataGridViewProvider with header and footer blocks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Raporty: the number of approved results in a date range, per contractor and per test;
    /// printed with the lab name in the header and page numbers in the footer, or copied to the
    /// clipboard.
    /// </summary>
    public class RapForm : Form
    {
        private IContainer components = null;
        private Panel panel1;
        private Label DataOdLabel;
        private Label DataDoLabel;
        private TextBox DataOd;
        private TextBox DataDo;
        private Button RaportBtn;
        private Button printButton;
        private Button schowekButton;
        private DataGridView rapGridView;
        private System.Drawing.Printing.PrintDocument printDocument;
        private Db db;
        /// <summary>
        /// The same title block is reused for every print; printButton_Click sets only Title each
        /// time.
        /// </summary>
        private Printing.DataGridViewPrint.Tools.TitlePrintBlock tpb = new Printing.DataGridViewPrint.Tools.TitlePrintBlock
        {
            ForeColor = Color.Black,
            Title = "",
            Font = new System.Drawing.Font("arial", 10, FontStyle.Regular)
        };

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.DataOdLabel = new System.Windows.Forms.Label();
            this.DataDoLabel = new System.Windows.Forms.Label();
            this.DataOd = new System.Windows.Forms.TextBox();
            this.DataDo = new System.Windows.Forms.TextBox();
            this.RaportBtn = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.schowekButton = new System.Windows.Forms.Button();
            this.rapGridView = new System.Windows.Forms.DataGridView();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.rapGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DataOdLabel);
            this.panel1.Controls.Add(this.DataOd);
            this.panel1.Controls.Add(this.DataDoLabel);
            this.panel1.Controls.Add(this.DataDo);
            this.panel1.Controls.Add(this.RaportBtn);
            this.panel1.Controls.Add(this.printButton);
            this.panel1.Controls.Add(this.schowekButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 56);
            // 
            // DataOdLabel
            // 
            this.DataOdLabel.AutoSize = true;
            this.DataOdLabel.Location = new System.Drawing.Point(3, 6);
            this.DataOdLabel.Name = "DataOdLabel";
            this.DataOdLabel.Text = "Data od";
            // 
            // DataOd
            // 
            this.DataOd.Location = new System.Drawing.Point(54, 3);
            this.DataOd.Name = "DataOd";
            this.DataOd.Size = new System.Drawing.Size(129, 20);
            this.DataOd.TabIndex = 0;
            this.DataOd.Validating += new System.ComponentModel.CancelEventHandler(this.Data_Validating);
            // 
            // DataDoLabel
            // 
            this.DataDoLabel.AutoSize = true;
            this.DataDoLabel.Location = new System.Drawing.Point(3, 32);
            this.DataDoLabel.Name = "DataDoLabel";
            this.DataDoLabel.Text = "Data do";
            // 
            // DataDo
            // 
            this.DataDo.Location = new System.Drawing.Point(54, 29);
            this.DataDo.Name = "DataDo";
            this.DataDo.Size = new System.Drawing.Size(129, 20);
            this.DataDo.TabIndex = 1;
            this.DataDo.Validating += new System.ComponentModel.CancelEventHandler(this.Data_Validating);
            // 
            // RaportBtn
            // 
            this.RaportBtn.Location = new System.Drawing.Point(200, 27);
            this.RaportBtn.Name = "RaportBtn";
            this.RaportBtn.Size = new System.Drawing.Size(143, 23);
            this.RaportBtn.TabIndex = 2;
            this.RaportBtn.Text = "Wykonaj zestawienie";
            this.RaportBtn.Click += new System.EventHandler(this.RaportBtn_Click);
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(349, 27);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(86, 23);
            this.printButton.TabIndex = 3;
            this.printButton.Text = "Drukuj";
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // schowekButton
            // 
            this.schowekButton.Location = new System.Drawing.Point(441, 27);
            this.schowekButton.Name = "schowekButton";
            this.schowekButton.Size = new System.Drawing.Size(227, 23);
            this.schowekButton.TabIndex = 4;
            this.schowekButton.Text = "Skopiuj wykonane zestawienie do schowka";
            this.schowekButton.Click += new System.EventHandler(this.schowekButton_Click);
            // 
            // rapGridView
            // 
            this.rapGridView.AllowUserToAddRows = false;
            this.rapGridView.AllowUserToDeleteRows = false;
            this.rapGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.rapGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rapGridView.Name = "rapGridView";
            this.rapGridView.ReadOnly = true;
            this.rapGridView.TabIndex = 5;
            // 
            // RapForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.rapGridView);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "RapForm";
            this.Text = "Raporty";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RapForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.rapGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        public RapForm()
        {
            InitializeComponent();
        }

        public void SetDb(Db _db)
        {
            db = _db;
            // Default range runs from a fixed start to Commo.Now().
            DataOd.Text = "2010-01-01 00:00:00";
            DataDo.Text = Commo.Now();
            if (db.Arch_mode) Text += Commo.Arch();
            LoadData();
        }

        /// <summary>
        /// Approved results of the orders in the range (cancelled and quality control orders left
        /// out, as in RetroForm), counted per contractor and test.
        /// </summary>
        private void LoadData()
        {
            db.AddParam("@od", DataOd.Text);
            db.AddParam("@do", DataDo.Text);
            // The range filters on sk_data, the order date, not on the result date. Grouping also
            // by bad_lp lets rows sort in the tests' list order within each contractor.
            DataTable dt = db.LoadData("select k_symbol \"Kontrahent\", bad_symbol \"Badanie\", bad_nazwa \"Nazwa\", count(*) \"Liczba wyników\" from v_wyniki, v_skierowania where prb_sk_id=sk_id and wyn_status='T' and sk_status not in ('A','Q','QA') and sk_data between @od and @do group by k_symbol, bad_lp, bad_symbol, bad_nazwa order by k_symbol, bad_lp").Tables[0];
            rapGridView.DataSource = dt;
            // Print and copy stay disabled while the report is empty.
            printButton.Enabled = dt.Rows.Count > 0;
            schowekButton.Enabled = dt.Rows.Count > 0;
        }

        private void Data_Validating(object sender, CancelEventArgs e)
        {
            TextBox t = (TextBox)sender;
            string s = Commo.ReFormatDateTime(t.Text);
            if (s.Length > 0)
                t.Text = s;
            else e.Cancel = true;
        }

        private void RaportBtn_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            // The caption goes into the title, so an archive suffix added in SetDb also prints.
            tpb.Title = Text + ", okres od " + DataOd.Text + " do " + DataDo.Text;
            // Arguments: page numbers on, grid column widths kept and shrunk only if wider than
            // the page, header styles used; a new provider replaces the one from the previous
            // print on this document.
            Printing.DataGridViewPrint.Tools.PrintingDataGridViewProvider.Create(printDocument, rapGridView, true, false, true,
                tpb, new Printing.DataGridViewPrint.HeaderPrintBlock(db), new Printing.DataGridViewPrint.FooterPrintBlock());
            printDocument.Print();
        }

        private void schowekButton_Click(object sender, EventArgs e)
        {
            // Selecting all cells makes GetClipboardContent return the whole grid; the selection
            // is cleared afterwards.
            rapGridView.SelectAll();
            Clipboard.SetDataObject(rapGridView.GetClipboardContent());
            rapGridView.ClearSelection();
        }

        private void RapForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }
    }
}
