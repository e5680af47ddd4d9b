using Xunit;

namespace MelviRia.Tests
{
    public class SchemaTests
    {
        [Fact]
        public void RunmeGivesABaseOnWhichAnOrderGetsItsPositionsAndSamples()
        {
            using (var t = new TestDb())
            {
                Assert.Equal("1", t.db.NewNr());
                t.db.NonQuery("insert into materialy(mat_symbol,mat_nazwa,mat_kod,mat_status) values('KREW','Krew','KREW','T')");
                t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_mat_id,bad_single,bad_status) values(1,'WBC','Leukocyty',1,'T','T')");
                string sk = t.db.InsertSk("", Commo.Now(), t.db.NewNr(), "N", "", "");
                t.db.NonQuery("insert into zlecone(zl_sk_id,zl_bad_id) values(" + sk + ",1)");
                t.db.Pozycje(sk);

                Assert.Equal("1", t.Scalar("select count(*) from v_pozycje where ps_sk_id=" + sk + " and dsp_symbol='WBC'"));
                Assert.Equal("1", t.Scalar("select count(*) from probki where prb_sk_id=" + sk + " and prb_mat_id=1 and prb_sid='1'"));
                Assert.Equal("Nowe", t.Scalar("select cfg_p1 from v_skierowania where sk_id=" + sk));
                Assert.Equal("2", t.db.NewNr());
            }
        }

        [Fact]
        public void RunmeRunsAgainWithoutChangingAnything()
        {
            using (var t = new TestDb())
            {
                string q = "select (select count(*) from sqlite_master)||'/'||(select count(*) from parametry)||'/'||(select count(*) from atrybuty)||'/'||(select count(*) from protokoly)";
                string once = t.Scalar(q);
                t.db.RunScript(TestDb.Script, true);
                Assert.Equal(once, t.Scalar(q));
            }
        }
    }
}
