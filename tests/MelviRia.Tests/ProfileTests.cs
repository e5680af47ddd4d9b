using System;
using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    public class ProfileTests
    {
        // Katalogi -> Profile with one profile. Mono enters the only row of a list before its "*" row is in,
        // and it was taken for the "*" row: its tests did not show, and F12 failed.
        [Fact]
        public void SingleProfileOpenedFromTheMenuShowsItsTestsAndF12ReloadsThem()
        {
            using (var t = new TestDb())
            {
                OrderTests.Catalogue(t); // the one profile MOCZ, with its test PH
                MainForm m = StartTests.Start();
                try
                {
                    Ui.Get<ToolStripMenuItem>(m, "profileToolStripMenuItem").PerformClick();
                    ProfileForm f = ProfileForm.GetProfileFormInstance();
                    var bad = (DataGridView)f.Controls.Find("badGridView", true)[0];
                    Assert.True(bad.Enabled);
                    Assert.Equal("PH", bad.Rows[0].Cells["dsp_bad_symbol"].Value);
                    OrderTests.Key(f, "ProfileForm_KeyDown", Keys.F12);
                    Assert.Equal("PH", bad.Rows[0].Cells["dsp_bad_symbol"].Value);
                }
                finally { StartTests.Stop(m); }
            }
        }

        [Fact]
        public void TestsOfTheChosenProfileAreShownWhenProfilesAreSwitchedAndWhenOneIsAdded()
        {
            using (var t = new TestDb())
            {
                // MOCZ has the test PH, GLIK none: switching between them, then a first test added to GLIK.
                OrderTests.Catalogue(t);
                t.db.NonQuery("insert into profile(pro_lp,pro_symbol,pro_nazwa,pro_typ,pro_status) values(2,'GLIK','Glikemia','PROFIL','T')");
                ProfileForm f = ProfileForm.GetProfileFormInstance();
                f.SetDb(t.db, "", false, false);
                f.Show();
                var pro = (DataGridView)f.Controls.Find("dataGridView1", true)[0];
                var bad = (DataGridView)f.Controls.Find("badGridView", true)[0];
                Func<int, string> open = row =>
                {
                    pro.CurrentCell = pro.Rows[row].Cells["pro_symbol"];
                    string s = "";
                    foreach (DataGridViewRow r in bad.Rows) if (!r.IsNewRow) s += r.Cells["dsp_bad_symbol"].Value + ";";
                    return s;
                };
                Assert.Equal("PH;", open(0));
                Assert.Equal("", open(1));
                OrderTests.Pick(() => ((Button)f.Controls.Find("badButton", true)[0]).PerformClick(), "1");
                Assert.Equal("WBC;", open(1));
                OrderTests.Key(f, "ProfileForm_KeyDown", Keys.F4);
                Assert.Equal("PH;", open(0));
                Assert.Equal("WBC;", open(1));

                // Profiles typed into "*" and saved one after another get their defaults.
                foreach (string symbol in new[] { "LIPID", "KREAT" })
                {
                    CatalogueTests.Type(pro, pro.NewRowIndex, "pro_symbol", symbol);
                    OrderTests.Key(f, "ProfileForm_KeyDown", Keys.F4);
                }
                Assert.Equal("LIPID PROFIL T,KREAT PROFIL T", t.Scalar("select group_concat(pro_symbol||' '||pro_typ||' '||pro_status) from profile where pro_id>2"));
                // F11 right after F4 empties the list; F4 there stores nothing; F12 lists the matching profile with its tests, asking and storing nothing.
                OrderTests.Key(f, "ProfileForm_KeyDown", Keys.F11);
                Assert.Equal(1, pro.Rows.Count);
                CatalogueTests.Type(pro, pro.NewRowIndex, "pro_symbol", "M%");
                Assert.Empty(Dialogs.Answer(() => { OrderTests.Key(f, "ProfileForm_KeyDown", Keys.F4); OrderTests.Key(f, "ProfileForm_KeyDown", Keys.F12); }));
                Assert.Equal(2, pro.Rows.Count);
                Assert.Equal("MOCZ", pro.Rows[0].Cells["pro_symbol"].Value);
                Assert.Equal("PH;", open(0));
                Assert.Equal("4", t.Scalar("select count(*) from profile"));
                f.Close();
            }
        }
    }
}
