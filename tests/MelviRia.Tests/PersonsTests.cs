/*
 * Tests the contractor card and the person list against a fresh test database by driving the forms
 * directly. Private fields are read, and each form's KeyDown handler is invoked, through
 * reflection, so F4 (save), F11/F12 (query), Enter and Esc act as key presses would. Each test
 * seeds rows with Sql, works on the grids and binding sources, and checks the stored data with SQL
 * through t.Scalar. Message boxes are answered through Dialogs.Answer, whose returned list of
 * shown boxes is also asserted on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    /// <summary>Contractors (KartaOsoby) and persons (ListaOsobForm, also the patient/doctor picker).</summary>
    public class PersonsTests
    {
        static object Get(object o, string field)
        {
            // Looks up a non-public instance field by name; a wrong name makes GetField return
            // null and the call then throws.
            return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // The form's own key handler (F4 save, Enter choose, Esc close), as a key press reaches it.
        static void Key(Form f, Keys k)
        {
            // The handler name is built from the form's Name plus "_KeyDown", so it only works
            // while Name matches the handler's naming; the form itself is passed as sender.
            f.GetType().GetMethod(f.Name + "_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { f, new KeyEventArgs(k) });
        }

        static DataTable Persons(ListaOsobForm f) { return ((DataSet)Get(f, "DS")).Tables[0]; }

        static void Sql(Db db, params string[] cmds)
        {
            var l = new List<string>(cmds);
            l.Add("commit");
            // "commit" is appended so the seeded rows are committed as part of the same command
            // list.
            db.ExecuteCommandList(l, true);
        }

        [Fact]
        public void ContractorWithCodeAndAttributeIsSavedReadBackAndFilteredByCode()
        {
            using (var t = new TestDb())
            using (var f = new KartaOsoby())
            {
                Sql(t.db, "insert into atrybuty(at_symbol,at_nazwa,at_typ,at_poziom,at_druk,at_status) values('NIP','NIP','TEXT','K','N','T')",
                    "insert into kontrahenci(k_symbol,k_nazwa,k_status) values('ZZZ','Inny','T')");
                f.SetDb(t.db);
                // Query keys pressed while no grid has focus; the test only goes on if they do not
                // throw.
                Key(f, Keys.F11); // before any grid had focus
                Key(f, Keys.F12);
                DataTable k = f.dsets[0].Tables[0];
                DataRow r = k.NewRow();
                r["k_symbol"] = "SZP";
                r["k_nazwa"] = "Szpital";
                r["k_kod"] = "K01";
                k.Rows.Add(r);
                // F4 stores the new contractor before the form is shown.
                Key(f, Keys.F4);
                // Entering the first row (the new contractor) loads its attributes.
                f.Show();
                f.dsets[1].Tables[0].Rows[0]["kt_val"] = "1234567890";
                Key(f, Keys.F4);
                // k_status was never set on the row, so "T" here comes from the table's defaults;
                // the join also proves the NIP value landed on this contractor.
                Assert.Equal("SZP|K01|T|NIP|1234567890", t.Scalar("select k_symbol||'|'||k_kod||'|'||k_status||'|'||at_symbol||'|'||kt_val " +
                    "from kontrahenci,kontrahenci_at,atrybuty where kt_k_id=k_id and kt_at_id=at_id"));
                // A contractor added after a reload still gets the defaults (status T).
                Assert.Equal("T", f.dsets[0].Tables[0].NewRow()["k_status"]);

                var kod = (TextBox)Get(f, "FiltrKodTextBox");
                var grid = (DataGridView)Get(f, "dataGridView1");
                // "K0" matches K01 and leaves one row; "X" leaves none, and each assertion follows
                // the Text change directly.
                kod.Text = "K0";
                Assert.Single((BindingSource)grid.DataSource);
                kod.Text = "X";
                Assert.Empty((BindingSource)grid.DataSource);
            }
        }

        // Kontrahenci from the menu: a NIP typed, left in row edit as Mono's grid leaves it, is asked about
        // when another contractor is chosen, and Yes stores it.
        [Fact]
        public void AttributeTypedForAContractorIsAskedAboutWhenAnotherIsChosen()
        {
            using (var t = new TestDb())
            {
                Sql(t.db, "insert into atrybuty(at_symbol,at_nazwa,at_typ,at_poziom,at_druk,at_status) values('NIP','NIP','TEXT','K','N','T')",
                    "insert into kontrahenci(k_symbol,k_nazwa,k_status) values('SZP','Szpital','T')",
                    "insert into kontrahenci(k_symbol,k_nazwa,k_status) values('TRZ','Trzeci','T')",
                    "insert into kontrahenci_at(kt_k_id,kt_at_id,kt_val) select k_id,at_id,k_id||k_id||k_id from kontrahenci,atrybuty where at_symbol='NIP'");
                // Opens the main form; the finally block always stops it, even when an assertion
                // fails.
                MainForm m = StartTests.Start();
                try
                {
                    ((ToolStripMenuItem)Get(m, "kontrahenciToolStripMenuItem")).PerformClick();
                    KartaOsoby f = KartaOsoby.GetKartaOsobyInstance();
                    var k = (DataGridView)Get(f, "dataGridView1");
                    // Row 0 of the attribute grid is the NIP of the first contractor; BeginEdit
                    // leaves it in row edit, uncommitted.
                    var v = (DataRowView)((DataGridView)Get(f, "atGridView")).Rows[0].DataBoundItem;
                    v.BeginEdit();
                    v["kt_val"] = "999";
                    // Clicking the second contractor must raise exactly one box, answered Yes,
                    // which stores the pending value.
                    Assert.Single(Dialogs.Answer(() => QcTests.Click(k, "k_nazwa", 1), DialogResult.Yes));
                    // Seeding gave each contractor its k_id three times, so contractor 1 now holds
                    // 999 and contractor 2 still holds 222.
                    Assert.Equal("1 999,2 222", t.Scalar("select group_concat(kt_k_id||' '||kt_val) from (select * from kontrahenci_at order by kt_k_id)"));
                    // F11 on the attributes, a value, F12: the matching attribute of the chosen contractor.
                    var at = (DataGridView)Get(f, "atGridView");
                    QcTests.Click(at, "kt_val", 0);
                    Key(f, Keys.F11);
                    // "2%" is a pattern on the attribute grid of the contractor now chosen (id 2),
                    // whose value 222 matches.
                    CatalogueTests.Type(at, 0, "kt_val", "2%");
                    Assert.Empty(Dialogs.Answer(() => Key(f, Keys.F12)));
                    Assert.Equal("222", at.Rows[0].Cells["kt_val"].Value);
                    // F4 in query mode on the contractors stores no condition row; F12 runs the query.
                    QcTests.Click(k, "k_nazwa", 0);
                    Key(f, Keys.F11);
                    // Conditions on both symbol and name; only SZP matches.
                    CatalogueTests.Type(k, 0, "k_symbol", "S%", "k_nazwa", "S%");
                    Assert.Empty(Dialogs.Answer(() => { Key(f, Keys.F4); Key(f, Keys.F12); }));
                    Assert.Equal("SZP", k.Rows[0].Cells["k_symbol"].Value);
                    // Still two contractors, so F4 in query mode inserted nothing.
                    Assert.Equal("2", t.Scalar("select count(*) from kontrahenci"));
                }
                finally { Dialogs.Answer(() => StartTests.Stop(m)); } // a query left open is cancelled with a box
            }
        }

        [Fact]
        public void PersonIsSavedWithTheDoctorFlagAndTheLekModeListsDoctorsOnly()
        {
            using (var t = new TestDb())
            {
                Sql(t.db, "insert into osoby(p_nazwisko) values('Adamek')");
                using (var f = new ListaOsobForm())
                {
                    f.SetDb(t.db, "", false, false, false, false, "");
                    f.Show();
                    foreach (string s in new[] { "Nowak", "Kowalski" })
                    {
                        DataRow r = Persons(f).NewRow();
                        // A new row defaults to not a doctor.
                        Assert.Equal("N", r["dsp_lekarz"]);
                        r["p_nazwisko"] = s;
                        Persons(f).Rows.Add(r);
                    }
                    // Both ticked in the grid, saved, then Kowalski unticked: Mono's check box hands the row true at each click.
                    var grid = (DataGridView)Get(f, "dataGridView1");
                    grid.Rows[1].Cells["dsp_lekarz"].Value = true;
                    grid.Rows[2].Cells["dsp_lekarz"].Value = true;
                    Key(f, Keys.F4);
                    // Setting row 1 to true a second time is expected to untick it, leaving
                    // Kowalski N and Nowak T after the second save.
                    grid.Rows[1].Cells["dsp_lekarz"].Value = true;
                    Key(f, Keys.F4);
                }
                // Adamek was never saved through the form and has no LEK attribute row, so he is
                // absent from the join.
                Assert.Equal("Kowalski N T,Nowak T T", t.Scalar("select group_concat(p_nazwisko||' '||pat_val||' '||p_status) from " +
                    "(select * from osoby,osoby_at,atrybuty where pat_p_id=p_id and pat_at_id=at_id and at_symbol='LEK' order by p_nazwisko)"));

                using (var f = new ListaOsobForm())
                {
                    // With "LEK" only people flagged as doctors are loaded, hence Nowak alone.
                    f.SetDb(t.db, "LEK", false, true, true, false, "");
                    Assert.Single(Persons(f).Rows);
                    Assert.Equal("Nowak", Persons(f).Rows[0]["p_nazwisko"]);
                    // A person added from the doctors' list is a doctor.
                    Assert.Equal("T", Persons(f).NewRow()["dsp_lekarz"]);
                }
            }
        }

        static string Pick(Db db, string p_id, Action<ListaOsobForm> user)
        {
            // Cleared first so Esc is seen as "" rather than a leftover id from an earlier pick.
            db.Cur_p_id = "";
            using (var f = new ListaOsobForm())
            {
                f.SetDb(db, "", false, true, true, false, p_id);
                // The user action runs once the modal form is up; ShowDialog blocks until that
                // action closes it.
                f.Shown += (s, e) => user(f);
                f.ShowDialog();
            }
            return db.Cur_p_id;
        }

        [Fact]
        public void PickerLeavesTheChosenSavedPersonInCurPIdAndNothingOnEsc()
        {
            using (var t = new TestDb())
            {
                Sql(t.db, "insert into osoby(p_nazwisko) values('Zawada')", "insert into osoby(p_nazwisko) values('Adamek')");
                // Positioned on the caller's person (not the first of the list).
                Assert.Equal("1", Pick(t.db, "1", f => Key(f, Keys.Enter)));
                // Esc on the same person leaves Cur_p_id empty.
                Assert.Equal("", Pick(t.db, "1", f => Key(f, Keys.Escape)));
                // A new person is saved first and its new id returned.
                Assert.Equal("3", Pick(t.db, "", f =>
                {
                    var bs = (BindingSource)Get(f, "osBindingSource");
                    var v = (DataRowView)bs.AddNew();
                    v["p_nazwisko"] = "Nowy";
                    // Moves the position onto the added row so Enter chooses it rather than the
                    // first row.
                    bs.Position = bs.IndexOf(v);
                    Key(f, Keys.Enter);
                }));
                // The new person is stored with status T and an attribute value N.
                Assert.Equal("Nowy|T|N", t.Scalar("select p_nazwisko||'|'||p_status||'|'||pat_val from osoby,osoby_at where pat_p_id=p_id and p_id=3"));
            }
        }

        [Fact]
        public void WrongPeselIsRefusedWithTheCodesMessageAndValidOneGivesBirthDateAndSex()
        {
            using (var t = new TestDb())
            using (var f = new ListaOsobForm())
            {
                Sql(t.db, "insert into osoby(p_nazwisko) values('Nowak')");
                f.SetDb(t.db, "", false, false, false, false, "");
                f.Show();
                var g = (DataGridView)Get(f, "dataGridView1");
                g.CurrentCell = g.Rows[0].Cells["p_pid"];
                g.BeginEdit(true);
                g.EditingControl.Text = "1234";
                bool ok = true;
                // The refused edit makes EndEdit return false, and the box that explains it is
                // answered OK; its text is checked below.
                var seen = Dialogs.Answer(() => ok = g.EndEdit(), DialogResult.OK);
                Assert.False(ok);
                Assert.Contains("Błędna długość PESEL-a!", string.Join("|", seen));

                // The editor is still open after the refused edit, so the valid value goes into
                // the same cell.
                g.EditingControl.Text = "02270812342";
                Assert.True(g.EndEdit());
                // Birth date and sex are filled in from the accepted value.
                Assert.Equal("2002-07-08 K", g.Rows[0].Cells["p_ur"].Value + " " + g.Rows[0].Cells["p_plec"].Value);
            }
        }
    }
}
