/*
 * Starts MainForm in a TestDb folder and checks what happens at start and exit. Covered are
 * creating lab.db from runme.sql on first start, the order list with its idle refresh, the child
 * windows opened from the menu, the exit question and the about box. Start and Stop bracket each
 * test, with Stop in a finally wherever an assertion could fail first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Shows the form and handles the messages already queued, so the work started while
        /// showing has run before the test looks.
        /// </summary>
        internal static MainForm Start()
        {
            var f = new MainForm();
            f.Show();
            Application.DoEvents();
            return f;
        }

        // Closes the child windows as MainForm's own closing does, without asking to exit.
        internal static void Stop(MainForm f)
        {
            foreach (Form c in f.MdiChildren) c.Close();
            f.Dispose();
        }

        [Fact]
        public void FirstStartCreatesTheBaseAndShowsTheOrderList()
        {
            using (var t = new TestDb(false))
            {
                // TestDb(false) leaves the folder with no lab.db, so the program must build it
                // from this copied script.
                File.Copy(TestDb.Script, "runme.sql");
                MainForm f = Start();
                try
                {
                    Assert.True(File.Exists("lab.db"));
                    // A row the script fills, proving the script ran on the new base.
                    Assert.Equal("SSK", f.db.SelectString("select dom_val from dziedziny where dom_id=4"));
                    Assert.Contains(f.MdiChildren, c => c is SkListaForm);
                    // The program removes runme.sql once it has used it.
                    Assert.False(File.Exists("runme.sql"));
                    // Baza danych opened again from the menu keeps one handler of the list on the base.
                    MethodInfo baza = typeof(MainForm).GetMethod("bazaDanychToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                    baza.Invoke(f, new object[] { f, System.EventArgs.Empty });
                    baza.Invoke(f, new object[] { f, System.EventArgs.Empty });
                    // Reads Db's private MaszEndSerEvent delegate to see who is subscribed.
                    var handlers = (System.Delegate)typeof(Db).GetField("MaszEndSerEvent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f.db);
                    // Exactly one subscriber may be an SkListaForm, so the two reopenings added no
                    // extra handler.
                    Assert.Single(handlers.GetInvocationList(), d => d.Target is SkListaForm);
                }
                finally { Stop(f); }
            }
        }

        [Fact]
        public void OrderListRefreshesItselfWhenTheProgramIsLeftIdle()
        {
            using (var t = new TestDb())
            {
                // One order exists before start, so the first refresh should load exactly one row.
                t.db.InsertSk("", Commo.Now(), "1", "N", "", "");
                MainForm f = Start();
                try
                {
                    SkListaForm l = f.MdiChildren.OfType<SkListaForm>().Single();
                    // A 2-second interval keeps the waits below short.
                    Ui.Get<Timer>(l, "idleTimer").Interval = 2000;
                    RunIdle(1500); // the refresh MainForm_Load asks for
                    Assert.Equal(1, Ui.Get<System.Data.DataTable>(l, "skDT").Rows.Count);
                    // Added behind the list's back; only the idle timer can bring it in.
                    t.db.InsertSk("", Commo.Now(), "2", "N", "", "");
                    // 5000 ms is more than two 2000 ms intervals, so the timer ticks and reloads
                    // skDT with both orders.
                    RunIdle(5000);
                    Assert.Equal(2, Ui.Get<System.Data.DataTable>(l, "skDT").Rows.Count);
                }
                finally { Stop(f); }
            }
        }

        // The message loop (a modal window's) runs for ms with no key or mouse input.
        private static void RunIdle(int ms)
        {
            using (var w = new Form())
            using (var timer = new Timer { Interval = ms })
            {
                // Closing the window from the tick ends ShowDialog; its message loop meanwhile
                // lets other forms' timers fire.
                timer.Tick += (s, e) => w.Close();
                timer.Start();
                w.ShowDialog();
            }
        }

        // Urządzenia and Baza z wybranego aparatu are MainForm's child windows before they first show:
        // under Mono what is typed into their grids is lost otherwise.
        [Fact]
        public void DevicesAndAnalyserBaseOpenAsChildWindows()
        {
            using (new TestDb())
            {
                MainForm f = Start();
                try
                {
                    // Each menu item is paired with the single instance it is expected to show,
                    // taken before the click.
                    foreach (var (item, child) in new (string, Form)[] { ("maToolStripMenuItem", DevForm.GetDevFormInstance()), ("bazaZWybranegoAparatuToolStripMenuItem", WynMaszForm.GetWynMaszFormInstance()) })
                    {
                        var parents = new List<Form>();
                        // Records the MDI parent at the moment the window's handle is made, which
                        // is when the grid's input depends on it.
                        child.HandleCreated += (s, e) => parents.Add(child.MdiParent);
                        Ui.Get<ToolStripMenuItem>(f, item).PerformClick();
                        // Every recorded parent must be f, and at least one handle must have been
                        // made.
                        Assert.Equal(new[] { f }, parents.Distinct());
                    }
                }
                finally { Stop(f); }
            }
        }

        [Fact]
        public void LeavingAsksOnceAndNoKeepsTheProgram()
        {
            using (new TestDb())
            {
                MainForm f = Start();
                // Dialogs.Answer returns the messages shown; the first must be the exit question,
                // and No keeps the form open.
                Assert.Contains("Czy zakończyć pracę programu?", Dialogs.Answer(() => f.Close(), DialogResult.No)[0]);
                Assert.True(f.Visible);
                // Yes: the FormClosing that Application.Exit raises again lets it close without asking.
                Assert.Single(Dialogs.Answer(() => f.Close(), DialogResult.Yes));
                Assert.True(f.IsDisposed);
                Application.DoEvents(); // takes the quit message Application.Exit posts
            }
        }

        [Fact]
        public void AboutShowsTheProductAndVersion()
        {
            using (new TestDb())
            {
                MainForm f = Start();
                var seen = Dialogs.Answer(() => Ui.Get<ToolStripMenuItem>(f, "oToolStripMenuItem").PerformClick(), DialogResult.OK);
                // Stopped before the assertion, so a failed match still leaves no main window
                // behind.
                Stop(f);
                // The version comes from the program's assembly, between | separators next to the
                // product name.
                Assert.Contains("|MelviRia|Wersja " + typeof(MainForm).Assembly.GetName().Version + "|", seen[0]);
            }
        }
    }
}
