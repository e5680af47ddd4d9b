/*
 * Checks that UpdateForm downloads a script from the UPGRADE_SERVER set in konfig and runs it
 * against the database. An HttpListener on a free loopback port answers a single request with SQL
 * text encoded in windows-1250. The test clicks scriptButton and pumps messages until the button
 * is enabled again, then checks that the table created by the script exists.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    /// <summary>UpdateForm needs MainForm, so this file builds only once MainForm.cs does.</summary>
    public class ArchiveTests
    {
        [Fact]
        public void UpdateFormRunsADownloadedScript()
        {
            using (var t = new TestDb())
            {
                // A listener on port 0 only finds a free port. It is stopped so HttpListener can
                // take that port.
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                string server = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                var http = new HttpListener();
                http.Prefixes.Add(server + "/");
                http.Start();
                // Serves exactly one request, whatever its path, with the same script.
                http.BeginGetContext(ar =>
                {
                    var ctx = http.EndGetContext(ar);
                    byte[] b = Encoding.GetEncoding("windows-1250").GetBytes("create table t_upd (a integer);\r\n");
                    ctx.Response.ContentLength64 = b.Length;
                    ctx.Response.OutputStream.Write(b, 0, b.Length);
                    ctx.Response.Close();
                }, null);
                // The form reads the server's address from this konfig row.
                TestDb.Sql(t.db, "insert into konfig(ko_symbol,ko_wartosc) values('UPGRADE_SERVER',?)", server);

                var f = new UpdateForm();
                f.SetDb(t.db, null);
                f.Show();
                Ui.Get<TextBox>(f, "scriptTextBox").Text = "upd.sql";
                var seen = Dialogs.Answer(() =>
                {
                    Button b = Ui.Get<Button>(f, "scriptButton");
                    b.PerformClick();
                    // Waits while the button stays disabled, pumping events so the form's
                    // completion can run on the UI thread. The wait is capped at 10 seconds so a
                    // stalled download cannot hang the test.
                    for (DateTime end = DateTime.Now.AddSeconds(10); !b.Enabled && DateTime.Now < end;) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                }, DialogResult.OK);
                f.Close();
                http.Stop();

                Assert.Contains("Skrypt wykonany.", string.Join("\n", seen));
                // The table exists only if the downloaded statement was run.
                Assert.Equal("1", t.Scalar("select count(*) from sqlite_master where name='t_upd'"));
            }
        }
    }
}
