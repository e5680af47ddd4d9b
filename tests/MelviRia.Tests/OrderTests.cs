using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    public class OrderTests
    {
        private static void Catalogue(TestDb t)
        {
            t.db.NonQuery("insert into materialy(mat_symbol,mat_nazwa,mat_kod,mat_status) values('KREW','Krew','KREW','T')");
            t.db.NonQuery("insert into materialy(mat_symbol,mat_nazwa,mat_kod,mat_status) values('MOCZ','Mocz','MOCZ','T')");
            t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_mat_id,bad_single,bad_status) values(1,'WBC','Leukocyty',1,'T','T')");
            t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_mat_id,bad_single,bad_status) values(2,'HGB','Hemoglobina',1,'T','T')");
            t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_mat_id,bad_single,bad_status) values(3,'PH','pH moczu',2,'N','T')");
            t.db.NonQuery("insert into profile(pro_lp,pro_symbol,pro_nazwa,pro_typ,pro_status) values(1,'MOCZ','Badanie moczu','BADANIE','T')");
            t.db.NonQuery("insert into badania_profile(bp_pro_id,bp_bad_id) values(1,3)");
        }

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

        [Fact]
        public void TestsAndProfileChosenInZlFormGiveTheOrdersPositionsAndSamples()
        {
            using (var t = new TestDb())
            {
                Catalogue(t);
                string sk = t.db.InsertSk("", Commo.Now(), t.db.NewNr(), "N", "", "");
                var f = new ZlForm();
                f.SetDb(t.db, sk, "", false);
                f.Show();
                Tick(f, "badGridView", "WBC");
                Tick(f, "proGridView", "MOCZ");
                ((Button)f.Controls.Find("OkBtn", true)[0]).PerformClick();

                Assert.Equal("2", t.Scalar("select count(*) from zlecone where zl_sk_id=" + sk));
                Assert.Equal("WBC,PH,MOCZ", t.Scalar("select group_concat(dsp_symbol) from (select dsp_symbol from v_pozycje where ps_sk_id=" + sk + " order by ps_id)"));
                Assert.Equal("2", t.Scalar("select count(*) from probki where prb_sk_id=" + sk));

                // Unticking the test takes its position away again.
                f = new ZlForm();
                f.SetDb(t.db, sk, "", false);
                f.Show();
                Tick(f, "badGridView", "WBC");
                ((Button)f.Controls.Find("OkBtn", true)[0]).PerformClick();
                Assert.Equal("PH,MOCZ", t.Scalar("select group_concat(dsp_symbol) from (select dsp_symbol from v_pozycje where ps_sk_id=" + sk + " order by ps_id)"));
            }
        }
    }
}
