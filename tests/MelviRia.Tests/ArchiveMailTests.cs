/*
 * Drives the application's WinForms dialogs against a throwaway TestDb to cover archiving,
 * browsing the archive and mailing an order's results. Ui.Inside starts a 50 ms timer before the
 * blocking open action. The timer's tick therefore runs inside the dialog's message loop, where it
 * clicks a private button found by reflection and lets Dialogs.Answer reply to the message boxes
 * that the click raises. The mail tests point the SMTP settings in konfig at a loopback
 * TcpListener. Sink serves it on a second thread and returns the whole transcript once the thread
 * is joined.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MelviRia.Tests
{
    internal static class Ui
    {
        /// <summary>
        /// GetField only sees fields declared on the form's own type. If no such field exists,
        /// GetField returns null and the call throws NullReferenceException.
        /// </summary>
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Opens a dialog whose opening blocks (open), clicks its button once it shows, answering what that opens.</summary>
        public static List<string> Inside(Form f, Action open, string button, params DialogResult[] answers)
        {
            // Stays null if the form never becomes visible, so a caller can get null back.
            List<string> seen = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Ticks that fire before the dialog is shown are ignored, and the timer keeps
                // polling.
                if (!f.Visible) return;
                // Stopped before the click, so a message loop nested in Dialogs.Answer cannot
                // enter this tick again.
                timer.Stop();
                // The finally closes a form the click left open, which is what lets open() return.
                try { seen = Dialogs.Answer(() => Get<Button>(f, button).PerformClick(), answers); }
                finally { if (f.Visible) f.Close(); }
            };
            timer.Start();
            open();
            // Reached only after open() has returned, that is, after the dialog has closed.
            timer.Dispose();
            return seen;
        }
    }

    public class ArchiveMailTests
    {
        [Fact]
        public void ArchivingEmptiesTheWorkingTablesAndTheArchiveIsBrowsedAndLeft()
        {
            using (var t = new TestDb())
            {
                // Person 2 is the one given an osoby_at row, and only 'Lekarz' is expected to
                // remain after archiving with patCheckBox checked.
                t.db.NonQuery("insert into osoby(p_nazwisko) values('Nowak')");
                t.db.NonQuery("insert into osoby(p_nazwisko) values('Lekarz')");
                t.db.NonQuery("insert into osoby_at(pat_p_id,pat_at_id,pat_val) values(2,1,'T')");
                // The new order's id is kept so the archive browse can show that the same row
                // comes back.
                string sk = t.db.InsertSk("1", Commo.Now(), t.db.NewNr(), "N", "", "");
                // Gives each order a pozycje row, so the check below covers both working tables.
                t.db.NonQuery("insert into pozycje(ps_sk_id,ps_bad_id) select sk_id,1 from skierowania");

                ArchForm f = ArchForm.GetArchFormInstance();
                Ui.Get<TextBox>(f, "opisTextBox").Text = "Rok 2024";
                Ui.Get<CheckBox>(f, "patCheckBox").Checked = true;
                // Yes answers the confirmation that archButton raises.
                Ui.Inside(f, () => f.SetDb(t.db, null), "archButton", DialogResult.Yes);

                // Both counts are summed, so "0" holds only when both tables are empty.
                Assert.Equal("0", t.Scalar("select (select count(*) from skierowania)+(select count(*) from pozycje)"));
                Assert.Equal("Lekarz", t.Scalar("select group_concat(p_nazwisko) from osoby"));
                // The archive row is found by the description typed into opisTextBox. Its
                // arch_plik is a file name relative to t.Dir.
                string plik = t.Scalar("select arch_plik from archiwum where arch_opis='Rok 2024'");
                Assert.True(File.Exists(Path.Combine(t.Dir, plik)));

                // A fresh instance is taken for each step, because the previous one was closed
                // inside Ui.Inside.
                f = ArchForm.GetArchFormInstance();
                Ui.Inside(f, () => f.SetDb(t.db, null), "browseButton");
                // Browsing switches the Db into archive mode, where skierowania shows the archived
                // order again under its old id.
                Assert.True(t.db.Arch_mode);
                Assert.Equal(sk, t.Scalar("select group_concat(sk_id) from skierowania"));

                f = ArchForm.GetArchFormInstance();
                Ui.Inside(f, () => f.SetDb(t.db, null), "backButton");
                // Leaving the archive restores the working tables, which the archiving left empty.
                Assert.False(t.db.Arch_mode);
                Assert.Equal("0", t.Scalar("select count(*) from skierowania"));
            }
        }

        /// <summary>A one-message SMTP server; returns all the client sent.</summary>
        private static string Sink(TcpListener l)
        {
            // Collects every line the client sends, commands and message body alike.
            var all = new StringBuilder();
            // Any exception ends the session quietly with whatever has been collected so far. One
            // example is Stop on the listener ending a pending AcceptTcpClient when no client ever
            // connected.
            try
            {
                // Accepts exactly one client, so one test can send one message.
                using (var c = l.AcceptTcpClient())
                {
                    var r = new StreamReader(c.GetStream());
                    // AutoFlush pushes each reply out before the next ReadLine blocks. SMTP needs
                    // the CRLF line ends.
                    var w = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    // True from DATA up to the lone "." line. In that state lines are only
                    // recorded and get no reply.
                    bool data = false;
                    // The server speaks first, as SMTP requires a greeting before the client's
                    // first command.
                    w.WriteLine("220 sink");
                    for (string line; (line = r.ReadLine()) != null;)
                    {
                        all.AppendLine(line);
                        // Every other command, such as EHLO, MAIL FROM or RCPT TO, is answered
                        // with 250.
                        if (data) { if (line == ".") { data = false; w.WriteLine("250 ok"); } }
                        else if (line.StartsWith("DATA")) { data = true; w.WriteLine("354 go"); }
                        else if (line.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                        else w.WriteLine("250 ok");
                    }
                }
            }
            catch (Exception) { }
            // Empty when the accept itself failed.
            return all.ToString();
        }

        private static void Konfig(TestDb t, string symbol, string value)
        {
            // Updates a row that must already exist: if the symbol is missing, nothing changes.
            TestDb.Sql(t.db, "update konfig set ko_wartosc=? where ko_symbol=?", value, symbol);
        }

        [Fact]
        public void OrderMailCarriesTheApprovedResultsOfTheOrder()
        {
            using (var t = new TestDb())
            {
                // Two tests are set up so the mail can be shown to include one result and leave
                // out the other.
                t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_status) values(1,'WBC','Leukocyty','T')");
                t.db.NonQuery("insert into badania(bad_lp,bad_symbol,bad_nazwa,bad_status) values(2,'HGB','Hemoglobina','T')");
                string sk = t.db.InsertSk("", Commo.Now(), t.db.NewNr(), "T", "", "");
                TestDb.Sql(t.db, "insert into probki(prb_sk_id,prb_sid) values(?,'1')", sk);
                t.db.NonQuery("insert into serie(ser_prb_id) values(1)");
                t.db.NonQuery("insert into wyniki(wyn_ser_id,wyn_bad_id,wyn_liczba,wyn_unit,wyn_status) values(1,1,'7,2','G/l','T')");
                // Only the first result has status 'T'. The 'N' one must stay out of the mail,
                // which the HGB check at the end confirms.
                t.db.NonQuery("insert into wyniki(wyn_ser_id,wyn_bad_id,wyn_liczba,wyn_unit,wyn_status) values(1,2,'13,5','g/dl','N')");
                // Port 0 lets the system pick a free port, which is read back for SMTP_PORT.
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                Konfig(t, "SMTP_SERVER", "127.0.0.1");
                Konfig(t, "SMTP_PORT", ((IPEndPoint)l.LocalEndpoint).Port.ToString());
                Konfig(t, "MAIL_FROM", "lab@example.com");
                Konfig(t, "MAIL_TO", "konsultant@example.com");
                string got = "";
                // Runs on its own thread because AcceptTcpClient blocks while the UI thread sends.
                var th = new Thread(() => got = Sink(l));
                th.Start();

                var f = new MailForm();
                // The order id given here is what the subject and body are built from.
                f.SetDb(t.db, sk);
                f.Show();
                // OK closes the information box that follows a successful send.
                var seen = Dialogs.Answer(() => Ui.Get<Button>(f, "sendButton").PerformClick(), DialogResult.OK);
                // Bounded to 5 seconds. Stop then ends an accept that is still pending.
                th.Join(5000);
                l.Stop();

                Assert.Contains("Wiadomość wysłana.", string.Join("\n", seen));
                Assert.Contains("RCPT TO:<konsultant@example.com>", got);
                Assert.Contains("Subject: Wyniki skierowania " + sk, got);
                // The result value is stored as text with a decimal comma, and it reaches the body
                // unchanged.
                Assert.Contains("WBC Leukocyty: 7,2 G/l", got);
                Assert.DoesNotContain("HGB", got);
            }
        }

        [Fact]
        public void MailIsRefusedForAWrongAddressAndAFailedSendIsShownAsAnError()
        {
            using (var t = new TestDb())
            {
                // Reserves a free port and releases it at once, so nothing listens there and the
                // second send is refused.
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                string port = ((IPEndPoint)l.LocalEndpoint).Port.ToString();
                l.Stop();
                Konfig(t, "SMTP_SERVER", "127.0.0.1");
                Konfig(t, "SMTP_PORT", port);
                Konfig(t, "MAIL_FROM", "lab@example.com");
                var f = new MailForm();
                // An empty order id, since only the address and the failure matter here.
                f.SetDb(t.db, "");
                f.Show();
                Ui.Get<TextBox>(f, "toTextBox").Text = "zly adres";
                // The invalid address is rejected with a single message, before any connection is
                // attempted.
                var seen = Dialogs.Answer(() => Ui.Get<Button>(f, "sendButton").PerformClick(), DialogResult.OK);
                Assert.Single(seen);
                Assert.Contains("'zly adres' nie jest prawidłowym adresem e-mail", seen[0]);

                Ui.Get<TextBox>(f, "toTextBox").Text = "konsultant@example.com";
                // With a valid address the send reaches the closed port and fails. That gives
                // exactly one message beginning with "Błąd", and the form stays open.
                seen = Dialogs.Answer(() => Ui.Get<Button>(f, "sendButton").PerformClick(), DialogResult.OK);
                Assert.Single(seen);
                Assert.StartsWith("Błąd", seen[0]);
                Assert.True(f.Visible);
                f.Close();
            }
        }
    }
}
