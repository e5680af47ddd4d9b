/*
 * Draws the QC chart for the results grid: each row with a numeric value and a date becomes one
 * point of the black curve, optionally labelled. The ticked checkboxes add horizontal lines for
 * the mean, the nominal value, multiples of the SD and the GDB band, each spanning from the
 * earliest to the latest result date. The centre used for the SD and GDB lines and for percentages
 * is kept in the field baza.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;

namespace MelviRia
{
	public partial class QcWykForm
	{
		//rysowanie wykresu: wyniki (wartość wg daty) i linie wybrane checkboxami
		private void Graf()
		{
			GraphPane myPane = zg1.GraphPane;
			// Both lists are cleared first so each call redraws from scratch instead of stacking
			// curves and labels from earlier calls.
			myPane.CurveList.Clear();
			myPane.GraphObjList.Clear();
			myPane.Title.Text = tytul;
			myPane.XAxis.Title.Text = "Data";
			myPane.YAxis.Title.Text = procCheckBox.Checked ? "%" : "Wynik";
			myPane.XAxis.Type = AxisType.Date;

			// Results that are not numbers or have no date are left out.
			List<DateTime> t = new List<DateTime>();
			List<double> v = new List<double>();
			foreach (DataGridViewRow r in wyn.Rows)
			{
				try
				{
					// The value is converted before either list is touched and the date is
					// converted inside t.Add, so if either conversion throws, neither list grows
					// and t and v stay index-aligned.
					double y = Convert.ToDouble(r.Cells["wyn_liczba"].Value);
					t.Add(Convert.ToDateTime(r.Cells["wyn_data"].Value));
					v.Add(y);
				}
				catch (Exception) { }
			}

			if (v.Count > 0)
			{
				double avg = v.Average(), sd = 0;
				foreach (double y in v) sd += (y - avg) * (y - avg);
				// Sample SD with n-1; with one result it stays 0. Example: values 2 and 4 give avg
				// 3, squared sum 2, sd = sqrt(2/1) ≈ 1.414.
				if (v.Count > 1) sd = Math.Sqrt(sd / (v.Count - 1));
				// A ticked nominal-SD box replaces the computed SD with the stored one.
				if (nomSdCheckBox.Checked) sd = Convert.ToDouble(bad.Cells["qcbad_sd"].Value);
				// The SD and GDB lines and the percentages are taken around the nominal value in the
				// difference view, else around the mean.
				baza = avg;
				if (nomDifCheckBox.Checked) baza = Convert.ToDouble(bad.Cells["qcbad_nom"].Value);
				DateTime t0 = t.Min(), t1 = t.Max();

				PointPairList list = new PointPairList();
				for (int i = 0; i < v.Count; i++)
				{
					double y = v[i];
					// Example: value 105 with centre 100 plots at 105 (%).
					if (procCheckBox.Checked) y = 100 * y / baza;
					list.Add(new XDate(t[i]), y);
					// Labels show the raw value v[i], not the percentage.
					string s = (datyCheckBox.Checked ? t[i].ToString("yyyy-MM-dd ") : "") + (valCheckBox.Checked ? v[i].ToString() : "");
					if (s.Length == 0) continue;
					TextObj txt = new TextObj(s, new XDate(t[i]), y, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
					txt.FontSpec.Size = 8;
					txt.FontSpec.Border.IsVisible = false;
					txt.FontSpec.Fill.IsVisible = false;
					myPane.GraphObjList.Add(txt);
				}
				myPane.AddCurve("Wyniki", list, Color.Black, markCheckBox.Checked ? SymbolType.Circle : SymbolType.None);

				if (avgCheckBox.Checked) Add("Średnia", avg, t0, t1, Color.Green, SymbolType.Diamond);
				if (nomCheckBox.Checked) Add("Nominalna", bad.Cells["qcbad_nom"].Value.ToString(), t0, t1, Color.Blue, SymbolType.Square);
				CheckBox[] cb = { sd1CheckBox, sd2CheckBox, sd3CheckBox, sd35CheckBox };
				double[] k = { 1, 2, 3, 3.5 };
				Color[] c = { Color.Gold, Color.Orange, Color.Red, Color.DarkRed };
				for (int i = 0; i < cb.Length; i++)
				{
					if (!cb[i].Checked) continue;
					// Example: centre 10, sd 0.5, k 2 gives lines at 11 and 9.
					Add("+" + k[i] + " SD", baza + k[i] * sd, t0, t1, c[i], SymbolType.Triangle);
					Add("-" + k[i] + " SD", baza - k[i] * sd, t0, t1, c[i], SymbolType.TriangleDown);
				}
				// GDB is the allowed error in percent of the centre value.
				if (gdbCheckBox.Checked)
				{
					// Example: GDB 5 with centre 200 gives g = 10, so lines at 210 and 190.
					double g = Convert.ToDouble(bad.Cells["qcbad_gdb"].Value) * baza / 100;
					Add("+GDB", baza + g, t0, t1, Color.Magenta, SymbolType.Star);
					Add("-GDB", baza - g, t0, t1, Color.Magenta, SymbolType.Star);
				}
			}
			// AxisChange rescales the axes to the new curves; Invalidate makes the control
			// repaint.
			zg1.AxisChange();
			zg1.Invalidate();
		}
	}
}
