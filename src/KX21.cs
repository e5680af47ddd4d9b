/*
 * Receives fixed-width result frames from a hematology analyser and stores 19 numeric results and
 * three histograms per sample. DataReceive accepts a frame start only where STX is followed by '/'
 * at offsets 3 and 6, then waits for an ETX at index 440 or later, acknowledges and passes the
 * inner text to Process; a 5-second timeout started at the frame start clears a frame that stalls.
 * Process reads the date, sample code and mode, rebuilds the date as yyyy-MM-dd HH:mm:ss using the
 * FDAT parameter, then writes the series under a lock on db and closes it with MaszEndSer.
 */
using System;
using System.Linq;

namespace MelviRia
{
    public class KX21 : Protocol
    {
        public KX21(Db _db, string _masz_id)
        {
            SetDb(_db, _masz_id, "KX21");
        }

        protected override void OnTimeout()
        {
            inside_packet = false;
            buff = "";
        }

        public override void DataReceive(string aux)
        {
            buff += aux;
            Commo.LogDbg("Odebrano dane:" + aux);
            int pos;
            if (!inside_packet)
            {
                // A stray STX without the frame start after it is dropped, and the next STX is
                // checked at once.
                while (!inside_packet && buff.Contains(Protocol.STX))
                {
                    pos = buff.IndexOf(Protocol.STX);
                    // At least 7 characters from STX are needed to test both '/' positions; with
                    // fewer the loop stops and waits for more data.
                    if (buff.Length > pos + 6)
                    {
                        // These slashes fall at indexes 2 and 5 of the text after STX, the same
                        // places the default FDAT layout "dd/MM/yy" gives them.
                        if (buff.Substring(pos + 3, 1) == "/" && buff.Substring(pos + 6, 1) == "/")
                        {
                            Commo.LogDbg("Początek ramki");
                            if (pos > 0) buff = buff.Substring(pos);
                            inside_packet = true;
                            StartTimeOut();
                        }
                        else buff = buff.Substring(pos + 1);
                    }
                    else break;
                }
            }

            if (inside_packet)
            {
                if (buff.Contains(Protocol.ETX))
                {
                    // As for K1000, everything up to the last ETX in buff is taken as one frame,
                    // and an ETX before index 440 is ignored.
                    pos = buff.LastIndexOf(Protocol.ETX);
                    if (pos >= 440)
                    {
                        Commo.LogDbg("Koniec ramki:");
                        Commo.LogDbg(buff.Substring(0, pos));
                        SendACK();
                        // Drops STX and the character just before ETX.
                        string aux2 = buff.Substring(1, pos - 2);
                        buff = buff.Substring(pos + 1);
                        inside_packet = false;
                        CancelTimeOut();
                        Process(aux2);
                    }
                }
            }
        } // DataReceive

        public void Process(string buff)
        {
            bool qc=false;
            string wynik, pac, date, code;
            int pos, len;
            int n=buff.Length;

            wynik = buff.Substring(0, 3);
            Commo.LogDbg("Dane medyczne");
            pos = 0;
            len = 13;
            // The first 13 characters are the date, laid out as FDAT describes.
            date = buff.Substring(pos, len);
            pos += len;
            pos++;
            len = 12;
            // Sample code at 14 to 25, after one skipped character; a blank code becomes "0".
            code = buff.Substring(pos, len).Trim();
            if (code.Length == 0) code = "0";
            pos += len;
            // The character at 26 is the mode; "Q" marks a QC sample, as does a code starting with
            // "QC".
            string trb = buff.Substring(pos, 1); Commo.LogDbg("Tryb:" + trb);
            if (trb.Equals("Q") || code.StartsWith("QC")) qc = true;
            // Jumps from 26 to 81, where the first 5-character result (WBC) starts.
            pos += 57 - 2;
            len = 5;
            // Strips leading zeros but keeps one character, so "0000" stays "0".
            for (; code.StartsWith("0") && code.Length > 1; code = code.Substring(1)) { };
            pac = "Sysmex K-DPS " + code;
            // Each date part is found where yy, MM, dd, hh and mi occur in FDAT; the default puts
            // day at 0, month at 3, year at 6, hour at 8 and minute at 11.
            string fdat = db.GetParameter(masz_id, "FDAT", "dd/MM/yyhh:mi");
            string rocz=date.Substring(fdat.IndexOf("yy"), 2).Replace(" ", "0");
            string mies=date.Substring(fdat.IndexOf("MM"), 2).Replace(" ", "0");
            string dzien=date.Substring(fdat.IndexOf("dd"), 2).Replace(" ", "0");
            string hours=date.Substring(fdat.IndexOf("hh"), 2).Replace(" ", "0");
            string mins=date.Substring(fdat.IndexOf("mi"), 2).Replace(" ", "0");
            // Example with the default layout: "05/03/24 9:07" gives hour " 9", padded to "09",
            // and the result "2024-03-05 09:07:00"; the century is always 20.
            date = ("20" + rocz + "-" + mies + "-" + dzien + " " + hours + ":" + mins + ":00");
            Commo.LogDbg("Pacjent: " + pac + "  data: " + date);
            lock (db)
            {
                db.MaszCallBack = "Sysmex, odebrano próbkę " + code + ", data: " + date;
                // The database QC lookup can also mark the sample as QC, on top of the mode and
                // prefix checks.
                string id_qc = db.MaszFindQcId(code); if(id_qc.Length>0) qc = true;
                db.MaszNewSer(pac, code, date, masz_id, "MORF", "KREW", qc, id_qc);
                wynik = buff.Substring(pos, len);
                // Results follow back to back, 5 characters each with no separator: RBC at 86, HGB
                // at 91, up to P-LCR at 171.
                db.MaszInsert(masz_id, date, "WBC", wynik, "K/µL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "RBC", wynik, "M/µL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "HGB", wynik, "g/dL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "HCT", wynik, "%");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MCV", wynik, "fL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MCH", wynik, "pg");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MCHC", wynik, "g/dL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "PLT", wynik, "K/µL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "LYM%", wynik, "%");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MXD%", wynik, "%");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "NEUT%", wynik, "%");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "LYM#", wynik, "K/µL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MXD#", wynik, "K/µL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "NEUT#", wynik, "K/µL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "RDW-CV", wynik, "%");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "RDW-SD", wynik, "fL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "PDW", wynik, "fL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MPV", wynik, "fL");
                pos += len;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "P-LCR", wynik, "%");
                pos += len;
                // The two fields after P-LCR, at 176 and 181, are passed over without being
                // stored, leaving pos at 186.
                wynik = buff.Substring(pos, len);
                pos += len;
                wynik = buff.Substring(pos, len);
                pos += len;

