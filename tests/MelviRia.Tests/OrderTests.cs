/*
 * Tests the order screens and database methods by driving the order forms through their grids and
 * private key handlers, then checking the rows they leave in the test database. Catalogue seeds
 * the tests, materials and profile that every order uses, and Order builds a ready order on top of
 * it. Tick, Key and Pick act as the user: they tick grid rows, press keys, and answer list pickers
 * from a timer while the action that opened the picker is still running. The SQL names rows by
 * literal ids such as 1, 2 and 3, so it assumes ids follow insertion order from 1 in each new
 * TestDb. Within a test, each step relies on the data that the steps before it left.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    public class OrderTests
    {
        /// <summary>
        /// Seeds the materials KREW (id 1) and MOCZ (id 2), the tests WBC and HGB on KREW, and PH
        /// on MOCZ. It also adds the profile MOCZ, whose only test is PH through
        /// badania_profile(1,3). The ids in bad_mat_id and bp_bad_id depend on this insert order,
        /// so reordering these lines breaks every caller, ProfileTests included.
        /// </summary>
        internal static void Catalogue(TestDb t)
        {
            t.db.NonQuery("insert into materialy(mat_symbol,mat_nazwa,mat_kod,mat_status) values('KREW','Krew','KREW','T')");
            t.db.NonQuery("insert into materialy(mat_symbol,mat_nazwa,mat_kod,mat_status) values('MOCZ','Mocz','MOCZ','T')");
            t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_mat_id,bad_single,bad_status) values(1,'WBC','Leukocyty',1,'T','T')");
            t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_mat_id,bad_single,bad_status) values(2,'HGB','Hemoglobina',1,'T','T')");
            t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_mat_id,bad_single,bad_status) values(3,'PH','pH moczu',2,'N','T')");
            t.db.NonQuery("insert into profile(pro_lp,pro_symbol,pro_nazwa,pro_typ,pro_status) values(1,'MOCZ','Badanie moczu','BADANIE','T')");
            t.db.NonQuery("insert into badania_profile(bp_pro_id,bp_bad_id) values(1,3)");
        }

        /// <summary>
        /// Flips the first cell between "1" and "0" for each row of the named grid whose second
        /// cell equals symbol, and makes that row current first, as a click would. Ticking the same
        /// symbol twice unticks it, which the first test relies on. If no grid has that name, Find
        /// returns an empty array and [0] throws.
        /// </summary>
        private static void Tick(Form f, string grid, string symbol)
        {
            DataGridView g = (DataGridView)f.Controls.Find(grid, true)[0];
            foreach (DataGridViewRow r in g.Rows)
                if (r.Cells[1].Value.ToString() == symbol)
                {
                    g.CurrentCell = r.Cells[0];
                    r.Cells[0].Value = r.Cells[0].Value.ToString() == "1" ? "0" : "1";
                }
        }

        /// <summary>
        /// Calls the form's private key handler with the form as sender, then pumps messages so
        /// dialogs, pickers and timers the handler starts get processed. A wrong handler name makes
        /// GetMethod return null, and Invoke then throws NullReferenceException.
        /// </summary>
        internal static void Key(Form f, string handler, Keys k)
        {
            f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, new KeyEventArgs(k) });
            Application.DoEvents();
        }

        // Chooses, with Enter, the row whose first cell is id in the ListForm picker that action opens
        // (in a ListaOsobForm picker, the row it opens on).
        internal static void Pick(Action action, string id)
        {
            // The timer runs on the UI thread, so it can only tick while action is pumping
            // messages, for example inside the picker's modal loop.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if ((f is ListForm || f is ListaOsobForm) && f.Visible)
                    {
                        // The timer is stopped before Enter is pressed, because Key pumps messages
                        // and could otherwise run this tick again on the same picker.
                        timer.Stop();
                        // Only a ListForm's first control is searched for the row; if no first
                        // cell equals id, the row the picker opened on stays current and Enter
                        // chooses it.
                        if (f is ListForm)
                            foreach (DataGridViewRow r in ((DataGridView)f.Controls[0]).Rows)
                                if (r.Cells[0].Value.ToString() == id) r.DataGridView.CurrentCell = r.Cells[0];
                        // The handler name is built from the form's Name, for example
                        // ListForm_KeyDown.
                        Key(f, f.Name + "_KeyDown", Keys.Enter);
                        return;
                    }
            };
            timer.Start();
            // Disposing the timer stops it even when action throws or no picker ever opened.
            try { action(); } finally { timer.Dispose(); }
        }

        // An order of WBC and HGB (KREW, run by the active KX21) and of the profile MOCZ (PH), with its samples.
        private static string Order(TestDb t)
        {
            // From here on, test id 1 is WBC (unit G/l), 2 is HGB and 3 is PH. KX21 maps protocol
            // codes to WBC and HGB.
            Catalogue(t);
            t.db.NonQuery("insert into badania_jednostki(uni_bad_id,uni_jednostka) values(1,'G/l')");
            t.db.NonQuery("insert into maszyny(masz_nazwa,masz_prot_id,masz_status) values('KX21',1,'T')");
            t.db.NonQuery("insert into badania_protokoly(am_prot_id,am_bad_id,am_val) values(1,1,'WBC')");
            t.db.NonQuery("insert into badania_protokoly(am_prot_id,am_bad_id,am_val) values(1,2,'HGB')");
            // InsertSk returns the new order's id as a string. It is used both as a SQL parameter
            // and concatenated into the queries the tests assert on.
            string sk = t.db.InsertSk("", Commo.Now(), t.db.NewNr(), "N", "", "");
            TestDb.Sql(t.db, "insert into zlecone(zl_sk_id,zl_bad_id) values(?,1)", sk);
            TestDb.Sql(t.db, "insert into zlecone(zl_sk_id,zl_bad_id) values(?,2)", sk);
            TestDb.Sql(t.db, "insert into zlecone(zl_sk_id,zl_pro_id) values(?,1)", sk);
            // Pozycje is called only after all three zlecone rows are in. Later tests look up its
            // samples by prb_mat_id 1 (KREW) and 2 (MOCZ).
            t.db.Pozycje(sk);
            return sk;
        }

        [Fact]
        public void TestsAndProfileChosenInZlFormGiveTheOrdersPositionsAndSamples()
        {
            using (var t = new TestDb())
            {
                // Only the catalogue is seeded: the order starts with no tests, so everything
                // checked here comes from the form.
                Catalogue(t);
                string sk = t.db.InsertSk("", Commo.Now(), t.db.NewNr(), "N", "", "");
                var f = new ZlForm();
                f.SetDb(t.db, sk, "", false);
                f.Show();
                Tick(f, "badGridView", "WBC");
                Tick(f, "proGridView", "MOCZ");
                ((Button)f.Controls.Find("OkBtn", true)[0]).PerformClick();

                // Two rows: the ticked test and the ticked profile.
                Assert.Equal("2", t.Scalar("select count(*) from zlecone where zl_sk_id=" + sk));
                // The positions come back in ps_id order, with the profile's own test PH listed
                // before the profile MOCZ.
                Assert.Equal("WBC,PH,MOCZ", t.Scalar("select group_concat(dsp_symbol) from (select dsp_symbol from v_pozycje where ps_sk_id=" + sk + " order by ps_id)"));
                // One sample for each material, because WBC is on KREW and the profile's PH is on
                // MOCZ.
                Assert.Equal("2", t.Scalar("select count(*) from probki where prb_sk_id=" + sk));

                // Unticking the test takes its position away again.
                f = new ZlForm();
                // The new form reads the saved ticks back, so Tick on WBC now clears it.
                f.SetDb(t.db, sk, "", false);
                f.Show();
                Tick(f, "badGridView", "WBC");
                ((Button)f.Controls.Find("OkBtn", true)[0]).PerformClick();
                Assert.Equal("PH,MOCZ", t.Scalar("select group_concat(dsp_symbol) from (select dsp_symbol from v_pozycje where ps_sk_id=" + sk + " order by ps_id)"));
            }
        }

        [Fact]
        public void StatusAndAttributeChosenInTheOrderFormAreSaved()
        {
            using (var t = new TestDb())
            {
                // An attribute kept on the order (level SK) with one allowed value, kontrola. The
                // order's attribute grid shows it as row 0.
                t.db.NonQuery("insert into atrybuty(at_symbol,at_nazwa,at_typ,at_poziom,at_druk,at_status) values('ROZP','Rozpoznanie','TEXT','SK','T','T')");
                t.db.NonQuery("insert into atrybuty_val(av_at_id,av_wartosc) select at_id,'kontrola' from atrybuty where at_symbol='ROZP'");
                string sk = t.db.InsertSk("", Commo.Now(), t.db.NewNr(), "N", "", "");
                var f = new SkForm();
                f.SetDb(t.db, sk, false);
                f.Show();
                // F6 opens a status picker, and "P" is chosen from it.
                Pick(() => Key(f, "SkForm_KeyDown", Keys.F6), "P");
                var g = (DataGridView)f.Controls.Find("askGridView", true)[0];
                var cell = new DataGridViewCellEventArgs(g.Columns["ask_val"].Index, 0);
                // RowEnter is called by hand for row 0 and the cell is put into edit mode,
                // repeating the events a real double click gives before CellDoubleClick opens the
                // value picker, where id 1 is kontrola.
                typeof(SkForm).GetMethod("askGridView_RowEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { g, cell });
                g.CurrentCell = g.Rows[0].Cells["ask_val"];
                g.BeginEdit(true); // as the double click does
                Pick(() => typeof(SkForm).GetMethod("askGridView_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { g, cell }), "1");
                // Moving the current cell off ask_val ends the edit, so the picked value is in the
                // row before F4 saves.
                g.CurrentCell = g.Rows[0].Cells["at_symbol"];
                Key(f, "SkForm_KeyDown", Keys.F4);

                Assert.Equal("P", t.Scalar("select sk_status from skierowania where sk_id=" + sk));
                Assert.Equal("kontrola", t.Scalar("select ask_val from skierowania_at where ask_sk_id=" + sk));
                f.Close();

                // A new order taken with Enter before any test is chosen keeps its doctor; the earlier order is left as it was.
                t.db.NonQuery("insert into osoby(p_nazwisko,p_imie) values('Lekarz','Jan')");
                // Person id 1 is given the attribute LEK with value 'T'.
                t.db.NonQuery("insert into osoby_at(pat_p_id,pat_at_id,pat_val) select 1,at_id,'T' from atrybuty where at_symbol='LEK'");
                f = new SkForm();
                // An empty order id opens the form on a new order.
                f.SetDb(t.db, "", false);
                f.Show();
                // F10 opens a ListaOsobForm, so Pick presses Enter on the row it opens on; the id
                // passed is not looked at there.
                Pick(() => Key(f, "SkForm_KeyDown", Keys.F10), "1");
                // Enter with no test chosen raises a single question, and it is answered Yes.
                Dialogs.Answer(() => Key(f, "SkForm_KeyDown", Keys.Enter), DialogResult.Yes);
                // "1,1|2,2 Lekarz" means order 1, number 1, has no person, and the new order 2,
                // number 2, is linked to Lekarz.
                Assert.Equal("1,1|2,2 Lekarz", t.Scalar("select group_concat(sk_id||','||sk_nr||coalesce(' '||(select p_nazwisko from osoby_sk,osoby " +
                    "where psk_sk_id=sk_id and psk_p_id=p_id),''),'|') from skierowania"));
            }
        }

        [Fact]
        public void ResultsTypedInTheOrderListAreSavedAndApprovingThemAllEndsTheOrder()
        {
            using (var t = new TestDb())
            {
                string sk = Order(t);
                // The list form is taken through its static accessor and not created with new.
                var f = SkListaForm.GetSkListaFormInstance();
                f.SetDb(t.db, false);
                var g = (DataGridView)f.Controls.Find("wynGridView", true)[0];
                // Insert opens an order picker, and id 1 loads that order's results with WBC first
                // and its unit G/l from badania_jednostki.
                Pick(() => Key(f, "SkListaForm_KeyDown", Keys.Insert), "1");
                Assert.Equal("WBC,G/l", g.Rows[0].Cells["bad_symbol"].Value + "," + g.Rows[0].Cells["wyn_unit"].Value);
                // A typed row is saved when the grid leaves it.
                Action<int, string> type = (row, v) =>
                {
                    // Works only for rows 0 and 1: after the value is set, the current cell moves
                    // to the other row (1 - row), which makes the grid leave the edited row.
                    g.CurrentCell = g.Rows[row].Cells["wyn_liczba"];
                    g.Rows[row].Cells["wyn_liczba"].Value = v;
                    g.CurrentCell = g.Rows[1 - row].Cells["wyn_liczba"];
                };
                // Results are typed with a decimal comma, as in the seeded data.
                type(0, "12,5");
                type(1, "13");
                // The first save of new results already offers the order's new status.
                Assert.Contains("Przetwarzane", string.Join("\n", Dialogs.Answer(() => Key(f, "SkListaForm_KeyDown", Keys.F4), DialogResult.Yes)));
                // Both typed results are stored as typed and with status T.
                Assert.Equal("12,5T,13T", t.Scalar("select group_concat(wyn_liczba||wyn_status) from wyniki"));
                Assert.Equal("P", t.Scalar("select sk_status from skierowania"));

                // The profile's result too: every position has an approved result, the order is approved.
                string ser = t.db.NewSer(Commo.Now(), t.Scalar("select prb_id from probki where prb_mat_id=2"), "1", "1");
                TestDb.Sql(t.db, "insert into wyniki(wyn_ser_id,wyn_bad_id,wyn_liczba,wyn_status) values(?,3,'6','T')", ser);
                // Row 1 is changed again so that F4 has an edit to save.
                type(1, "14");
                var seen = Dialogs.Answer(() => Key(f, "SkListaForm_KeyDown", Keys.F4), DialogResult.Yes);
                // With WBC, HGB and PH all approved, the save now asks to approve the whole order.
                Assert.Contains("Zatwierdzić całość zlecenia?", string.Join("\n", seen));
                Assert.Equal("T", t.Scalar("select sk_status from skierowania where sk_id=" + sk));

                // Sub-results of the first position, then all results again; a number filter that is no number finds nothing.
                var sub = (CheckBox)f.Controls.Find("filtrCheckBox", true)[0];
                // Checked, the grid shows only the first position's sub-results (1 row);
                // unchecked, it shows all 3 results again.
                sub.Checked = true;
                Assert.Equal(1, g.Rows.Count);
                sub.Checked = false;
                Assert.Equal(3, g.Rows.Count);
                var nr = (TextBox)f.Controls.Find("filtrNrTextBox", true)[0];
                // "1a" is not a number, so the order grid is left with no rows.
                nr.Text = "1a";
                Assert.Equal(0, ((DataGridView)f.Controls.Find("skGridView", true)[0]).Rows.Count);
                nr.Text = "";

                // A save that another program's lock on lab.db refuses is told to the user.
                using (t.Locked())
                {
                    // The value is retyped while the lock is held, so the F4 save meets the lock.
                    type(0, "15");
                    seen = Dialogs.Answer(() => Key(f, "SkListaForm_KeyDown", Keys.F4), DialogResult.OK);
                }
                Assert.Contains("locked", string.Join("\n", seen));
                // The refused save leaves the stored WBC result at its earlier 12,5.
                Assert.Equal("12,5", t.Scalar("select wyn_liczba from wyniki where wyn_bad_id=1"));
                f.Close();
            }
        }

        [Fact]
        public void PrintoutIsBuiltFromTheApprovedResultsOnly()
        {
            using (var t = new TestDb())
            {
                string sk = Order(t);
                // A series on the KREW sample, where all three results below are stored
                // unapproved.
                string ser = t.db.NewSer(Commo.Now(), t.Scalar("select prb_id from probki where prb_mat_id=1"), "1", "");
                // The histogram text is stored in wyn_typ of results 2 (WBC) and 3 (HGB), next to
                // result 1, which holds the number.
                const string hist = "'ZEDGRAPH|TITLE=WBC|MAXX=256|10;20|50;100|100;30'";
                TestDb.Sql(t.db, "insert into wyniki(wyn_ser_id,wyn_bad_id,wyn_liczba,wyn_unit,wyn_status) values(?,1,'12,5','G/l','N')", ser);
                TestDb.Sql(t.db, "insert into wyniki(wyn_ser_id,wyn_bad_id,wyn_typ,wyn_status) values(?,1," + hist + ",'N')", ser);
                TestDb.Sql(t.db, "insert into wyniki(wyn_ser_id,wyn_bad_id,wyn_typ,wyn_status) values(?,2," + hist + ",'N')", ser);
                // The histograms of the printed results are saved as IMP<wyn_id>.PNG in the temp folder.
                Func<int, bool> image = id => Directory.GetFiles(Path.GetTempPath(), "*IMP" + id + ".PNG").Length > 0;
                // Leftover images from earlier runs are deleted, so image() only sees files this
                // test makes.
                foreach (int id in new[] { 2, 3 })
                    foreach (string file in Directory.GetFiles(Path.GetTempPath(), "*IMP" + id + ".PNG")) File.Delete(file);

                // With no approved result, printing stops with a message and no histogram image is
                // written.
                var seen = Dialogs.Answer(() => t.db.PrintSk(sk, true, ""), DialogResult.OK);
                Assert.Contains("Drukowanie zatrzymane z uwagi na brak zatwierdzonych wyników", string.Join("\n", seen));
                Assert.False(image(2));

                // Approves results 1 and 2 only. The print then raises no dialog and writes IMP2
                // but not IMP3 for the unapproved HGB histogram.
                t.db.NonQuery("update wyniki set wyn_status='T' where wyn_id<3");
                seen = Dialogs.Answer(() => t.db.PrintSk(sk, true, ""), DialogResult.OK);
                Assert.Empty(seen);
                Assert.True(image(2));
                Assert.False(image(3));

                // A batch print skips an order under quality control and prints the orders after it.
                string qc = t.db.InsertSk("", "2000-01-01 00:00:00", "99", "Q", "", "");
                // IMP2 is deleted again, so only the batch print can recreate it.
                foreach (string file in Directory.GetFiles(Path.GetTempPath(), "*IMP2.PNG")) File.Delete(file);
                // The filter names both orders, with the quality-control order first. The
                // reappearing IMP2 shows the order after it was still printed.
                Assert.Empty(Dialogs.Answer(() => t.db.PrintAll(" sk_id in (" + qc + "," + sk + ")", "", ""), DialogResult.OK));
                Assert.True(image(2));
            }
        }

        [Fact]
        public void OrderIsOfferedToApproveOrToProcessByItsApprovedResults()
        {
            using (var t = new TestDb())
            {
                string sk = Order(t);
                // Two letters: P when Ask2PartSk offers partial processing and T when Ask2EndSk
                // offers approval, with "-" otherwise.
                Func<string> ask = () => (t.db.Ask2PartSk(sk) ? "P" : "-") + (t.db.Ask2EndSk(sk) ? "T" : "-");
                Assert.Equal("--", ask());
                string krew = t.db.NewSer(Commo.Now(), t.Scalar("select prb_id from probki where prb_mat_id=1"), "1", "");
                TestDb.Sql(t.db, "insert into wyniki(wyn_ser_id,wyn_bad_id,wyn_liczba,wyn_status) values(?,1,'5','N')", krew);
                // One unapproved WBC result offers nothing.
                Assert.Equal("--", ask());
                TestDb.Sql(t.db, "insert into wyniki(wyn_ser_id,wyn_bad_id,wyn_liczba,wyn_status) values(?,2,'13','T')", krew);
                // One approved result (HGB) is enough to offer partial processing.
                Assert.Equal("P-", ask());
                t.db.NonQuery("update wyniki set wyn_status='T'");
                // Even with WBC and HGB both approved, the missing PH result keeps the full
                // approval from being offered.
                Assert.Equal("P-", ask());
                // The profile's position needs a result of a series of that profile.
                string mocz = t.db.NewSer(Commo.Now(), t.Scalar("select prb_id from probki where prb_mat_id=2"), "1", "");
                TestDb.Sql(t.db, "insert into wyniki(wyn_ser_id,wyn_bad_id,wyn_liczba,wyn_status) values(?,3,'6','T')", mocz);
                // The approved PH result still does not count while its series has no profile.
                Assert.Equal("P-", ask());
                TestDb.Sql(t.db, "update serie set ser_pro_id=1 where ser_id=?", mocz);
                // Once the series belongs to profile 1, every position has an approved result, so
                // both offers appear.
                Assert.Equal("PT", ask());
                t.db.PartialSk(sk);
                // After PartialSk only approval is offered. After EndSk, and then with status A,
                // neither is offered.
                Assert.Equal("-T", ask());
                t.db.EndSk(sk);
                Assert.Equal("--", ask());
                t.db.SetSkSts(sk, "A");
                Assert.Equal("--", ask());
            }
        }

        [Fact]
        public void NewNumberFollowsTheHighestOfTodaysValidOrders()
        {
            using (var t = new TestDb())
            {
                // An empty database starts numbering at 1.
                Assert.Equal("1", t.db.NewNr());
                t.db.InsertSk("", Commo.Now(), "1", "N", "", "");
                t.db.InsertSk("", Commo.Now(), "7", "T", "", "");
                t.db.InsertSk("", Commo.Now(), "20", "A", "", "");
                t.db.InsertSk("", Commo.Now(), "21", "Q", "", "");
                t.db.InsertSk("", Commo.Now(), "", "N", "", "");
                t.db.InsertSk("", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), "30", "N", "", "");
                // Statuses A and Q, an empty number and yesterday's 30 do not count, so the
                // highest is 7 and the next is 8.
                Assert.Equal("8", t.db.NewNr());
            }
        }

        [Fact]
        public void NormaPrefersTheSexThenTheAgeBandOverTheRangeForAll()
        {
            using (var t = new TestDb())
            {
                // Norm rows 1 (X, low 1), 2 (K, low 3) and 3 (X, age 0 to 12 M, low 5); the
                // asserts place the 12 M bound between 100 and 400 days.
                t.db.NonQuery("insert into normy(nor_uni_id,nor_plec,nor_low) values(1,'X','1')");
                t.db.NonQuery("insert into normy(nor_uni_id,nor_plec,nor_low) values(1,'K','3')");
                t.db.NonQuery("insert into normy(nor_uni_id,nor_plec,nor_wiek_low,nor_wiek_low_unit,nor_wiek_high,nor_wiek_high_unit,nor_low) values(1,'X','0','M','12','M','5')");
                // The norm cache is reloaded after the inserts so that NORMA sees them.
                Commo.CurNormyReload();
                Func<string, int, string> low = (plec, dni) => t.Scalar("select nor_low from normy where nor_id=NORMA(1,'" + plec + "'," + dni + ")");
                // For M, the X rows are used. At 10000 days no age band matches, so row 1 is used;
                // at 100 days, band row 3 wins; at 400 days it falls back to row 1.
                Assert.Equal("1", low("M", 10000));
                Assert.Equal("3", low("K", 10000));
                Assert.Equal("5", low("M", 100));
                Assert.Equal("1", low("M", 400));
                // For K, the sex row 3 wins even at 100 days, where the X age band would also
                // match.
                Assert.Equal("3", low("K", 100));
            }
        }

        [Fact]
        public void ResultWithOneLeadingSignIsANumberAndAnEmailMustBeTheWholeText()
        {
            var seen = Dialogs.Answer(() =>
            {
                Assert.True(Commo.CheckDouble("<0,5") && Commo.CheckDouble(">500") && Commo.CheckDouble("=3"));
                Assert.False(Commo.CheckDouble("abc"));
                Assert.True(Commo.CheckEmail("jan@lab.pl"));
                Assert.False(Commo.CheckEmail("tel. 600 jan@lab.pl, fax"));
            }, DialogResult.OK, DialogResult.OK);
            // Exactly two message boxes open during the four checks, and each is closed with OK.
            Assert.Equal(2, seen.Count);
        }

        [Fact]
        public void InitCapOfBlanksIsEmpty()
        {
            // Blanks give an empty string. The name is trimmed, and each hyphenated part is
            // lowercased after its first letter.
            Assert.Equal("", Commo.InitCap("  "));
            Assert.Equal("Kowalska-Nowak", Commo.InitCap(" KOWALSKA-NOWAK "));
        }
    }
}
