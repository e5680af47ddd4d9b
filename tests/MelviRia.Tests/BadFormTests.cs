/*
 * Exercises BadForm, a multi-grid editor for badania, by adding rows directly to the DataTables
 * behind its grids and pressing keys through its private BadForm_KeyDown handler. F4 stores the
 * grids and Escape closes the form. One test stores a test with its unit, analyser code, result
 * hint and a range, then reads them back through Db helpers and the NORMA SQL function. The other
 * checks that a test without a material is refused and stays pending in the grid.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    public class BadFormTests
    {
        static BadForm Open(Db db)
        {
            BadForm f = BadForm.GetBadFormInstance();
            f.SetDb(db, false);
            f.Show();
            // Lets the form finish its loading messages before rows are added.
            Application.DoEvents();
            return f;
        }

        // A row typed into grid i of the form (the form fills the parent key itself).
        static void Add(BadForm f, int i, params object[] cv)
        {
            DataTable t = f.dsets[i].Tables[0];
            DataRow r = t.NewRow();
            // cv alternates column name and value, so it must have an even length.
            for (int c = 0; c < cv.Length; c += 2) r[(string)cv[c]] = cv[c + 1];
            t.Rows.Add(r);
        }

        static void Key(BadForm f, Keys k)
        {
            // Reached by reflection because the handler is private. The form itself is passed as
            // the sender.
            typeof(BadForm).GetMethod("BadForm_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, new KeyEventArgs(k) });
            Application.DoEvents();
        }

        /// <summary>
        /// Seeds material 1 and analyser 1, which the rows below refer to by id.
        /// </summary>
        static TestDb WithKrewAndKx21()
        {
            var t = new TestDb();
            t.db.ExecuteCommandList(new List<string> {
                "insert into materialy(mat_symbol,mat_nazwa,mat_kod,mat_status) values('KREW','Krew','KREW','T')",
                "insert into maszyny(masz_nazwa,masz_prot_id,masz_status) values('KX21',1,'T')" }, false);
            return t;
        }

        [Fact]
        public void TestWithUnitRangesAndAnalyserCodeIsUsedByGetAmGetUnitAndNorma()
        {
            using (var t = WithKrewAndKx21())
            {
                BadForm f = Open(t.db);
                Add(f, 0, "bad_lp", 1, "bad_symbol", "WBC", "bad_nazwa", "Leukocyty", "bad_mat_id", 1, "dsp_mat_symbol", "KREW");
                // The test is stored first so the detail grids have a saved parent to refer to.
                Key(f, Keys.F4);
                Add(f, 1, "uni_jednostka", "G/l");
                Add(f, 3, "am_prot_id", 1, "dsp_prot_symbol", "KX21", "am_val", "WBC");
                Add(f, 4, "mw_lp", 0, "mw_val", "w normie");
                // The second F4 stores the unit, the analyser code and the result hint together.
                Key(f, Keys.F4);
                Key(f, Keys.Escape);

                // The stored id is needed for the Db lookups and the SQL checks.
                string bad = t.Scalar("select bad_id from badania where bad_symbol='WBC' and bad_mat_id=1 and bad_status='T'");

                // The form is reopened before the range grid (index 2) is filled and stored.
                f = Open(t.db);
                Add(f, 2, "nor_plec", "K", "nor_low", "3,5", "nor_high", "9");
                Key(f, Keys.F4);
                Key(f, Keys.Escape);

                Assert.Equal("WBC", t.db.GetAm("1", bad));
                Assert.Equal("G/l", t.db.GetUnit("1", "WBC", "?"));
                Assert.Equal("w normie", t.Scalar("select mw_val from badania_wyniki where mw_bad_id=" + bad));
                Assert.Equal("3,5", t.Scalar("select nor_low from badania_jednostki,normy where nor_id=NORMA(uni_id,'K',10000)"));
            }
        }

        [Fact]
        public void TestWithoutMaterialIsRefusedAndStaysInTheGrid()
        {
            using (var t = WithKrewAndKx21())
            {
                BadForm f = Open(t.db);
                Add(f, 0, "bad_symbol", "HGB", "bad_nazwa", "Hemoglobina");
                // The refusal comes as a message box, answered with OK.
                var seen = Dialogs.Answer(() => Key(f, Keys.F4), DialogResult.OK);
                Assert.Contains("Nie wybrano materiału!", string.Join("\n", seen));
                Assert.Equal("0", t.Scalar("select count(*) from badania"));
                // The refused row is neither written nor discarded: the form's data still has
                // changes.
                Assert.True(f.dsets[0].HasChanges());
                // No answers the closing prompt so the pending row is dropped.
                Dialogs.Answer(() => Key(f, Keys.Escape), DialogResult.No);
            }
        }
    }
}
