using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    /// <summary>"Baza z wybranego aparatu": WynMaszForm lists the analyser's series with their results and approves them.</summary>
    public class AnalyserResultsTests
    {
        static T Get<T>(object f, string name)
        {
            return (T)typeof(WynMaszForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        static void Click(object f, string handler)
        {
            typeof(WynMaszForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
        }

        /// <summary>One series of the analyser 1 as the drivers store it: WBC (test 1) and an unmapped code.</summary>
        static void Series(Db db, string sid, string wbc)
        {
            string now = Commo.Now();
            db.MaszNewSer("", sid, now, "1", "MORF", "KREW", false, "");
            db.MaszInsert("1", now, "WBC", wbc, "K/µL");
            db.MaszInsert("1", now, "P-LCR", "18.4", "%");
            db.MaszEndSer();
        }

        static string Results(DataGridView g)
        {
            string s = "";
            foreach (DataGridViewRow r in g.Rows)
                if (!r.IsNewRow) s += r.Cells["bad_symbol"].Value + "=" + r.Cells["wyn_liczba"].Value + ";";
            return s;
        }

        [Fact]
        public void SeriesOfTheAnalyserAreListedWithValuesAndApprovedWithTheirOrder()
        {
            using (var t = new TestDb())
            {
                t.db.NonQuery("insert into materialy(mat_symbol,mat_kod,mat_status) values('KREW','KREW','T')");
                t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_mat_id,bad_status) values(1,'WBC',1,'T')");
                t.db.NonQuery("insert into badania_protokoly(am_prot_id,am_bad_id,am_val) values(1,1,'WBC')");
                t.db.NonQuery("insert into maszyny(masz_nazwa,masz_prot_id,masz_status) values('KX-21',1,'T')");
                t.db.NonQuery("insert into osoby(p_nazwisko,p_imie,p_status) values('Nowak','Anna','T')");
                // The patient's order with sample 777 taken today: the analyser's series of 777 joins it.
                TestDb.Sql(t.db, "insert into skierowania(sk_data,sk_status,sk_p_id,sk_nr) values(?,'N',1,777)", Commo.Now());
                TestDb.Sql(t.db, "insert into probki(prb_sk_id,prb_sid,prb_status,prb_data,prb_mat_id) values(1,'777','N',?,1)", Commo.Now());

                // Opened before anything came: under Mono the results grid is entered while still unbound.
                var f = new WynMaszForm();
                f.SetDb(t.db, false, "");
                var ser = Get<DataGridView>(f, "serGridView");
                var wyn = Get<DataGridView>(f, "wynGridView");
                Series(t.db, "12345", "7.20");
                Series(t.db, "777", "11.5");
                f.serLoadData();

                Assert.Equal(2, ser.Rows.Count);
                Assert.Equal("12345||P", ser.Rows[0].Cells["prb_sid"].Value + "|" + ser.Rows[0].Cells["dsp_pacjent"].Value + "|" + ser.Rows[0].Cells["sk_status"].Value);
                Assert.Equal("777|Nowak|P", ser.Rows[1].Cells["prb_sid"].Value + "|" + ser.Rows[1].Cells["dsp_pacjent"].Value + "|" + ser.Rows[1].Cells["sk_status"].Value);
                Assert.Equal("=18,4;WBC=7,2;", Results(wyn));

                ser.CurrentCell = ser.Rows[1].Cells["ser_data"];
                Assert.Equal("=18,4;WBC=11,5;", Results(wyn));
                // Reloaded on the same series (after F5 or a new analyser choice) the results stay listed.
                f.serLoadData();
                Assert.Equal("=18,4;WBC=11,5;", Results(wyn));

                // F8 marks every result, F1 approves the order, F4 saves and reloads.
                Click(f, "zaznaczButton_Click");
                Click(f, "zatwierdzButton_Click");
                Dialogs.Answer(() => Click(f, "saveButton_Click"), DialogResult.Yes);

                Assert.Equal("2|T|T", t.Scalar("select count(*)||'|'||group_concat(distinct wyn_status)||'|'||sk_status from wyniki,serie,probki,skierowania" +
                    " where wyn_ser_id=ser_id and ser_prb_id=prb_id and prb_sk_id=sk_id and prb_sid='777'"));
                Assert.Equal("N|P", t.Scalar("select group_concat(distinct wyn_status)||'|'||sk_status from wyniki,serie,probki,skierowania" +
                    " where wyn_ser_id=ser_id and ser_prb_id=prb_id and prb_sk_id=sk_id and prb_sid='12345'"));
                Assert.Equal("=18,4;WBC=11,5;", Results(wyn));

                // Without approved orders the list shrinks below the current row.
                Get<CheckBox>(f, "FinishedCheckBox").Checked = false;
                f.serLoadData();
                Assert.Equal(1, ser.Rows.Count);
                Assert.Equal("=18,4;WBC=7,2;", Results(wyn));

                // Approved results that another program's lock on lab.db keeps from being saved are not taken as saved.
                using (t.Locked())
                {
                    Click(f, "zaznaczButton_Click");
                    Assert.Contains("locked", string.Join("\n", Dialogs.Answer(() => Click(f, "saveButton_Click"), DialogResult.OK)));
                }
                Assert.Equal("N|P", t.Scalar("select group_concat(distinct wyn_status)||'|'||sk_status from wyniki,serie,probki,skierowania" +
                    " where wyn_ser_id=ser_id and ser_prb_id=prb_id and prb_sk_id=sk_id and prb_sid='12345'"));
                f.Close();
            }
        }
    }
}
