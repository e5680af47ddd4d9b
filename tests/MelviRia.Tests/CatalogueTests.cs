/*
 * Tests the catalogue forms derived from KonfForm (konfig, plec and materials) and the ListForm
 * picker, each opened with the arguments the application uses. Key calls Control.OnKeyDown on the
 * form itself. In these tests F4 saves, F11 and F12 start and run query mode, and Enter and Esc
 * end the picker. Rows go in either as DataRowViews added through the navigator's BindingSource or
 * as text typed into grid cells. Results are then read from the database with t.Scalar. Type and
 * Plus are shared with DevicesFormTests.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    public class CatalogueTests
    {
        /// <summary>
        /// Depth-first search over nested controls. It returns the first control of type T, or null
        /// if there is none.
        /// </summary>
        static T Find<T>(Control c) where T : Control
        {
            foreach (Control x in c.Controls)
            {
                if (x is T found) return found;
                T inner = Find<T>(x);
                if (inner != null) return inner;
            }
            return null;
        }

        // A key pressed on the form (KeyPreview): goes to the form's own KeyDown handler.
        static void Key(Form f, Keys k)
        {
            // Reflection is needed because OnKeyDown is protected.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { new KeyEventArgs(k) });
        }

        static void Sql(TestDb t, string sql)
        {
            // A null statement is skipped, so a test case can run without a seed.
            if (sql != null) t.db.ExecuteCommandList(new List<string> { sql, "commit" }, true);
        }

        // Each catalogue opened as MainForm opens it.
        static KonfForm Open(Db db, string which)
        {
            KonfForm f;
            if (which == "konfig")
            {
                KonfigForm k = new KonfigForm();
                k.SetDb(db, "", false, false, "select * from konfig", "konfig", " order by ko_symbol", "Parametry konfiguracyjne");
                f = k;
            }
            else if (which == "plec")
            {
                PlecForm p = new PlecForm();
                p.SetDb(db, "7", "Znaczenie pola \"Płeć\" ");
                f = p;
            }
            else
            {
                MaterialyForm m = MaterialyForm.GetMaterialyFormInstance();
                m.SetDb(db, "", false, false);
                f = m;
            }
            f.Show();
            return f;
        }

        /// <summary>
        /// Takes the BindingSource of the first BindingNavigator found on the form.
        /// </summary>
        static BindingSource Rows(Form f) { return Find<BindingNavigator>(f).BindingSource; }

        static void AddRow(Form f, string col1, string val1, string col2, string val2)
        {
            // AddNew followed by EndEdit commits the new row into the DataView's table, the same
            // way a row finished in the grid is committed.
            DataRowView r = (DataRowView)Rows(f).AddNew();
            r[col1] = val1;
            r[col2] = val2;
            r.EndEdit();
        }

        [Fact]
        public void ListFormReturnsTheChosenRowInDRowAndNullOnEsc()
        {
            using (var t = new TestDb())
            {
                // Lists the status values of parametry domain 4. The id and dsp aliases are the
                // columns read back through dRow.
                string q = "select cfg_val id,cfg_p1 dsp from parametry where cfg_dom_id=4 order by cfg_id";
                ListForm f = new ListForm();
                f.ShowList(t.db, "Wybór statusu", q, false, 0, 0, 300, 300);
                // Attached before ShowDialog, which blocks, so the row is picked from within the
                // modal loop.
                f.Shown += (s, e) =>
                {
                    DataGridView g = Find<DataGridView>(f);
                    // Row 1 is the second status in cfg_id order.
                    g.CurrentCell = g.Rows[1].Cells["dsp"];
                    Key(f, Keys.Enter);
                };
                f.ShowDialog();
                // The chosen grid row is left in the Db's dRow.
                Assert.Equal("P", t.db.dRow.Cells["id"].Value);
                Assert.Equal("Przetwarzane", t.db.dRow.Cells["dsp"].Value);

                // The row chosen before does not come back from a list left with Esc.
                ListForm g2 = new ListForm();
                g2.ShowList(t.db, "Wybór statusu", q, false, 0, 0, 300, 300);
                g2.Shown += (s, e) => Key(g2, Keys.Escape);
                g2.ShowDialog();
                Assert.Null(t.db.dRow);
            }
        }

        /// <summary>
        /// Each case names a form, an optional seed, the two columns to fill, and a query whose
        /// result is expected.
        /// </summary>
        [Theory]
        [InlineData("konfig", "insert into konfig(ko_symbol,ko_wartosc) values('AUTO','N')", "ko_symbol", "ko_wartosc",
            "select group_concat(ko_symbol||'='||ko_wartosc,';') from (select * from konfig order by ko_id)", "SMTP_PORT=25;AUTO=T;X=1")]
        [InlineData("plec", null, "cfg_val", "cfg_p1",
            "select group_concat(cfg_val||'='||cfg_p1,';') from (select * from parametry where cfg_dom_id=7 order by cfg_id)", "M=T;K=Kobieta;N=Nieznana;X=1")]
        public void CatalogueSavesANewRowAndAnEditWithF4(string which, string seed, string col1, string col2, string q, string expected)
        {
            using (var t = new TestDb())
            {
                Sql(t, seed);
                KonfForm f = Open(t.db, which);
                AddRow(f, col1, "X", col2, "1");
                ((DataRowView)Rows(f)[0]).Row[col2] = "T";
                Key(f, Keys.F4);
                Assert.Equal(expected, t.Scalar(q));
                f.Close();
            }
        }

        // Clicks each named cell of the row in turn and types its text; the last is left with Tab.
        internal static void Type(DataGridView g, int row, params string[] columnText)
        {
            // columnText alternates column name and text.
            for (int i = 0; i < columnText.Length; i += 2)
            {
                QcTests.Click(g, columnText[i], row);
                // The text goes into the editing control, as typing it would. Moving to the next
                // cell commits the previous one.
                g.BeginEdit(true);
                g.EditingControl.Text = columnText[i + 1];
            }
            g.EndEdit();
        }

        // The navigator's "+".
        internal static void Plus(Form f)
        {
            // GetField with NonPublic does not see private fields declared on a base class. The
            // loop therefore walks up to the type that declares AddButton.
            System.Type t = f.GetType();
            while (t.GetField("AddButton", BindingFlags.NonPublic | BindingFlags.Instance) == null) t = t.BaseType;
            ((ToolStripItem)t.GetField("AddButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
            // Lets the grid handle the new row before typing begins.
            Application.DoEvents();
        }

        // Two rows typed into "*" of the empty list and one added with "+": F4 stores exactly these,
        // not the row that Down then makes.
        [Fact]
        public void RowsTypedIntoTheNewRowAndAddedWithPlusAreStored()
        {
            using (var t = new TestDb())
            {
                KonfForm f = Open(t.db, "mat");
                var g = Find<DataGridView>(f);
                // The new row of an empty list starts the first material.
                Type(g, g.NewRowIndex, "mat_symbol", "KREW", "mat_nazwa", "Krew");
                // Clicking the new row again starts a second row below the first.
                QcTests.Click(g, "mat_symbol", g.NewRowIndex);
                Type(g, g.CurrentCell.RowIndex, "mat_nazwa", "Mocz", "mat_symbol", "MOCZ"); // its second cell clicked first
                Plus(f);
                Type(g, g.CurrentCell.RowIndex, "mat_symbol", "SUR", "mat_nazwa", "Surowica");
                // ProcessDataGridViewKey is protected, so Down is sent through reflection.
                typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new KeyEventArgs(Keys.Down) });
                Application.DoEvents(); // Down leaves the cursor in an untouched new row
                Key(f, Keys.F4);
                // Ordered by mat_id, so the expected text follows the order in which the rows were
                // entered.
                Assert.Equal("KREW Krew,MOCZ Mocz,SUR Surowica", t.Scalar("select group_concat(mat_symbol||' '||mat_nazwa) from (select * from materialy order by mat_id)"));
                f.Close();
            }
        }

        [Fact]
        public void EmptySymbolIsRefusedWithTheMessageOfDoCommitAndNothingIsSaved()
        {
            using (var t = new TestDb())
            {
                Sql(t, "insert into konfig(ko_symbol,ko_wartosc) values('AUTO','N')");
                KonfForm f = Open(t.db, "konfig");
                // An empty ko_symbol is refused with the DoCommit message.
                AddRow(f, "ko_symbol", "", "ko_wartosc", "1");
                List<string> seen = Dialogs.Answer(() => Key(f, Keys.F4), DialogResult.OK);
                Assert.Contains("Kolumna ko_symbol nie moża być pusta!", seen[0]);
                // The new row with value 1 must not reach the database.
                Assert.Equal("0", t.Scalar("select count(*) from konfig where ko_wartosc='1'"));

                // A row stored before a refused one goes back with it; the edits stay to be corrected.
                DataTable tab = ((DataView)Rows(f).List).Table;
                // The refused row is corrected in place and stays among the form's pending edits.
                tab.Select("ko_wartosc='1'")[0]["ko_symbol"] = "NOWY";
                // AUTO already exists, so this row breaks the UNIQUE constraint. The NOWY row
                // saved in the same F4 is rolled back with it.
                AddRow(f, "ko_symbol", "AUTO", "ko_wartosc", "2");
                Assert.Contains("UNIQUE", Dialogs.Answer(() => Key(f, Keys.F4), DialogResult.OK)[0]);
                Assert.Equal("0", t.Scalar("select count(*) from konfig where ko_symbol='NOWY'"));
                tab.Select("ko_wartosc='2'")[0]["ko_symbol"] = "INNY";
                // No message means the save succeeded.
                Assert.Empty(Dialogs.Answer(() => Key(f, Keys.F4), DialogResult.OK));
                // ko_id>4 leaves out the lower ids. What remains is AUTO and the two corrected
                // rows, in insert order.
                Assert.Equal("AUTO=N;NOWY=1;INNY=2", t.Scalar("select group_concat(ko_symbol||'='||ko_wartosc,';') from (select * from konfig where ko_id>4 order by ko_id)"));
                // No answers the prompt shown when the form closes.
                Dialogs.Answer(() => f.Close(), DialogResult.No);
            }
        }

        [Fact]
        public void ArchiveModeSavesNothing()
        {
            using (var t = new TestDb())
            {
                Sql(t, "insert into materialy(mat_symbol,mat_nazwa,mat_kod,mat_status) values('KREW','Krew','KREW','T')");
                // Archive mode is set before the form opens, so the F4 below writes nothing.
                t.db.Arch_mode = true;
                KonfForm f = Open(t.db, "mat");
                AddRow(f, "mat_symbol", "MOCZ", "mat_nazwa", "Mocz");
                Key(f, Keys.F4);
                Assert.Equal("KREW", t.Scalar("select group_concat(mat_symbol) from materialy"));
                f.Close();
            }
        }

        [Fact]
        public void QueryModeFindsRowsByPatternWithinTheDomain()
        {
            using (var t = new TestDb())
            {
                PlecForm f = new PlecForm();
                f.SetDb(t.db, "7", "Płeć");
                // F11 is pressed before Show, which puts the form into query mode.
                Key(f, Keys.F11);
                // The template row typed in query mode, put in before the grid is shown (Mono's grid
                // fails on AddNew into an empty list and puts a row added later after its new row).
                ((DataView)Rows(f).List).Table.Rows.Add(null, null, "N%");
                f.Show();
                // F12 runs the query. Only the row whose cfg_val matches N% within domain 7 comes
                // back.
                Key(f, Keys.F12);
                Assert.Single(Rows(f));
                Assert.Equal("Nieznana", ((DataRowView)Rows(f)[0])["cfg_p1"]);
                f.Close();
                // The query changes no data: domain 7 still holds three rows.
                Assert.Equal("3", t.Scalar("select count(*) from parametry where cfg_dom_id=7"));
            }
        }
    }
}
