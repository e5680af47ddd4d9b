/*
 * Drives the two report windows, RetroForm and RapForm, over a fresh base from TestDb. Catalogue
 * puts in a patient, two contractors and two tests, and each Order call adds one order with its
 * sample, series and results. The forms are then shown and read back through reflection on their
 * private fields and handlers. Headers and Row flatten the grid's visible columns into strings the
 * assertions compare.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Looks up a non-public instance field on the object's runtime type, so a private field
        /// declared only in a base class is not found.
        /// </summary>
        static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Click(object o, string handler)
        {
            // Calls the handler as its event would, but with a null sender, so this only suits
            // handlers that ignore the sender.
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Tests GLU (id 1), CHOL (id 2), patient 1, contractors POZ (1) and SZP (2).</summary>
        static void Catalogue(Db db)
        {
            // The ids in the summary hold only because these tables start empty, so each insert
            // takes the next id from 1.
            db.NonQuery("insert into osoby(p_nazwisko,p_imie,p_status) values('Nowak','Anna','T')");
            db.NonQuery("insert into kontrahenci(k_symbol,k_nazwa,k_status) values('POZ','Poradnia','T')");
            db.NonQuery("insert into kontrahenci(k_symbol,k_nazwa,k_status) values('SZP','Szpital','T')");
            db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_mat_id,bad_single,bad_status) values(1,'GLU','Glukoza',1,'T','T')");
            db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_mat_id,bad_single,bad_status) values(2,'CHOL','Cholesterol',1,'T','T')");
        }

        /// <summary>An order of patient 1 with one sample and series and the given results (bad_id, value, wyn_status).</summary>
        static void Order(Db db, string data, string sk_status, int k_id, params object[] wyn)
        {
            // Date, status and contractor go in through the ? parameters in order, and the patient
            // is fixed as 1.
            TestDb.Sql(db, "insert into skierowania(sk_data,sk_status,sk_p_id,sk_k_id) values(?,?,1,?)", data, sk_status, k_id);
            // Links to the order just inserted by taking the newest sk_id, so Order calls must run
            // one after another.
            TestDb.Sql(db, "insert into probki(prb_sk_id,prb_data,prb_mat_id) values((select max(sk_id) from skierowania),?,1)", data);
            TestDb.Sql(db, "insert into serie(ser_data,ser_prb_id) values(?,(select max(prb_id) from probki))", data);
            // wyn must hold whole triples: (…, 1, "91,5", "T", 2, "180", "T") inserts two results,
            // GLU then CHOL.
            for (int i = 0; i < wyn.Length; i += 3)
                TestDb.Sql(db, "insert into wyniki(wyn_ser_id,wyn_bad_id,wyn_liczba,wyn_unit,wyn_status) values((select max(ser_id) from serie),?,?,'mg/dl',?)", wyn[i], wyn[i + 1], wyn[i + 2]);
        }

        [Fact]
        public void RetroFormShowsOneRowPerOrderAndOneColumnPerTestOrReversed()
        {
            using (var t = new TestDb())
            {
                Catalogue(t.db);
                // The second order's CHOL result has status N and the third order has status A, so
                // neither should show.
                Order(t.db, "2024-03-01 08:00:00", "T", 1, 1, "91,5", "T", 2, "180", "T");
                Order(t.db, "2024-03-02 08:00:00", "T", 1, 1, "95", "T", 2, "999", "N");
                Order(t.db, "2024-03-03 08:00:00", "A", 1, 1, "77", "T");
                var f = new RetroForm();
                f.SetDb(t.db, "Nowak Anna", "1");
                f.Show();
                var grid = Get<DataGridView>(f, "rapGridView");
                // Each test column is headed by its symbol and unit.
                Assert.Equal(new[] { "data", "GLU mg/dl", "CHOL mg/dl" }, Headers(grid));
                // The new-row placeholder is not counted, so 2 means only the two T orders; the A
                // order is left out.
                Assert.Equal(2, grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0));
                Assert.Equal("2024-03-01 08:00:00|91,5|180", Row(grid, 0));
                // The empty last cell is CHOL 999 with status N; Row turns a null or DBNull cell
                // into "".
                Assert.Equal("2024-03-02 08:00:00|95|", Row(grid, 1));
                Assert.True(Get<Button>(f, "printButton").Enabled);

                // Reversed, restricted to GLU: one row per test, one column per order date.
                f.GetType().GetField("par_val", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, " bad_id in (1) ");
                // par_val is set first because checking the box rebuilds the grid at once, as the
                // asserts that follow show with no further call.
                Get<CheckBox>(f, "revBox").Checked = true;
                // Dates become columns and the one test becomes the row; the A order stays out
                // here too.
                Assert.Equal(new[] { "badanie", "2024-03-01 08:00:00", "2024-03-02 08:00:00" }, Headers(grid));
                Assert.Equal("GLU mg/dl|91,5|95", Row(grid, 0));
                Assert.Equal(1, grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0));
                f.Close();
            }
        }

        static string[] Headers(DataGridView g)
        {
            var h = new List<string>();
            // Goes in Columns collection order, not display order, skipping hidden columns.
            foreach (DataGridViewColumn c in g.Columns) if (c.Visible) h.Add(c.HeaderText);
            return h.ToArray();
        }

        static string Row(DataGridView g, int i)
        {
            var v = new List<string>();
            // Convert.ToString gives "" for null and DBNull, so a missing value leaves an empty
            // field between separators.
            foreach (DataGridViewColumn c in g.Columns) if (c.Visible) v.Add(Convert.ToString(g.Rows[i].Cells[c.Index].Value));
            return string.Join("|", v);
        }

        [Fact]
        public void RapFormCountsApprovedResultsPerContractorAndTestInTheRange()
        {
            using (var t = new TestDb())
            {
                Catalogue(t.db);
                Order(t.db, "2024-03-01 08:00:00", "T", 1, 1, "90", "T", 2, "180", "T");
                Order(t.db, "2024-03-02 08:00:00", "T", 1, 1, "95", "T", 2, "999", "N");
                // Counts expected in March: POZ GLU 2 (90 and 95), POZ CHOL 1 (180; 999 is N), SZP
                // GLU 1 (80). The 77 belongs to an A order and 70 falls in April.
                Order(t.db, "2024-03-02 09:00:00", "T", 2, 1, "80", "T");
                Order(t.db, "2024-03-03 08:00:00", "A", 2, 1, "77", "T");
                Order(t.db, "2024-04-01 08:00:00", "T", 2, 1, "70", "T");
                var f = new RapForm();
                f.SetDb(t.db);
                f.Show();
                Get<TextBox>(f, "DataOd").Text = "2024-03-01 00:00:00";
                Get<TextBox>(f, "DataDo").Text = "2024-03-31 23:59:59";
                Click(f, "RaportBtn_Click");
                var grid = Get<DataGridView>(f, "rapGridView");
                // Unlike RetroForm's grid, there is no placeholder row to subtract here.
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("POZ|GLU|Glukoza|2", Row(grid, 0));
                Assert.Equal("POZ|CHOL|Cholesterol|1", Row(grid, 1));
                Assert.Equal("SZP|GLU|Glukoza|1", Row(grid, 2));
                Assert.True(Get<Button>(f, "printButton").Enabled);

                // A range with no orders empties the grid and turns both the print and clipboard
                // buttons off.
                Get<TextBox>(f, "DataOd").Text = "2025-01-01 00:00:00";
                Get<TextBox>(f, "DataDo").Text = "2025-12-31 23:59:59";
                Click(f, "RaportBtn_Click");
                Assert.Equal(0, grid.Rows.Count);
                Assert.False(Get<Button>(f, "printButton").Enabled);
                Assert.False(Get<Button>(f, "schowekButton").Enabled);
                f.Close();
            }
        }
    }
}
