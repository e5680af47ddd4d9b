/*
 * Shows quality control data in three linked grids: the active controls, the tests set for the
 * selected control, and the results of the selected test within a date range. Entering a row in
 * one grid reloads the next: a qcGridView row sets qc_id and loads badGridView, and a badGridView
 * row sets bad_id and loads wynGridView. Editing either date reloads the results. SetDb must run
 * before the form is shown, because Load reads db.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Quality control: the active controls, the tests of the chosen control and their results in
    /// a date range; "Wykres" draws the control chart of the chosen test (QcWykForm).
    /// </summary>
    public class QcForm : Form
    {
        private IContainer components = null;
        private DataGridView qcGridView;
        private DataGridView badGridView;
        private DataGridView wynGridView;
        private Panel panel1;
        private Label dataOdLabel;
        private TextBox DataOd;
        private Label dataDoLabel;
        private TextBox DataDo;
        private Button wykresButton;

        private Db db;
        /// <summary>
        /// The selected control and test; wynLoadData binds both, so each RowEnter handler updates
        /// its id before loading.
        /// </summary>
        private string qc_id = "";
        private string bad_id = "";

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
            this.qcGridView = new System.Windows.Forms.DataGridView();
            this.badGridView = new System.Windows.Forms.DataGridView();
            this.wynGridView = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataOdLabel = new System.Windows.Forms.Label();
            this.DataOd = new System.Windows.Forms.TextBox();
            this.dataDoLabel = new System.Windows.Forms.Label();
            this.DataDo = new System.Windows.Forms.TextBox();
            this.wykresButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            foreach (DataGridView g in new DataGridView[] { qcGridView, badGridView, wynGridView })
            {
                g.AllowUserToAddRows = false;
                g.AllowUserToDeleteRows = false;
                g.ReadOnly = true;
                g.RowHeadersVisible = false;
                g.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                g.MultiSelect = false;
                g.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            }
            // 
            // qcGridView
            // 
            this.qcGridView.Dock = System.Windows.Forms.DockStyle.Left;
            this.qcGridView.Name = "qcGridView";
            this.qcGridView.Width = 320;
            this.qcGridView.TabIndex = 0;
            this.qcGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.qcGridView_RowEnter);
            // 
            // badGridView
            // 
            this.badGridView.Dock = System.Windows.Forms.DockStyle.Top;
            this.badGridView.Name = "badGridView";
            this.badGridView.Height = 160;
            this.badGridView.TabIndex = 1;
            this.badGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.badGridView_RowEnter);
            // 
            // wynGridView
            // 
            this.wynGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wynGridView.Name = "wynGridView";
            this.wynGridView.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataOdLabel);
            this.panel1.Controls.Add(this.DataOd);
            this.panel1.Controls.Add(this.dataDoLabel);
            this.panel1.Controls.Add(this.DataDo);
            this.panel1.Controls.Add(this.wykresButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Height = 30;
            this.panel1.Name = "panel1";
            // 
            // dataOdLabel
            // 
            this.dataOdLabel.AutoSize = true;
            this.dataOdLabel.Location = new System.Drawing.Point(3, 8);
            this.dataOdLabel.Text = "Data od";
            // 
            // DataOd
            // 
            this.DataOd.Location = new System.Drawing.Point(55, 5);
            this.DataOd.Name = "DataOd";
            this.DataOd.Size = new System.Drawing.Size(130, 20);
            this.DataOd.TabIndex = 3;
            this.DataOd.Validating += new System.ComponentModel.CancelEventHandler(this.Data_Validating);
            // 
            // dataDoLabel
            // 
            this.dataDoLabel.AutoSize = true;
            this.dataDoLabel.Location = new System.Drawing.Point(195, 8);
            this.dataDoLabel.Text = "Data do";
            // 
            // DataDo
            // 
            this.DataDo.Location = new System.Drawing.Point(247, 5);
            this.DataDo.Name = "DataDo";
            this.DataDo.Size = new System.Drawing.Size(130, 20);
            this.DataDo.TabIndex = 4;
            this.DataDo.Validating += new System.ComponentModel.CancelEventHandler(this.Data_Validating);
            // 
            // wykresButton
            // 
            this.wykresButton.Location = new System.Drawing.Point(395, 3);
            this.wykresButton.Name = "wykresButton";
            this.wykresButton.Size = new System.Drawing.Size(100, 23);
            this.wykresButton.TabIndex = 5;
            this.wykresButton.Text = "Wykres";
            this.wykresButton.Click += new System.EventHandler(this.wykresButton_Click);
            // 
            // QcForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.wynGridView);
            this.Controls.Add(this.badGridView);
            this.Controls.Add(this.qcGridView);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "QcForm";
            this.Text = "Kontrola jakości";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QcForm_KeyDown);
            this.Load += new System.EventHandler(this.QcForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        public QcForm()
        {
            InitializeComponent();
        }

        public void SetDb(Db _db)
        {
            db = _db;
            if (db.Arch_mode) Text += Commo.Arch();
            // Default range runs from one month before today to Commo.Tomorrow().
            DataOd.Text = DateTime.Today.AddMonths(-1).ToString(Commo.def_dat_frm);
            DataDo.Text = Commo.Tomorrow();
        }

        // Loaded once the form is shown: columns generated before that are generated anew then.
        private void QcForm_Load(object sender, EventArgs e)
        {
            qcGridView.DataSource = db.LoadData("select qc_id,qc_symbol,qc_nazwa,qc_lot from kontrolki where qc_status='T' order by qc_symbol").Tables[0];
            Naglowki(qcGridView, "", "Symbol", "Nazwa", "LOT");
        }

        private void Naglowki(DataGridView g, params string[] h)
        {
            for (int i = 0; i < h.Length; i++)
            {
                g.Columns[i].HeaderText = h[i];
                // An empty header hides that column, so id columns stay loaded for the RowEnter
                // handlers but out of view. Columns after the given headers are left as they are.
                g.Columns[i].Visible = h[i].Length > 0;
            }
        }

        private void qcGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The query uses positional ? parameters, so the list is cleared and refilled in query
            // order before each load.
            qc_id = qcGridView.Rows[e.RowIndex].Cells["qc_id"].Value.ToString();
            db.ClrParams();
            db.AddParam(qc_id);
            badGridView.DataSource = db.LoadData("select qcbad_bad_id,bad_symbol,qcbad_unit,qcbad_nom,qcbad_sd,qcbad_gdb from kontrolki_badania,badania where qcbad_bad_id=bad_id and qcbad_qc_id=? order by bad_lp").Tables[0];
            Naglowki(badGridView, "", "Badanie", "Jednostka", "Wartość nominalna", "Nominalne odchylenie std.", "GDB");
            // With no tests, badGridView raises no RowEnter, so the results are reloaded here with
            // an empty bad_id rather than keeping the previous test's rows.
            if (badGridView.Rows.Count == 0)
            {
                bad_id = "";
                wynLoadData();
            }
        }

        private void badGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            bad_id = badGridView.Rows[e.RowIndex].Cells["qcbad_bad_id"].Value.ToString();
            wynLoadData();
        }

        // Numeric results of the chosen test from the control's QC orders (sk_status Q) in the range.
        private void wynLoadData()
        {
            db.ClrParams();
            db.AddParam(qc_id);
            db.AddParam(bad_id);
            // AddParam order matches the four ? in the query: control, test, range start, range
            // end.
            db.AddParam(DataOd.Text);
            db.AddParam(DataDo.Text);
            wynGridView.DataSource = db.LoadData("select wyn_data,wyn_liczba,wyn_unit from wyniki,serie,probki,skierowania,kontrolki_skierowania where wyn_ser_id=ser_id and ser_prb_id=prb_id and prb_sk_id=sk_id and sk_status='Q' and qcsk_sk_id=sk_id and qcsk_qc_id=? and wyn_bad_id=? and wyn_data between ? and ? order by wyn_data").Tables[0];
            Naglowki(wynGridView, "Data", "Wynik", "Jednostka");
        }

        private void Data_Validating(object sender, CancelEventArgs e)
        {
            TextBox t = (TextBox)sender;
            // An empty reformatted text cancels validation and keeps focus in the box; otherwise
            // the normalised date is written back and the results reload.
            string s = Commo.ReFormatDateTime(t.Text);
            if (s.Length > 0)
            {
                t.Text = s;
                wynLoadData();
            }
            else e.Cancel = true;
        }

        private void wykresButton_Click(object sender, EventArgs e)
        {
            // A chart needs a selected test.
            if (badGridView.CurrentRow == null) return;
            QcWykForm wykForm = new QcWykForm();
            // The caption joins the control symbol, the test symbol, the unit and the date range.
            wykForm.Init(qcGridView.CurrentRow, badGridView.CurrentRow, wynGridView,
                qcGridView.CurrentRow.Cells["qc_symbol"].Value + " " + badGridView.CurrentRow.Cells["bad_symbol"].Value
                + " " + badGridView.CurrentRow.Cells["qcbad_unit"].Value + ", " + DataOd.Text + " - " + DataDo.Text);
            wykForm.ShowDialog();
        }

        private void QcForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // KeyPreview lets the form see Escape before the focused grid does.
                e.Handled = true;
                this.Close();
            }
        }
    }
}