                // Another 55-character jump, to 241, where the histogram bytes start.
                pos += 57 - 2;
                len = 1;
                string wbc_hist = "ZEDGRAPH|TITLE=WBC|SER=|COLOR=RED|MAXX=50|MAXY=127";
                // Each point is the character code at that position, written as "index;value",
                // e.g. "|0;12|1;15". WBC and RBC take 50 bytes (241-290, 291-340) and PLT 40
                // (341-380). A curve stays empty when too few characters remain, and pos then does
                // not move.
                if (pos + 50 <= n)
                    for (int i = 0; i < 50; i++)
                    {
                        int val = buff[pos];
                        pos += len;
                        wbc_hist += "|" + i.ToString() + ";" + val.ToString();
                    }
                string rbc_hist = "ZEDGRAPH|TITLE=RBC|SER=|COLOR=RED|MAXX=50|MAXY=127";
                if (pos + 50 <= n)
                    for (int i = 0; i < 50; i++)
                    {
                        int val = buff[pos];
                        pos += len;
                        rbc_hist += "|" + i.ToString() + ";" + val.ToString();
                    }
                string plt_hist = "ZEDGRAPH|TITLE=PLT|SER=|COLOR=RED|MAXX=40|MAXY=127";
                if (pos + 40 <= n)
                    for (int i = 0; i < 40; i++)
                    {
                        int val = buff[pos];
                        pos += len;
                        plt_hist += "|" + i.ToString() + ";" + val.ToString();
                    }

                // Seven marker bytes follow: three for WBC at 381-383, one skipped, two for RBC at
                // 385-386 and two for PLT at 387-388. Each marker v adds a black vertical series
                // from v;0 to v;255 to its graph.
                if (pos < n)
                {
                    int val = buff[pos];
                    wbc_hist += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;
                if (pos < n)
                {
                    int val = buff[pos];
                    wbc_hist += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;
                if (pos < n)
                {
                    int val = buff[pos];
                    wbc_hist += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos += 2;
                if (pos < n)
                {
                    int val = buff[pos];
                    rbc_hist += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;
                // The second RBC marker is added only when its byte is nonzero.
                if (pos < n && buff[pos] > 0)
                {
                    int val = buff[pos];
                    rbc_hist += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;
                if (pos < n)
                {
                    int val = buff[pos];
                    plt_hist += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;
                if (pos < n)
                {
                    int val = buff[pos];
                    plt_hist += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;
                // The three curves are stored as result values with unit "brak" before the series
                // is closed.
                db.MaszInsert(masz_id, date, "WBC_HIST", wbc_hist, "brak", true);
                db.MaszInsert(masz_id, date, "RBC_HIST", rbc_hist, "brak", true);
                db.MaszInsert(masz_id, date, "PLT_HIST", plt_hist, "brak", true);
                db.MaszEndSer();
            }
        } // Process
        void SendACK()
        {
            dc.Send(Protocol.ACK);
        }
    } // KX21
} // MelviRia
