/*
 * Collects text from a device connection into STX/ETX frames and turns each frame into one stored
 * result series. DataReceive appends chunks to the inherited buff. It tracks an open frame with
 * inside_packet and a timeout, and hands the frame body to Process once a qualifying ETX arrives.
 * Process reads fixed-width fields from the body. While holding a lock on db, it opens a series
 * with MaszNewSer, adds each value and three histograms with MaszInsert, and closes the series
 * with MaszEndSer.
 */
using System;
using System.Timers;

namespace MelviRia
{
    public class PCE210 : Protocol
    {
        /// <summary>
        /// Registers the database and instrument id with the base class under the protocol name
        /// "PCE210".
        /// </summary>
        public PCE210(Db _db, string _masz_id)
        {
            SetDb(_db,_masz_id,"PCE210");

        }

        /// <summary>
        /// A frame that never completed is dropped entirely, so the next STX starts from an empty
        /// buffer.
        /// </summary>
        protected override void OnTimeout()
        {
            inside_packet = false;
            buff = "";
        }
        public override void DataReceive(string aux)
        {
            // Chunks beginning with "2010-" lose their first 52 characters and their last
            // character before buffering; other chunks are appended unchanged.
            if (aux.StartsWith("2010-"))
                buff = buff + aux.Substring(52, aux.Length - 53);
            else
                buff = buff + aux;
            Commo.LogDbg("Odebrano dane:"+aux);
            int a;
            if (!inside_packet)
            {
                if (buff.Contains(STX))
                {
                    a = buff.IndexOf(STX);
                    Commo.LogDbg("Początek ramki");
                    // Text received before the STX is discarded so the frame starts at index 0.
                    if (a > 0)
                        buff = buff.Substring(a);
                    inside_packet = true;
                    StartTimeOut();
                }
            }
            if (inside_packet)
            {
                if (buff.Contains(ETX))
                {
                    a = buff.LastIndexOf(ETX);
                    // An ETX found before index 1900 does not end the frame, and the buffer keeps
                    // growing until a later ETX qualifies. LastIndexOf takes the furthest ETX
                    // present.
                    if (a >= 2000 - 100)
                    {
                        Commo.LogDbg("Koniec ramki:");
                        Commo.LogDbg(buff.Substring(0, a));
                        // The body skips the STX at index 0 and also omits the single character
                        // just before ETX. Text after the ETX stays in buff for the next frame.
                        string pkt = buff.Substring(1, a - 2);
                        buff = buff.Substring(a + 1);
                        inside_packet = false;
                        CancelTimeOut();
                        Process(pkt);
                    }
                }
            }
        }
        public void Process(string _p)
        {
            string s,nr_prob,nr_ser,d;
            int skok,i;
            skok = 0;
            i = 5;
            // The sample number is the first 5 characters, trimmed, with leading zeros removed but
            // one character kept: "00042" becomes "42" and "00000" becomes "0".
            nr_prob = _p.Substring(skok, i).Trim();
            while (nr_prob.StartsWith("0") && nr_prob.Length > 1)
                nr_prob = nr_prob.Substring(1);

            nr_ser = "ERMA " + nr_prob;
            skok += i; i = 2;
            // Five 2-character fields at offsets 5 to 14 form the timestamp. A body starting
            // "000420812031551" gives "2008-12-03 15:51:00". Seconds are always 00, and skok ends
            // at 15.
            d = "20";
            d += _p.Substring(skok, i) ;d += "-";
            skok += i; d += _p.Substring(skok, i) + "-";
            skok += i; d += _p.Substring(skok, i) + " ";
            skok += i; d += _p.Substring(skok, i) + ":";
            skok += i; d += _p.Substring(skok, i) + ":";
            skok += i; d += "00";
            Commo.LogDbg("Pacjent: " + nr_ser
                + "  data: " + d);
            // All database calls for one frame are serialized on db. The values are inserted
            // between MaszNewSer and MaszEndSer so they join the series just opened.
            lock (db)
            {
                db.MaszCallBack = "Erma, odebrano próbkę " + nr_prob + ", data: " + d;
                string qc_id = db.MaszFindQcId(nr_prob);
                bool qc = false;
                // A sample is flagged as control when the database returns a QC id for its number
                // or when the number starts with "QC".
                if (qc_id.Length > 0 || nr_prob.StartsWith("QC"))
                    qc = true;

                string RDW_unit = db.GetUnit(masz_id, "RDW", "%");
                string PDW_unit = db.GetUnit(masz_id, "PDW", "fL");
                db.MaszNewSer(nr_ser,nr_prob, d, masz_id, "MORF",
                    "KREW", qc, qc_id);
                // From offset 15 the results are fixed-width. Fourteen 5-character values, WBC to
                // RDW, end at 85. PLT takes 4 characters, ending at 89. PCT, MPV and PDW take 5
                // each, ending at 104. Each value is passed as the raw substring, spaces included.
                i = 5;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id,d,   "WBC", s, "K/\u00B5L");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "LYM#", s, "K/\u00B5L");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "MON#", s, "K/\u00B5L");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "GRAN#", s, "K/\u00B5L");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "LYM%", s, "%");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "MON%", s, "%");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "GRAN%", s, "%");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "RBC", s, "M/\u00B5L");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "HGB", s, "g/dL");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "HCT", s, "%");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "MCV", s, "fL");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "MCH", s, "pg");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "MCHC", s, "g/dL");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "RDW", s, RDW_unit);
                skok += i;
                i = 4;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "PLT", s, "K/\u00B5L");
                skok += i;
                i = 5;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "PCT", s, "%");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "MPV", s, "fL");
                skok += i;
                s = _p.Substring(skok, i);
                db.MaszInsert(masz_id, d, "PDW", s, PDW_unit);
                skok += i;
                // Each histogram is 200 three-character points appended as "|index;value", for
                // example "|0;012|1;034". WBC occupies offsets 104 to 703 and RBC 704 to 1303, so
                // the body needs at least 1304 characters or Substring throws.
                string wbchist = "ZEDGRAPH|TITLE=WBC|SER=|COLOR=RED|MAXX=200|MAXY=255";
                i = 3;
                int maxi = 200;
                for (int n = 0; n < maxi; n++)
                {
                    s = _p.Substring(skok, i);
                    skok += i;
                    wbchist = wbchist + "|" + n + ";" + s;
                }
                string rbchist = "ZEDGRAPH|TITLE=RBC|SER=|COLOR=RED|MAXX=200|MAXY=255";
                for (int n = 0; n < maxi; n++)
                {
                    s = _p.Substring(skok, i);
                    skok += i;
                    rbchist = rbchist + "|" + n + ";" + s;
                }
                string plthist = "ZEDGRAPH|TITLE=PLT|SER=|COLOR=RED|MAXX=200|MAXY=255";
                // Only this loop checks the remaining length, so a short PLT histogram is stored
                // with fewer points instead of throwing.
                for (int n = 0; n < maxi && skok + i <= _p.Length; n++)
                {
                    s = _p.Substring(skok, i);
                    skok += i;
                    plthist = plthist + "|" + n + ";" + s;
                }
                db.MaszInsert(masz_id, d, "WBC_HIST", wbchist, "brak",true);
                db.MaszInsert(masz_id, d, "RBC_HIST", rbchist, "brak", true);
                db.MaszInsert(masz_id, d, "PLT_HIST", plthist, "brak", true);
                db.MaszEndSer();
            }
        }
        private void SendACK()
        {
            dc.Send(ACK);
        }
    }
}
