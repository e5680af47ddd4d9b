/*
 * Tests DevForm, the analyser editor, and AtrybutyForm, both reached by reflection on their
 * private handlers. Key calls the handler named after the form's Name, and Edit double-clicks a
 * setting row. Modal windows are handled by a 50 ms WinForms timer whose ticks run inside the
 * modal loops. An EditorForm gets the value typed and is confirmed with OK. Any other modal has
 * its text recorded and is closed with OK. Stored settings are read back through Db.GetParameter
 * and Db.Devices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    public class DevicesFormTests
    {
        // Seeded attribute ids of the analyser settings read by DriverCore (runme.sql).
        const int CONTYPE = 2, COM = 3, IP = 10, PORT = 11;

        static object Call(object o, string method, params object[] args)
        {
            // Returns what the private method returns. A missing method makes GetMethod return
            // null and the call throw.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Relies on the handler being named after the form's Name, for example DevForm_KeyDown.
        /// </summary>
        static void Key(Form f, Keys k) { Call(f, f.Name + "_KeyDown", f, new KeyEventArgs(k)); }

        /// <summary>
        /// Double-clicks a setting of the current analyser; the EditorForm that opens gets the value
        /// typed and confirmed, every other modal window (a message) is closed with OK and its text kept.
        /// </summary>
        static List<string> Edit(DevForm f, int at_id, string value)
        {
            // Grid 1 lists the settings of the analyser currently selected in grid 0.
            DataGridView g = f.grids[1];
            int i = 0;
            while (Convert.ToInt32(((DataRowView)g.Rows[i].DataBoundItem)["dev_at_id"]) != at_id) i++;
            var seen = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Handles at most one modal per tick, because of the break below.
                foreach (Form m in Application.OpenForms)
                {
                    if (!m.Visible || !m.Modal) continue;
                    if (m is EditorForm)
                    {
                        m.Controls["textBox1"].Text = value;
                        ((Button)m.Controls["OkBtn"]).PerformClick();
                    }
                    else
                    {
                        // Takes the msgbox_text field when the modal has one, otherwise its title.
                        var msg = m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        seen.Add(msg != null ? (string)msg.GetValue(m) : m.Text);
                        // Setting DialogResult closes the modal and ends its loop.
                        m.DialogResult = DialogResult.OK;
                    }
                    break;
                }
            };
            timer.Start();
            // Column 1, row i. The call blocks until the editor and any message it raised are
            // closed.
            try { Call(f, "devGridView_CellDoubleClick", g, new DataGridViewCellEventArgs(1, i)); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>A row typed into a grid of the form (the form fills the parent key itself).</summary>
        static DataRow Add(DataGridView g, params string[] cv)
        {
            // The grid's DataSource is a BindingSource over a DataView, so the row is added to the
            // underlying table.
            DataTable t = ((DataView)((BindingSource)g.DataSource).List).Table;
            DataRow r = t.NewRow();
            for (int c = 0; c < cv.Length; c += 2) r[cv[c]] = cv[c + 1];
            t.Rows.Add(r);
            return r;
        }

        static string Setting(DevForm f, int at_id)
        {
            // Reads the form's in-memory settings table, not the database, and returns null for an
            // absent attribute.
            foreach (DataRow r in f.dsets[1].Tables[0].Rows)
                if (Convert.ToInt32(r["dev_at_id"]) == at_id) return r["dev_val"].ToString();
            return null;
        }

        static DevForm OpenDevices(TestDb t, params string[] names)
        {
            DevForm f = DevForm.GetDevFormInstance();
            f.SetDb(t.db, false);
            foreach (string n in names)
            {
                // Each analyser gets protocol 1 and is stored with F4 before the next one is
                // added.
                Add(f.grids[0], "masz_nazwa", n, "masz_prot_id", "1", "dsp_prot_symbol", "KX21");
                Key(f, Keys.F4);
            }
            return f;
        }

        [Fact]
        public void OrderAttributeIsSavedWithItsHintValues()
        {
            using (var t = new TestDb())
            {
                AtrybutyForm f = AtrybutyForm.GetAtrybutyFormInstance();
                f.SetDb(t.db, "SK", "Dodatkowe informacje");
                f.Show();
                Assert.Equal(0, f.dsets[0].Tables[0].Rows.Count); // the seeded attributes are not order attributes
                Add(f.grids[0], "at_symbol", "CITO", "at_nazwa", "Pilne");
                // The attribute is stored first so the hint values added next have a parent.
                Key(f, Keys.F4);
                Add(f.grids[1], "av_wartosc", "Tak");
                Add(f.grids[1], "av_wartosc", "Nie");
                Key(f, Keys.F4);
                f.Close();

                // at_poziom comes from the "SK" given to SetDb, and the status is set to T.
                Assert.Equal("SK|T", t.Scalar("select at_poziom||'|'||at_status from atrybuty where at_symbol='CITO'"));
                Assert.Equal("Tak,Nie", t.Scalar("select group_concat(av_wartosc) from atrybuty_val,atrybuty where av_at_id=at_id and at_symbol='CITO'"));
            }
        }

        // Atrybuty, whose rows load their hints as they are entered: two attributes typed into "*" and one added with "+".
        [Fact]
        public void AttributesTypedIntoTheNewRowAndAddedWithPlusAreStored()
        {
            using (var t = new TestDb())
            {
                AtrybutyForm f = AtrybutyForm.GetAtrybutyFormInstance();
                f.SetDb(t.db, "SK", "Dodatkowe informacje");
                f.Show();
                DataGridView g = f.grids[0];
                CatalogueTests.Type(g, g.NewRowIndex, "at_symbol", "CITO", "at_nazwa", "Pilne");
                CatalogueTests.Type(g, g.NewRowIndex, "at_symbol", "ROZP", "at_nazwa", "Rozpoznanie");
                CatalogueTests.Plus(f);
                CatalogueTests.Type(g, g.CurrentCell.RowIndex, "at_symbol", "UWA", "at_nazwa", "Uwagi");
                Key(f, Keys.F4);
                f.Close();
                Assert.Equal("CITO Pilne,ROZP Rozpoznanie,UWA Uwagi", t.Scalar("select group_concat(at_symbol||' '||at_nazwa) from (select * from atrybuty where at_poziom='SK' order by at_id)"));
            }
        }

        [Fact]
        public void AnalyserSettingsEditedAndSavedAreReadByTheDriverLookup()
        {
            using (var t = new TestDb())
            {
                DevForm f = OpenDevices(t, "KX-1");
                // An empty list means the editor closed without raising a message.
                Assert.Empty(Edit(f, CONTYPE, "IP"));
                Assert.Empty(Edit(f, IP, "127.0.0.1"));
                Assert.Empty(Edit(f, PORT, "5001"));
                Key(f, Keys.F4);
                f.Close();

                string id = t.Scalar("select masz_id from maszyny where masz_nazwa='KX-1'");
                // The type of the default chooses the result type: a string for IP, an int for
                // PORT.
                Assert.Equal("127.0.0.1", t.db.GetParameter(id, "IP", ""));
                Assert.Equal(5001, t.db.GetParameter(id, "PORT", 0));
                Assert.Contains(t.db.Devices(), d => d.Id == id && d.Typ == "KX21");
            }
        }

        [Fact]
        public void WrongIpOrNumberIsRefusedAndTheOldValueStays()
        {
            using (var t = new TestDb())
            {
                DevForm f = OpenDevices(t, "KX-1");
                // Assert.Single also proves exactly one message was raised for each bad value.
                Assert.Contains("nie jest prawidłowym adresem IP", Assert.Single(Edit(f, IP, "300.1.1")));
                Assert.Contains("nie jest prawidłową liczbą całkowitą", Assert.Single(Edit(f, PORT, "50x1")));
                // The refused values leave the settings as they were, which is empty.
                Assert.Equal("", Setting(f, IP));
                Assert.Equal("", Setting(f, PORT));
                // A missing port confirmed by F4, kept open by No to the warning, then closed by Esc and Yes.
                var answers = new Queue<DialogResult>(new[] { DialogResult.No, DialogResult.Yes });
                var timer = new Timer { Interval = 50 };
                Form answered = null;
                timer.Tick += (s, e) =>
                {
                    var open = Application.OpenForms.Cast<Form>().Where(x => x.Visible && x.Modal).ToList();
                    // A message is preferred over the editor behind it, so a warning is answered
                    // before the editor is touched again.
                    Form m = open.FirstOrDefault(x => !(x is EditorForm)) ?? open.FirstOrDefault();
                    // answered keeps a message that is still closing from being answered twice.
                    if (m == null || m == answered) return;
                    // The answers are used in order: No first, then Yes.
                    if (!(m is EditorForm)) { answered = m; m.DialogResult = answers.Dequeue(); }
                    // Pressed after the tick, so the warning's loop does not run inside it (Mono times no tick then).
                    else if (answers.Count == 2) { m.Controls["comboBox1"].Text = "COM9"; m.BeginInvoke((Action)(() => Key(m, Keys.F4))); }
                    else m.BeginInvoke((Action)(() => Key(m, Keys.Escape)));
                };
                timer.Start();
                DataGridView g = f.grids[1];
                int i = 0;
                while (Convert.ToInt32(((DataRowView)g.Rows[i].DataBoundItem)["dev_at_id"]) != COM) i++;
                try { Call(f, "devGridView_CellDoubleClick", g, new DataGridViewCellEventArgs(1, i)); }
                finally { timer.Stop(); timer.Dispose(); }
                // Both answers used means both the warning and the closing prompt appeared.
                Assert.Empty(answers);
                Assert.Equal("", Setting(f, COM));
                // Leaving with Esc and Yes drops the edit, so no changes are pending.
                Assert.False(f.dsets[1].HasChanges());
                f.Close();
            }
        }

        [Fact]
        public void TwoAnalysersOfOneProtocolKeepTheirOwnSettings()
        {
            using (var t = new TestDb())
            {
                DevForm f = OpenDevices(t, "A", "B");
                DataGridView g = f.grids[0];
                g.CurrentCell = g.Rows[0].Cells["masz_nazwa"];
                // A's name is left in edit mode while its settings are changed.
                g.BeginEdit(true); // A's name clicked into edit
                Assert.Empty(Edit(f, PORT, "5001"));
                // A click on B offers to save A's settings first; they go to A.
                Assert.Contains("Czy zapisać", Assert.Single(Dialogs.Answer(() => QcTests.Click(g, "masz_nazwa", 1), DialogResult.Yes)));
                string a = t.Scalar("select masz_id from maszyny where masz_nazwa='A'"), b = t.Scalar("select masz_id from maszyny where masz_nazwa='B'");
                Assert.Equal("5001", t.db.GetParameter(a, "PORT", ""));
                // B's row of the same protocol and attribute as A's is inserted, then A's own row updated.
                Assert.Empty(Edit(f, PORT, "5002"));
                // Returns no message, which means B's row was saved without complaint.
                Assert.Empty(Dialogs.Answer(() => Key(f, Keys.F4), DialogResult.OK));
                // The selection goes back to A, so the next edit changes A's existing row.
                g.CurrentCell = g.Rows[0].Cells["masz_nazwa"];
                Assert.Empty(Edit(f, PORT, "5011"));
                Assert.Empty(Dialogs.Answer(() => Key(f, Keys.F4), DialogResult.OK));
                f.Close();

                Assert.Equal("5011", t.db.GetParameter(a, "PORT", ""));
                Assert.Equal("5002", t.db.GetParameter(b, "PORT", ""));
                // There is one protokoly_at row per analyser, even though both analysers share a
                // protocol and an attribute.
                Assert.Equal("2", t.Scalar("select count(*) from protokoly_at"));
            }
        }
    }
}
