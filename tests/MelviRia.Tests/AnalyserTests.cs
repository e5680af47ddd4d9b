/*
 * Tests the analyser drivers end to end. Each test writes the rows for one analyser on a free
 * loopback port through its own SQLite connection, starts Devices.Activate and then plays the
 * analyser over a socket. Send writes the frames and collects the one-byte replies. Wait then
 * polls until the receiving thread has stored the expected number of results, after which the
 * series, order and values are read back. Further tests cover frames arriving in pieces, QC
 * samples, a separate acknowledgment link and restarts.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace MelviRia.Tests
{
    /// <summary>
    /// An analyser row (CONTYPE=IP on 127.0.0.1) is started by Devices.Activate as MainForm does; a socket
    /// plays the analyser and sends the transmissions of design/frames.py; the rows are read back.
    /// </summary>
    public class AnalyserTests
    {
        /// <summary>
        /// These control characters frame the transmissions; the tests expect ACK (6) as the reply
        /// to each chunk.
        /// </summary>
        const string STX = "\u0002", ETX = "\u0003", ENQ = "\u0005", EOT = "\u0004", CRLF = "\r\n";
        static string Z(int n) { return new string('0', n); }
        /// <summary>
        /// Chars(from, to) gives every character from from up to to-1, and Hist(n) gives n
        /// three-digit counts 000, 001 and so on, wrapping after 255; both serve as filler blocks
        /// of known length.
        /// </summary>
        static string Chars(int from, int to) { return new string(Enumerable.Range(from, to - from).Select(i => (char)i).ToArray()); }
        static string Hist(int n) { return string.Concat(Enumerable.Range(0, n).Select(i => (i % 256).ToString("000"))); }
        /// <summary>
        /// Builds the frame shared by protocols 1 and 3; only the length of the zero tail differs,
        /// 50 for KX21 and 60 for K4500.
        /// </summary>
        static string Kx(int tail)
        {
            return STX + "12/03/2409:05 000000012345N" + Z(54)
                + " 7.20 4.52 13.8 41.4 91.5 30.5 33.3  250 29.2  6.9 63.9 2.10 0.50 4.60 13.1 42.1 15.8  8.9 18.4"
                + Z(65) + Chars(0x20, 0x52) + Chars(0x30, 0x62) + Chars(0x40, 0x68)
                + "\u000a\u0014\u001e" + "0" + "\u0019\u0000" + "\u0005\u001e" + Z(tail) + ETX;
        }
        static readonly string KX21 = Kx(50), K4500 = Kx(60);
        static readonly string K1000 = STX + "D1U24031209000000012345" + Z(7)
            + "0072004520013800414009150030500333002500029200069006390021000050004600013100158000890" + "0" + ETX;
        static readonly string PCE210 = STX + "000422403120905"
            + "  7.2  2.1  0.5  4.6 29.2  6.9 63.9 4.52 13.8 41.4 91.5 30.5 33.3 13.1" + "0250" + "0.223  8.9 15.8"
            + Hist(600) + "0" + ETX;
        /// <summary>
        /// Protocol 5 arrives as separate chunks: ENQ, then seven numbered records, then EOT, which
        /// gets no reply.
        /// </summary>
        static readonly string[] CLINITEK = { ENQ,
            STX + "1H|\\^&|||Clinitek 500^00.00^0|||||||P|1\r" + ETX + "7C" + CRLF,
            STX + "2P|1|||S123\r" + ETX + "9C" + CRLF,
            STX + "3O|1|S123||^^^UA|R\r" + ETX + "1A" + CRLF,
            STX + "4R|1|^^^GLU|GLU|mg/dL|NEGATIVE^N\r" + ETX + "CF" + CRLF,
            STX + "5R|2|^^^PH|PH||6.0\r" + ETX + "13" + CRLF,
            STX + "6R|3|^^^SG|SG||1.015\r" + ETX + "7A" + CRLF,
            STX + "7L|1|N\r" + ETX + "0A" + CRLF, EOT };
        static readonly string BC2300 = STX + "A01005" + "00000000" + "00123" + "1" + "03152024093045"
            + "007.2002.1000.5004.629.206.963.904.52138033391.530.513.141.4025008.915.80.22042.1"
            + Z(23) + "010020030040050060070080" + Z(15) + Hist(768) + ETX;

        /// <summary>Rows for one active analyser of protocol prot on a free port; code is mapped to test 1.</summary>
        static int Setup(TestDb t, int prot, string code, string profile = "MORF")
        {
            int port = FreePort();
            // All statements run in one command with the same parameters. The three protokoly_at
            // rows give the connection type IP, the loopback address and the chosen port for
            // analyser 1. The profile_protokoly row maps the given profile code to profile 1, the
            // profile each series is expected to carry.
            Exec(t, "insert into materialy(mat_symbol,mat_kod,mat_status) values('KREW','KREW','T'),('MOCZ','MOCZ','T');" +
                "insert into profile(pro_symbol,pro_status) values('MORF','T');" +
                "insert into profile_protokoly(amp_prot_id,amp_pro_id,amp_val) values(@p,1,@pro);" +
                "insert into badania(bad_symbol,bad_mat_id,bad_status) values(@c,1,'T');" +
                "insert into badania_protokoly(am_prot_id,am_bad_id,am_val) values(@p,1,@c);" +
                "insert into maszyny(masz_nazwa,masz_prot_id,masz_status) values('A',@p,'T');" +
                "insert into protokoly_at(dev_masz_id,dev_prot_id,dev_at_id,dev_val) values(1,@p,2,'IP'),(1,@p,10,'127.0.0.1'),(1,@p,11,@port);",
                "@p", prot, "@c", code, "@pro", profile, "@port", port);
            return port;
        }

        static int FreePort()
        {
            // Port 0 lets the system choose a port; the listener is stopped at once so
            // Devices.Activate can bind the same port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Own connection, so the test never shares the Db the receiving thread uses.</summary>
        static string Exec(TestDb t, string sql, params object[] pars)
        {
            using (var c = new SQLiteConnection("Data Source=" + Path.Combine(t.Dir, "lab.db")))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = sql;
                // pars holds name/value pairs in turn, so ("@a", "WBC") binds @a to "WBC". A null
                // scalar, as after inserts or updates, comes back as an empty string.
                for (int i = 0; i < pars.Length; i += 2) cmd.Parameters.AddWithValue((string)pars[i], pars[i + 1]);
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        /// <summary>Repeats the query until it gives the expected value or 10 s pass.</summary>
        static string Wait(TestDb t, string sql, string expected)
        {
            string v = null;
            // At most 100 tries 100 ms apart, about 10 s in all. A query that fails with
            // SQLiteException while the receiving thread writes is retried. The last value is
            // returned so a failed assert shows what was seen, or null if every try failed.
            for (int i = 0; i < 100 && v != expected; i++)
            {
                try { v = Exec(t, sql); } catch (SQLiteException) { }
                if (v != expected) Thread.Sleep(100);
            }
            return v;
        }

        static Socket Connect(int port)
        {
            var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 5000 };
            s.Connect(new IPEndPoint(IPAddress.Loopback, port));
            return s;
        }

        /// <summary>Sends each chunk and, when ack, reads the reply to it before the next (none after EOT).</summary>
        static string Send(Socket s, IEnumerable<string> chunks, bool ack)
        {
            string replies = "";
            var b = new byte[1];
            foreach (string c in chunks)
            {
                s.Send(c.Select(ch => (byte)ch).ToArray());
                // With ReceiveTimeout at 5000, a missing reply throws instead of hanging; only one
                // byte is read per chunk.
                if (ack && c != EOT && s.Receive(b) == 1) replies += (char)b[0];
            }
            return replies;
        }

        public static IEnumerable<object[]> Transmissions()
        {
            // prot, chunks, ack, mapped code=value, unmapped code=value, rows, sample|order nr|date (null: now)
            yield return new object[] { 1, new[] { KX21 }, true, "WBC=7,2", "P-LCR=18,4", 22, "12345|12345|2024-03-12 09:05:00" };
            yield return new object[] { 2, new[] { K1000 }, true, "PLT=250", "MPV=8,9", 17, "12345|12345|" };
            yield return new object[] { 3, new[] { K4500 }, true, "WBC=7,2", "RBC=4,52", 22, "12345|12345|2024-03-12 09:05:00" };
            yield return new object[] { 4, new[] { PCE210 }, false, "WBC=7,2", "PCT=0,223", 21, "42|42|2024-03-12 09:05:00" };
            yield return new object[] { 5, CLINITEK, true, "PH=6", "SG=1,015", 3, "S123|S123|" };
            // BC2300 starts with a lone ENQ chunk, which is acknowledged too, so two ACKs are
            // expected.
            yield return new object[] { 6, new[] { ENQ, BC2300 }, true, "WBC=7,2", "HGB=138", 22, "123|123|2024-03-15 09:30:45" };
            // A stray STX (line noise) before the frame is passed over.
            yield return new object[] { 1, new[] { STX + "x" + KX21 }, true, "WBC=7,2", "P-LCR=18,4", 22, "12345|12345|2024-03-12 09:05:00" };
            yield return new object[] { 3, new[] { STX + "x" + K4500 }, true, "WBC=7,2", "RBC=4,52", 22, "12345|12345|2024-03-12 09:05:00" };
        }

        [Theory]
        [MemberData(nameof(Transmissions))]
        public void ATransmissionOverTcpBecomesOneSeriesOfResults(int prot, string[] chunks, bool ack, string mapped, string unmapped, int rows, string sample)
        {
            using (var t = new TestDb())
            {
                string[] m = mapped.Split('='), u = unmapped.Split('=');
                // Protocol 5 maps its profile under a different code from the others; the series
                // must still end up on profile 1.
                int port = Setup(t, prot, m[0], prot == 5 ? "MOCZ OGÓLNE" : "MORF");
                Devices.Activate(t.db);
                using (var s = Connect(port))
                    Assert.Equal(ack ? new string('\u0006', chunks.Count(c => c != EOT)) : "", Send(s, chunks, ack));

                Assert.Equal(rows.ToString(), Wait(t, "select count(*) from wyniki", rows.ToString()));
                // Cases without a date in the frame expect today's date. @n is then the length of
                // the date part, 10 for yyyy-MM-dd or 19 for "2024-03-12 09:05:00", so only as
                // much of ser_data is compared as the case fixes.
                if (sample.EndsWith("|")) sample += DateTime.Now.ToString("yyyy-MM-dd");
                Assert.Equal(sample + "|1|N", Exec(t, "select prb_sid||'|'||sk_nr||'|'||substr(ser_data,1,@n)||'|'||ser_pro_id||'|'||ser_status" +
                    " from serie,probki,skierowania where ser_prb_id=prb_id and prb_sk_id=sk_id and ser_masz_id=1", "@n", sample.Length - sample.LastIndexOf('|') - 1));
                Assert.Equal(m[1], Exec(t, "select wyn_liczba from wyniki where wyn_am=@a and wyn_bad_id=1", "@a", m[0]));
                // A code with no row in badania_protokoly still keeps its value.
                Assert.Equal(u[1], Exec(t, "select wyn_liczba from wyniki where wyn_am=@a and wyn_bad_id is null", "@a", u[0]));
            }
        }

        [Fact]
        public void AFrameSplitIntoSmallChunksIsStillRead()
        {
            using (var t = new TestDb())
            {
                int port = Setup(t, 1, "WBC");
                Devices.Activate(t.db);
                using (var s = Connect(port))
                {
                    // NoDelay sends each five-character piece on its own, and the 5 ms pause keeps
                    // the pieces apart, so the server sees the frame over many reads.
                    s.NoDelay = true;
                    for (int i = 0; i < KX21.Length; i += 5)
                    {
                        Send(s, new[] { KX21.Substring(i, Math.Min(5, KX21.Length - i)) }, false);
                        Thread.Sleep(5);
                    }
                    var b = new byte[1];
                    Assert.Equal(1, s.Receive(b));
                    Assert.Equal(6, b[0]);
                }
                Assert.Equal("22", Wait(t, "select count(*) from wyniki", "22"));
            }
        }

        [Fact]
        public void AQcSampleIdGoesToAQOrderLinkedToItsControl()
        {
            using (var t = new TestDb())
            {
                int port = Setup(t, 1, "WBC");
                // A control whose symbol equals the frame's sample id 12345 turns the series into
                // a QC one.
                Exec(t, "insert into kontrolki(qc_symbol,qc_status) values('12345','T')");
                Devices.Activate(t.db);
                using (var s = Connect(port)) Send(s, new[] { KX21 }, true);

                Assert.Equal("22", Wait(t, "select count(*) from wyniki", "22"));
                Assert.Equal("Q|Q|1", Exec(t, "select sk_status||'|'||ser_status||'|'||qcsk_qc_id from skierowania,probki,serie,kontrolki_skierowania" +
                    " where prb_sk_id=sk_id and ser_prb_id=prb_id and qcsk_sk_id=sk_id"));
            }
        }

        /// <summary>With DEVIP and DEVPORT set, the ACK goes over the program's own link to that address.</summary>
        [Fact]
        public void TheAckGoesToTheDeviceAddressAgainAfterAResetAndARestartClosesThatLink()
        {
            using (var t = new TestDb())
            {
                int port = Setup(t, 2, "WBC");
                // dev plays the device side of the acknowledgment link; rows 12 and 13 point
                // analyser 1 at dev's address and port.
                var dev = new TcpListener(IPAddress.Loopback, 0);
                dev.Start();
                Exec(t, "insert into protokoly_at(dev_masz_id,dev_prot_id,dev_at_id,dev_val) values(1,2,12,'127.0.0.1'),(1,2,13,@d)", "@d", ((IPEndPoint)dev.LocalEndpoint).Port);
                Devices.Activate(t.db);
                Func<Socket> ack = () =>
                {
                    // The frame goes over the data port and no reply is read there; the ACK must
                    // arrive over a connection the program opens to dev.
                    using (var s = Connect(port)) Send(s, new[] { K1000 }, false);
                    // Poll takes microseconds, so 5000000 waits up to 5 s for that connection.
                    Assert.True(dev.Server.Poll(5000000, SelectMode.SelectRead));
                    var c = dev.AcceptSocket();
                    c.ReceiveTimeout = 5000;
                    var b = new byte[1];
                    Assert.Equal(1, c.Receive(b));
                    Assert.Equal(6, b[0]);
                    return c;
                };
                // The device resets the link while the program reads it (its first read comes 5 s after
                // the start): the program goes on and links again for the next ACK.
                var first = ack();
                // Sleeping beyond those 5 s makes sure the read is under way when the reset comes;
                // a zero linger makes Close send a reset instead of a normal close.
                Thread.Sleep(5500);
                first.LingerState = new LingerOption(true, 0);
                first.Close();
                Thread.Sleep(200);
                // The second frame must bring a new connection to dev, which shows that the
                // program went on after the reset.
                using (var c = ack())
                {
                    // The new link is read: a frame sent over it is taken and acknowledged there.
                    c.ReceiveTimeout = 10000;
                    Assert.Equal("\u0006", Send(c, new[] { K1000 }, true));
                    // Three K1000 frames of 17 results each give 51 rows.
                    Assert.Equal("51", Wait(t, "select count(*) from wyniki", "51"));
                    // A restart closes the link, so the thread waiting on it ends.
                    Devices.Activate(t.db);
                    Assert.Equal(0, c.Receive(new byte[1]));
                }
                dev.Stop();
            }
        }

        [Fact]
        public void ARestartFreesThePortForTheProtocolNowSet()
        {
            using (var t = new TestDb())
            {
                int port = Setup(t, 1, "WBC");
                Devices.Activate(t.db);
                var before = Connect(port);
                // Same port, other protocol: only a listener started anew reads a K1000 frame.
                Exec(t, "update maszyny set masz_prot_id=2; update protokoly_at set dev_prot_id=2");
                Devices.Activate(t.db);

                int n;
                // A reset from the closed listener counts the same as an orderly close.
                try { n = before.Receive(new byte[1]); } catch (SocketException e) when (e.SocketErrorCode == SocketError.ConnectionReset) { n = 0; }
                Assert.Equal(0, n); // closed, accepted or not
                before.Close();
                // The new connection on the same port is acknowledged and its frame stored as 17
                // rows, so the listener now follows protocol 2.
                using (var s = Connect(port)) Assert.Equal("\u0006", Send(s, new[] { K1000 }, true));
                Assert.Equal("17", Wait(t, "select count(*) from wyniki", "17"));
            }
        }
    }
}
