/*
 * Window that shows a quality-control chart for one bad row in the ZedGraph control zg1. Init must
 * run before the form is shown: it stores the rows and grid, then enables or pre-checks the
 * nominal, nominal-SD and GDB options according to whether bad holds positive numbers in those
 * columns. On load the window is sized to the screen and Graf is called, and every option checkbox
 * calls Graf again on change. The two Add overloads append one horizontal line between two dates,
 * optionally as a percentage of baza.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace MelviRia
{
	public partial class QcWykForm : Form
	{
		/// <summary>
		/// Divisor for percentage mode: when procCheckBox is checked, Add plots 100*y/baza, so y=5
		/// with baza=4 gives 125.
		/// </summary>
		double baza = 0;
		DataGridViewRow qc,bad;
		DataGridView wyn;
		string tytul = "";

		public QcWykForm()
		{
			InitializeComponent();
		}

		//inicjalizacja wykresu/okna
		public void Init(DataGridViewRow _qc, DataGridViewRow _bad, DataGridView _wyn, string _tytul)
		{
			qc = _qc;
			bad = _bad;
			wyn = _wyn;
			string n = "", sn = "", gdb = "";
			tytul = _tytul;

			try
			{
				//tryb GDB
				gdb = bad.Cells["qcbad_gdb"].Value.ToString();
				double g = Convert.ToDouble(gdb);
				if (gdb.Length > 0 && g > 0)
				{
					gdbCheckBox.Checked = true;
				}
			}
			catch (Exception) { gdbCheckBox.Enabled = false; }
			if (gdb.Length == 0) gdbCheckBox.Enabled = false;

			try
			{
				//tryb nominalnej wartości
				n = bad.Cells["qcbad_nom"].Value.ToString();
				double nn = Convert.ToDouble(n);
				if (n.Length > 0 && nn > 0)
				{
					// A positive nominal switches on the nominal and difference lines and turns
					// the average off; each Checked change here fires its handler and so calls
					// Graf.
					nomCheckBox.Checked = true;
					nomDifCheckBox.Checked = true;
					avgCheckBox.Checked = false;
				}
			}
			catch (Exception)
			{
				nomCheckBox.Enabled = false;
				nomDifCheckBox.Enabled = false;
			}
			if (n.Length == 0)
			{
				nomCheckBox.Enabled = false;
				nomDifCheckBox.Enabled = false;
			}
			try
			{
				sn = bad.Cells["qcbad_sd"].Value.ToString();
				double snn = Convert.ToDouble(sn);
				if (sn.Length > 0 && snn > 0) nomSdCheckBox.Checked = true;
			}
			catch (Exception) { nomSdCheckBox.Enabled = false; }
			if (sn.Length == 0) nomSdCheckBox.Enabled = false;
		}

		//ustaw i pokaż wykres
		private void QcWykForm_Load(object sender, EventArgs e)
		{
			this.Top = 30;
			this.Left = 30;
			// Fills the primary screen's working area less 120 px in each dimension, offset 30 px
			// from the top-left.
			this.Width = Screen.PrimaryScreen.WorkingArea.Width - 120;
			this.Height = Screen.PrimaryScreen.WorkingArea.Height - 120;
			Graf();
		}

		//esc do wyjścia
		private void QcWykForm_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview lets the form see Escape before child controls. Validate commits any
			// pending edit before closing, and Handled stops the key going further.
			if (e.KeyCode == Keys.Escape)
			{
				Validate();
				e.Handled = true;
				Close();
			}
		}

		//funkcja rysująca linie na wykresie tzn. testuje wartość kolumny dla odpowiedniej badanej, ustawiając odpowiednie linie
		private void Add(string tit, string val, DateTime t0, DateTime t1, Color c, SymbolType s)
		{
			// Text that does not parse as a number adds no line, because the exception is
			// swallowed.
			try
			{
				double nval = Convert.ToDouble(val);
				Add(tit, nval, t0, t1, c, s);
			}
			catch (Exception)
			{ }
		}

		//funkcja rysująca linie na wykresie
		private void Add(string tit, double _y, DateTime t0, DateTime t1, Color c, SymbolType s)
		{
			GraphPane myPane = zg1.GraphPane;
			try
			{
				PointPairList list = new PointPairList();
				// Point markers are drawn only when markCheckBox is checked. Otherwise the curve
				// has no symbols.
				if (markCheckBox.Checked)
					myPane.AddCurve(tit, list, c, s);
				else
					myPane.AddCurve(tit, list, c, SymbolType.None);
				double y = _y;
				if (procCheckBox.Checked) y = 100 * y / baza;
				// Both points share the same y, so the curve is a horizontal line from t0 to t1.
				// XDate converts the dates to ZedGraph's numeric X values.
				list.Add(new XDate(t0), y);
				list.Add(new XDate(t1), y);
			}
			catch (Exception)
			{ }
		}

		//wydruk wykresu
		private void printButton_Click(object sender, EventArgs e)
		{
			// Landscape is set before the page setup dialog so that it opens with that
			// orientation.
			zg1.PrintDocument.PrinterSettings.DefaultPageSettings.Landscape = true;
			zg1.DoPageSetup();
			zg1.DoPrint();
		}

		//funkcje dotyczące zmiany checkboxów na wykresie
		private void sd1CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Each option handler only calls Graf, so the chart follows the new checkbox state.
			Graf();
		}

		private void sd2CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Graf();
		}

		private void sd3CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Graf();
		}

		private void nomCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Graf();
		}

		private void avgCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Graf();
		}

		private void gdbCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Graf();
		}

		private void nomSdCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Graf();
		}

		private void sd35CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Graf();
		}

		private void nomDifCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Difference-from-nominal needs the nominal line, so any change here forces
			// nomCheckBox on. That change fires nomCheckBox_CheckedChanged, which calls Graf a
			// second time.
			if (!nomCheckBox.Checked) nomCheckBox.Checked = true;
			Graf();
		}

		private void markCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Graf();
		}

		private void procCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Graf();
		}

		private void datyCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Graf();
		}

		private void valCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Graf();
		}

		#region Designer
		private Panel panel1;
		private Panel panel2;
		private ZedGraphControl zg1;
		/// <summary>
		/// Container created in InitializeComponent and released by Dispose.
		/// </summary>
		private IContainer components = null;
		private CheckBox gdbCheckBox;
		private CheckBox avgCheckBox;
		private CheckBox nomCheckBox;
		private CheckBox sd3CheckBox;
		private CheckBox sd2CheckBox;
		private CheckBox sd1CheckBox;
		private CheckBox nomSdCheckBox;
		private CheckBox nomDifCheckBox;
		private CheckBox markCheckBox;
		private CheckBox procCheckBox;
		private CheckBox sd35CheckBox;
		private Button printButton;
		private CheckBox datyCheckBox;
		private CheckBox valCheckBox;
		#endregion
		#region Auto-generated Code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QcWykForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.valCheckBox = new System.Windows.Forms.CheckBox();
			this.datyCheckBox = new System.Windows.Forms.CheckBox();
			this.printButton = new System.Windows.Forms.Button();
			this.markCheckBox = new System.Windows.Forms.CheckBox();
			this.procCheckBox = new System.Windows.Forms.CheckBox();
			this.sd35CheckBox = new System.Windows.Forms.CheckBox();
			this.nomDifCheckBox = new System.Windows.Forms.CheckBox();
			this.nomSdCheckBox = new System.Windows.Forms.CheckBox();
			this.gdbCheckBox = new System.Windows.Forms.CheckBox();
			this.avgCheckBox = new System.Windows.Forms.CheckBox();
			this.nomCheckBox = new System.Windows.Forms.CheckBox();
			this.sd3CheckBox = new System.Windows.Forms.CheckBox();
			this.sd2CheckBox = new System.Windows.Forms.CheckBox();
			this.sd1CheckBox = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.zg1 = new ZedGraph.ZedGraphControl();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.valCheckBox);
			this.panel1.Controls.Add(this.datyCheckBox);
			this.panel1.Controls.Add(this.printButton);
			this.panel1.Controls.Add(this.markCheckBox);
			this.panel1.Controls.Add(this.procCheckBox);
			this.panel1.Controls.Add(this.sd35CheckBox);
			this.panel1.Controls.Add(this.nomDifCheckBox);
			this.panel1.Controls.Add(this.nomSdCheckBox);
			this.panel1.Controls.Add(this.gdbCheckBox);
			this.panel1.Controls.Add(this.avgCheckBox);
			this.panel1.Controls.Add(this.nomCheckBox);
			this.panel1.Controls.Add(this.sd3CheckBox);
			this.panel1.Controls.Add(this.sd2CheckBox);
			this.panel1.Controls.Add(this.sd1CheckBox);
			this.panel1.Location = new System.Drawing.Point(1, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(777, 64);
			this.panel1.TabIndex = 0;
			// 
			// valCheckBox
			// 
			this.valCheckBox.AutoSize = true;
			this.valCheckBox.Location = new System.Drawing.Point(616, 3);
			this.valCheckBox.Name = "valCheckBox";
			this.valCheckBox.Size = new System.Drawing.Size(127, 17);
			this.valCheckBox.TabIndex = 13;
			this.valCheckBox.Text = "Wartości na wykresie";
			this.valCheckBox.UseVisualStyleBackColor = true;
			this.valCheckBox.CheckedChanged += new System.EventHandler(this.valCheckBox_CheckedChanged);
			// 
			// datyCheckBox
			// 
			this.datyCheckBox.AutoSize = true;
			this.datyCheckBox.Location = new System.Drawing.Point(473, 44);
			this.datyCheckBox.Name = "datyCheckBox";
			this.datyCheckBox.Size = new System.Drawing.Size(87, 17);
			this.datyCheckBox.TabIndex = 12;
			this.datyCheckBox.Text = "Pokazuj daty";
			this.datyCheckBox.UseVisualStyleBackColor = true;
			this.datyCheckBox.CheckedChanged += new System.EventHandler(this.datyCheckBox_CheckedChanged);
			// 
			// printButton
			// 
			this.printButton.Location = new System.Drawing.Point(636, 38);
			this.printButton.Name = "printButton";
			this.printButton.Size = new System.Drawing.Size(60, 23);
			this.printButton.TabIndex = 11;
			this.printButton.Text = "Drukuj";
			this.printButton.UseVisualStyleBackColor = true;
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			// 
			// markCheckBox
			// 
			this.markCheckBox.AutoSize = true;
			this.markCheckBox.Location = new System.Drawing.Point(473, 3);
			this.markCheckBox.Name = "markCheckBox";
			this.markCheckBox.Size = new System.Drawing.Size(116, 17);
			this.markCheckBox.TabIndex = 10;
			this.markCheckBox.Text = "Znaczniki punktów";
			this.markCheckBox.UseVisualStyleBackColor = true;
			this.markCheckBox.CheckedChanged += new System.EventHandler(this.markCheckBox_CheckedChanged);
			// 
			// procCheckBox
			// 
			this.procCheckBox.AutoSize = true;
			this.procCheckBox.Location = new System.Drawing.Point(473, 24);
			this.procCheckBox.Name = "procCheckBox";
			this.procCheckBox.Size = new System.Drawing.Size(83, 17);
			this.procCheckBox.TabIndex = 9;
			this.procCheckBox.Text = "Procentowo";
			this.procCheckBox.UseVisualStyleBackColor = true;
			this.procCheckBox.CheckedChanged += new System.EventHandler(this.procCheckBox_CheckedChanged);
			// 
			// sd35CheckBox
			// 
			this.sd35CheckBox.AutoSize = true;
			this.sd35CheckBox.Location = new System.Drawing.Point(146, 44);
			this.sd35CheckBox.Name = "sd35CheckBox";
			this.sd35CheckBox.Size = new System.Drawing.Size(119, 17);
			this.sd35CheckBox.TabIndex = 8;
			this.sd35CheckBox.Text = "Odchylenie std.x3,5";
			this.sd35CheckBox.UseVisualStyleBackColor = true;
			this.sd35CheckBox.CheckedChanged += new System.EventHandler(this.sd35CheckBox_CheckedChanged);
			// 
			// nomDifCheckBox
			// 
			this.nomDifCheckBox.AutoSize = true;
			this.nomDifCheckBox.Location = new System.Drawing.Point(271, 24);
			this.nomDifCheckBox.Name = "nomDifCheckBox";
			this.nomDifCheckBox.Size = new System.Drawing.Size(168, 17);
			this.nomDifCheckBox.TabIndex = 7;
			this.nomDifCheckBox.Text = "Różnice względem nominalnej";
			this.nomDifCheckBox.UseVisualStyleBackColor = true;
			this.nomDifCheckBox.CheckedChanged += new System.EventHandler(this.nomDifCheckBox_CheckedChanged);
			// 
			// nomSdCheckBox
			// 
			this.nomSdCheckBox.AutoSize = true;
			this.nomSdCheckBox.Location = new System.Drawing.Point(271, 3);
			this.nomSdCheckBox.Name = "nomSdCheckBox";
			this.nomSdCheckBox.Size = new System.Drawing.Size(150, 17);
			this.nomSdCheckBox.TabIndex = 6;
			this.nomSdCheckBox.Text = "Nominalne odchylenie std.";
			this.nomSdCheckBox.UseVisualStyleBackColor = true;
			this.nomSdCheckBox.CheckedChanged += new System.EventHandler(this.nomSdCheckBox_CheckedChanged);
			// 
			// gdbCheckBox
			// 
			this.gdbCheckBox.AutoSize = true;
			this.gdbCheckBox.Location = new System.Drawing.Point(271, 44);
			this.gdbCheckBox.Name = "gdbCheckBox";
			this.gdbCheckBox.Size = new System.Drawing.Size(49, 17);
			this.gdbCheckBox.TabIndex = 5;
			this.gdbCheckBox.Text = "GDB";
			this.gdbCheckBox.UseVisualStyleBackColor = true;
			this.gdbCheckBox.CheckedChanged += new System.EventHandler(this.gdbCheckBox_CheckedChanged);
			// 
			// avgCheckBox
			// 
			this.avgCheckBox.AutoSize = true;
			this.avgCheckBox.Checked = true;
			this.avgCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.avgCheckBox.Location = new System.Drawing.Point(146, 24);
			this.avgCheckBox.Name = "avgCheckBox";
			this.avgCheckBox.Size = new System.Drawing.Size(62, 17);
			this.avgCheckBox.TabIndex = 4;
			this.avgCheckBox.Text = "Średnia";
			this.avgCheckBox.UseVisualStyleBackColor = true;
			this.avgCheckBox.CheckedChanged += new System.EventHandler(this.avgCheckBox_CheckedChanged);
			// 
			// nomCheckBox
			// 
			this.nomCheckBox.AutoSize = true;
			this.nomCheckBox.Location = new System.Drawing.Point(146, 3);
			this.nomCheckBox.Name = "nomCheckBox";
			this.nomCheckBox.Size = new System.Drawing.Size(76, 17);
			this.nomCheckBox.TabIndex = 3;
			this.nomCheckBox.Text = "Nominalna";
			this.nomCheckBox.UseVisualStyleBackColor = true;
			this.nomCheckBox.CheckedChanged += new System.EventHandler(this.nomCheckBox_CheckedChanged);
			// 
			// sd3CheckBox
			// 
			this.sd3CheckBox.AutoSize = true;
			this.sd3CheckBox.Checked = true;
			this.sd3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.sd3CheckBox.Location = new System.Drawing.Point(3, 44);
			this.sd3CheckBox.Name = "sd3CheckBox";
			this.sd3CheckBox.Size = new System.Drawing.Size(110, 17);
			this.sd3CheckBox.TabIndex = 2;
			this.sd3CheckBox.Text = "Odchylenie std.x3";
			this.sd3CheckBox.UseVisualStyleBackColor = true;
			this.sd3CheckBox.CheckedChanged += new System.EventHandler(this.sd3CheckBox_CheckedChanged);
			// 
			// sd2CheckBox
			// 
			this.sd2CheckBox.AutoSize = true;
			this.sd2CheckBox.Location = new System.Drawing.Point(3, 24);
			this.sd2CheckBox.Name = "sd2CheckBox";
			this.sd2CheckBox.Size = new System.Drawing.Size(110, 17);
			this.sd2CheckBox.TabIndex = 1;
			this.sd2CheckBox.Text = "Odchylenie std.x2";
			this.sd2CheckBox.UseVisualStyleBackColor = true;
			this.sd2CheckBox.CheckedChanged += new System.EventHandler(this.sd2CheckBox_CheckedChanged);
			// 
			// sd1CheckBox
			// 
			this.sd1CheckBox.AutoSize = true;
			this.sd1CheckBox.Location = new System.Drawing.Point(3, 3);
			this.sd1CheckBox.Name = "sd1CheckBox";
			this.sd1CheckBox.Size = new System.Drawing.Size(99, 17);
			this.sd1CheckBox.TabIndex = 0;
			this.sd1CheckBox.Text = "Odchylenie std.";
			this.sd1CheckBox.UseVisualStyleBackColor = true;
			this.sd1CheckBox.CheckedChanged += new System.EventHandler(this.sd1CheckBox_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.zg1);
			this.panel2.Location = new System.Drawing.Point(1, 71);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(777, 332);
			this.panel2.TabIndex = 1;
			// 
			// zg1
			// 
			this.zg1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zg1.IsEnableHZoom = false;
			this.zg1.IsEnableVZoom = false;
			this.zg1.IsEnableWheelZoom = false;
			this.zg1.Location = new System.Drawing.Point(0, 0);
			this.zg1.Name = "zg1";
			this.zg1.ScrollGrace = 0;
			this.zg1.ScrollMaxX = 0;
			this.zg1.ScrollMaxY = 0;
			this.zg1.ScrollMaxY2 = 0;
			this.zg1.ScrollMinX = 0;
			this.zg1.ScrollMinY = 0;
			this.zg1.ScrollMinY2 = 0;
			this.zg1.Size = new System.Drawing.Size(777, 332);
			this.zg1.TabIndex = 0;
			// 
			// QcWykForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(781, 403);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "QcWykForm";
			this.Text = "Wykres kontroli jakości";
			this.Load += new System.EventHandler(this.QcWykForm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QcWykForm_KeyDown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
