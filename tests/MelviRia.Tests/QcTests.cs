/*
 * Tests the quality-control screens: the results list with its date range, the catalogue that
 * links controls to tests, and the chart window. Open seeds the test HGB, three controls of which
 * only QC1 and QC2 are active, their nominal values, and twelve control results, eleven of them
 * for QC1. It then shows QcForm. The helpers read the forms' private fields by reflection and
 * click grid cells through DataGridView's protected mouse handlers. Wykres opens the chart window,
 * runs a callback on it from a timer, and closes it while the button click is still running.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace MelviRia.Tests
{
    public class QcTests
    {
        static T F<T>(object o, string name)
        {
            // A wrong field name makes GetField return null and throws; a wrong T throws
            // InvalidCastException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // A control result stored as Db.MaszNewSer/MaszInsert store it: a Q order linked to the control.
        static void Wynik(Db db, string qc_id, int days, string val)
        {
            // The date is today plus days at 09:00 in Commo.def_dat_frm, and it is reused for the
            // order, sample, series and result.
            string d = DateTime.Today.AddDays(days).AddHours(9).ToString(Commo.def_dat_frm);
            TestDb.Sql(db, "insert into skierowania(sk_nr,sk_data,sk_status,sk_time) values('QC1',?,'Q',?)", d, d);
            // Each insert links to the previous one through max(id), so these five statements must
            // run in this order with no other insert in between.
            TestDb.Sql(db, "insert into kontrolki_skierowania(qcsk_sk_id,qcsk_qc_id) values((select max(sk_id) from skierowania),?)", qc_id);
            TestDb.Sql(db, "insert into probki(prb_sk_id,prb_status,prb_sid,prb_data) values((select max(sk_id) from skierowania),'N','QC1',?)", d);
            TestDb.Sql(db, "insert into serie(ser_data,ser_prb_id,ser_masz_id,ser_status) values(?,(select max(prb_id) from probki),1,'Q')", d);
            TestDb.Sql(db, "insert into wyniki(wyn_ser_id,wyn_am,wyn_bad_id,wyn_liczba,wyn_unit,wyn_data,wyn_status) values((select max(ser_id) from serie),'HGB',1,?,'g/dl',?,'T')", val, d);
        }

        /// <summary>
        /// Ten results whose mean is 14.19, with the largest, 15,1, last.
        /// </summary>
        static readonly string[] Hgb = { "14,2", "13,8", "14,5", "13,6", "14,1", "14,9", "13,3", "14", "14,4", "15,1" };

        static QcForm Open(TestDb t)
        {
            t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_status) values(1,'HGB','Hemoglobina','T')");
            t.db.NonQuery("insert into kontrolki(qc_symbol,qc_nazwa,qc_status) values('QC1','Normalna','T')");
            t.db.NonQuery("insert into kontrolki(qc_symbol,qc_nazwa,qc_status) values('QC2','Pusta','T')");
            t.db.NonQuery("insert into kontrolki(qc_symbol,qc_nazwa,qc_status) values('QC3','Stara','N')");
            t.db.NonQuery("insert into kontrolki_badania(qcbad_qc_id,qcbad_bad_id,qcbad_unit,qcbad_nom,qcbad_sd,qcbad_gdb) values(1,1,'g/dl','14','0,5','7')");
            t.db.NonQuery("insert into kontrolki_badania(qcbad_qc_id,qcbad_bad_id,qcbad_unit,qcbad_nom,qcbad_sd,qcbad_gdb) values(2,1,'g/dl','12','0,4','')");
            // i = 0..9 gives days -10..-1, so Hgb[9] is yesterday's result and comes last in the
            // list.
            for (int i = 0; i < 10; i++) Wynik(t.db, "1", i - 10, Hgb[i]);
            Wynik(t.db, "1", -60, "9");   // before the range
            Wynik(t.db, "3", -5, "20");   // another control's result
            var f = new QcForm();
            f.SetDb(t.db);
            f.Show();
            // Queued work from Show runs before the test reads the grids.
            Application.DoEvents();
            return f;
        }

        [Fact]
        public void QcFormListsTheActiveControlsAndTheResultsOfTheChosenTestInTheRange()
        {
            using (var t = new TestDb())
            using (var f = Open(t))
            {
                // The inactive QC3 is left out.
                Assert.Equal(new[] { "QC1", "QC2" }, F<DataGridView>(f, "qcGridView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["qc_symbol"].Value.ToString()));
                var wyn = F<DataGridView>(f, "wynGridView");
                // Only QC1's ten results are shown, without the one dated 60 days back or QC3's.
                Assert.Equal(Hgb, wyn.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["wyn_liczba"].Value.ToString()));

                // A later start narrows the list when the date is left.
                var od = F<TextBox>(f, "DataOd");
                od.Text = DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd");
                // Validation rewrites the typed yyyy-MM-dd date in Commo.def_dat_frm and narrows
                // the list to days -3..-1, which are the last three values.
                f.ValidateChildren();
                Assert.Equal(DateTime.Today.AddDays(-3).ToString(Commo.def_dat_frm), od.Text);
                Assert.Equal(Hgb.Skip(7), wyn.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["wyn_liczba"].Value.ToString()));

                // The second control has no results.
                var qc = F<DataGridView>(f, "qcGridView");
                qc.CurrentCell = qc.Rows[1].Cells["qc_symbol"];
                Application.DoEvents();
                Assert.Equal(0, wyn.Rows.Count);
            }
        }

        // A mouse click on a grid cell, as the user gives it.
        internal static void Click(DataGridView g, string column, int row)
        {
            // The click lands 5 pixels inside the cell's top-left corner. The grid is focused
            // first, and OnMouseDown and OnMouseUp are called by reflection because they are
            // protected.
            var r = g.GetCellDisplayRectangle(g.Columns[column].Index, row, false);
            g.Focus();
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + 5, 0) });
            Application.DoEvents();
        }

        // Katalogi -> Kontrolki: two tests picked with a double click on the new row "*", saved with F4, shown on reopening.
        [Fact]
        public void KontrolkiStoreTheTestsPickedForAControl()
        {
            using (var t = new TestDb())
            {
                t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_status) values(1,'WBC','Leukocyty','T')");
                t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_status) values(2,'HGB','Hemoglobina','T')");
                t.db.NonQuery("insert into badania_jednostki(uni_bad_id,uni_jednostka) values(1,'G/l')");
                t.db.NonQuery("insert into badania_jednostki(uni_bad_id,uni_jednostka) values(2,'g/dl')");
                t.db.NonQuery("insert into kontrolki(qc_symbol,qc_nazwa,qc_status) values('QC1','Kontrola normalna','T')");
                // Each opening clicks the first control, so badGridView shows QC1's tests.
                Func<QcKatForm> open = () =>
                {
                    var k = new QcKatForm();
                    k.SetDb(t.db);
                    k.Show();
                    Click(F<DataGridView>(k, "dataGridView1"), "qc_nazwa", 0);
                    return k;
                };
                using (var f = open())
                {
                    var g = F<DataGridView>(f, "badGridView");
                    Action<string> pick = id =>
                    {
                        // The new "*" row is clicked twice, as a user does before a double click,
                        // and the test's id is then chosen in the picker.
                        int row = g.NewRowIndex;
                        Click(g, "dsp_bad_symbol", row);
                        Click(g, "dsp_bad_symbol", row);
                        var cell = new DataGridViewCellEventArgs(g.Columns["dsp_bad_symbol"].Index, row);
                        OrderTests.Pick(() => typeof(QcKatForm).GetMethod("badGridView_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { g, cell }), id);
                        g.CurrentRow.Cells["qcbad_sd"].Value = "0,3";
                        g.CurrentRow.Cells["qcbad_nom"].Value = "7,0";
                        g.CurrentRow.Cells["qcbad_gdb"].Value = "10";
                    };
                    pick("1");
                    pick("2");
                    OrderTests.Key(f, "QcKatForm_KeyDown", Keys.F4);
                    // Each test got its unit from badania_jednostki: G/l for WBC and g/dl for HGB.
                    Assert.Equal("1:G/l:0,3:7,0:10;2:g/dl:0,3:7,0:10", t.Scalar("select group_concat(qcbad_bad_id||':'||qcbad_unit||':'||qcbad_sd||':'||qcbad_nom||':'||qcbad_gdb,';') from kontrolki_badania where qcbad_qc_id=1"));

                    // Controls typed into "*" and saved one after another get their defaults; the last,
                    // chosen after QC1, takes a picked test.
                    var k = F<DataGridView>(f, "dataGridView1");
                    foreach (string qc in new[] { "QC2", "QC3" })
                    {
                        CatalogueTests.Type(k, k.NewRowIndex, "qc_symbol", qc);
                        OrderTests.Key(f, "QcKatForm_KeyDown", Keys.F4);
                    }
                    // Typing only a symbol stores the name NN and the status T.
                    Assert.Equal("QC2 NN T,QC3 NN T", t.Scalar("select group_concat(qc_symbol||' '||qc_nazwa||' '||qc_status) from kontrolki where qc_id>1"));
                    Click(k, "qc_nazwa", 0);
                    Click(k, "qc_nazwa", 2);
                    pick("2");
                    OrderTests.Key(f, "QcKatForm_KeyDown", Keys.F4);
                    Assert.Equal("2:g/dl:0,3:7,0:10", t.Scalar("select group_concat(qcbad_bad_id||':'||qcbad_unit||':'||qcbad_sd||':'||qcbad_nom||':'||qcbad_gdb,';') from kontrolki_badania where qcbad_qc_id=3"));
                    // A changed SD is asked about when another control is chosen, and Yes stores it, also
                    // while the control's own name is changed.
                    foreach (var edit in new[] { Tuple.Create(g, "qcbad_sd", "0,6"), Tuple.Create(k, "qc_nazwa", "Stara") })
                    {
                        // The edits go straight into the bound rows: QC3's HGB row gets SD 0,6 and
                        // QC3 gets the name Stara.
                        var row = (System.Data.DataRowView)edit.Item1.CurrentRow.DataBoundItem;
                        row.BeginEdit(); // as Mono's grid leaves a row typed into
                        row[edit.Item2] = edit.Item3;
                    }
                    // Choosing QC1 raises one question, and Yes stores the changed SD.
                    Assert.Single(Dialogs.Answer(() => Click(k, "qc_nazwa", 0), DialogResult.Yes));
                    Assert.Equal("0,6", t.Scalar("select qcbad_sd from kontrolki_badania where qcbad_qc_id=3"));
                    OrderTests.Key(f, "QcKatForm_KeyDown", Keys.F4);
                    Assert.Equal("Stara", t.Scalar("select qc_nazwa from kontrolki where qc_id=3"));
                    // F4 in query mode stores no condition row.
                    OrderTests.Key(f, "QcKatForm_KeyDown", Keys.F11);
                    // In query mode, row 0 takes LIKE patterns for symbol and name.
                    CatalogueTests.Type(k, 0, "qc_symbol", "Q%", "qc_nazwa", "S%");
                    Assert.Empty(Dialogs.Answer(() => { OrderTests.Key(f, "QcKatForm_KeyDown", Keys.F4); OrderTests.Key(f, "QcKatForm_KeyDown", Keys.F12); }));
                    // No condition row was stored, so there are still three controls.
                    Assert.Equal("3", t.Scalar("select count(*) from kontrolki"));
                    f.Close();
                }
                using (var f = open())
                    Assert.Equal(new[] { "WBC", "HGB" }, F<DataGridView>(f, "badGridView").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["dsp_bad_symbol"].Value.ToString()));
            }
        }

        /// <summary>
        /// The Y of the first point of the curve with that label.
        /// </summary>
        static double Y(GraphPane p, string label) { return p.CurveList[label].Points[0].Y; }

        // Clicks "Wykres", lets act work on the chart window, closes it; returns the curve labels it
        // opened with and its pane after act.
        static GraphPane Wykres(QcForm f, out string[] labels, Action<QcWykForm> act)
        {
            GraphPane p = null;
            string[] l = null;
            // The timer ticks while the click that opens the chart is still running. If the window
            // never shows, p and labels stay null.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var w = Application.OpenForms.OfType<QcWykForm>().FirstOrDefault();
                if (w == null || !w.Visible) return;
                // The timer is stopped before act, so the work act does can't trigger this tick
                // again on the same window.
                timer.Stop();
                p = F<ZedGraphControl>(w, "zg1").GraphPane;
                l = p.CurveList.Select(c => c.Label.Text).ToArray();
                act(w);
                w.Close();
            };
            timer.Start();
            F<Button>(f, "wykresButton").PerformClick();
            timer.Dispose();
            labels = l;
            return p;
        }

        [Fact]
        public void WykresDrawsTheResultsAndTheLinesTheCheckBoxesChoose()
        {
            using (var t = new TestDb())
            using (var f = Open(t))
            {
                // avg is 14.19. sd is the sample SD, divided by n - 1 = 9.
                double avg = Hgb.Select(s => Convert.ToDouble(s)).Average();
                double sd = Math.Sqrt(Hgb.Select(s => Math.Pow(Convert.ToDouble(s) - avg, 2)).Sum() / 9);
                double[] first = null;
                var p = Wykres(f, out string[] labels, w =>
                {
                    // Opens on the nominal value and SD: nominal, +-3 SD and +-GDB (7 % of 14).
                    GraphPane g = F<ZedGraphControl>(w, "zg1").GraphPane;
                    // Holds 10 points, a last point of 15.1, nominal 14, +3 SD of 14 + 3 × 0.5 =
                    // 15.5, and -GDB of 14 - 7 % × 14 = 13.02.
                    first = new[] { g.CurveList["Wyniki"].Points.Count, g.CurveList["Wyniki"].Points[9].Y, Y(g, "Nominalna"), Y(g, "+3 SD"), Y(g, "-GDB") };
                    // Around the mean with the results' own SD, as percentages of the mean.
                    foreach (string c in new[] { "nomDifCheckBox", "nomSdCheckBox", "gdbCheckBox" }) F<CheckBox>(w, c).Checked = false;
                    foreach (string c in new[] { "avgCheckBox", "sd1CheckBox", "procCheckBox", "valCheckBox" }) F<CheckBox>(w, c).Checked = true;
                });
                Assert.Equal(new[] { "Wyniki", "Nominalna", "+3 SD", "-3 SD", "+GDB", "-GDB" }, labels);
                Assert.Equal(new[] { 10, 15.1, 14, 15.5, 13.02 }, first.Select(x => Math.Round(x, 6)));
                Assert.Equal(new[] { "Wyniki", "Średnia", "Nominalna", "+1 SD", "-1 SD", "+3 SD", "-3 SD" }, p.CurveList.Select(c => c.Label.Text));
                // Everything is scaled to percent of the mean: the mean is 100, nominal 14 is
                // about 98.66, and the last result, 15.1, is about 106.41.
                Assert.Equal(100, Y(p, "Średnia"), 6);
                Assert.Equal(100 * 14 / avg, Y(p, "Nominalna"), 6);
                Assert.Equal(100 * (avg + sd) / avg, Y(p, "+1 SD"), 6);
                Assert.Equal(100 * 15.1 / avg, p.CurveList["Wyniki"].Points[9].Y, 6);
                Assert.Equal(10, p.GraphObjList.Count);

                // A control without results gives an empty chart.
                var qc = F<DataGridView>(f, "qcGridView");
                // QC2 is chosen, which has no results.
                qc.CurrentCell = qc.Rows[1].Cells["qc_symbol"];
                Application.DoEvents();
                Assert.Empty(Wykres(f, out labels, w => { }).CurveList);
            }
        }
    }
}
