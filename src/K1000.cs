/*
 * Reads fixed-width result frames from a hematology analyser and stores them as a blood-count
 * series. DataReceive gathers incoming text in buff, waits for STX, then for an ETX at index 100
 * or later, acknowledges the frame and hands its inner text to Process. A 5-second timeout started
 * at STX discards a frame that never completes. Process ignores anything without "D1U"; otherwise
 * it reads the sample code and 17 four-character values at fixed offsets and writes them under a
 * lock on db between MaszNewSer and MaszEndSer.
 */
using System;
using System.Linq;

namespace MelviRia
{
    public class K1000 : Protocol
    {
        public K1000(Db _db, string _masz_id)
        {
            SetDb(_db, _masz_id, "K1000");
        }

        protected override void OnTimeout()
        {
            // Drops the partial frame, so the next STX starts a clean one.
            inside_packet = false;
            buff = "";
        }

        public override void DataReceive(string aux)
        {
            buff += aux;
            Commo.LogDbg("K1000 Odebrano dane:" + aux);
            int pos;
            if (!inside_packet)
            {
                if (buff.Contains(Protocol.STX))
                {
                    // Text before STX is discarded, so a frame always starts at index 0 of buff.
                    pos = buff.IndexOf(Protocol.STX);
                    Commo.LogDbg("Początek ramki");
                    if (pos > 0) buff = buff.Substring(pos);
                    inside_packet = true;
                    StartTimeOut();
                }
            }

            if (inside_packet)
            {
                if (buff.Contains(Protocol.ETX))
                {
                    // With LastIndexOf, if several frames arrived together everything up to the
                    // last ETX is handled as one frame; text after it stays in buff.
                    pos = buff.LastIndexOf(Protocol.ETX);
                    // An ETX before index 100 does not close the frame; the code keeps waiting for
                    // more data or the timeout.
                    if (pos >= 100)
                    {
                        Commo.LogDbg("Koniec ramki:");
                        Commo.LogDbg(buff.Substring(0, pos));
                        SendACK();
                        // Skips the STX at index 0 and the character just before ETX: for ETX at
                        // 120 it takes indexes 1 to 118.
                        string aux2 = buff.Substring(1, pos - 2);
                        buff = buff.Substring(pos + 1);
                        inside_packet = false;
                        CancelTimeOut();
                        Process(aux2);
                    }
                }
            }
        } // DataReceive

        /// <summary>
        /// Only records containing "D1U" carry results; any other record, or one too short for the
        /// last value (at 110-113), is ignored.
        /// </summary>
        public void Process(string buff)
        {
            string date, pac, wynik, code;
            int len, pos;
            int n = buff.Length;
            if (buff.Contains("D1U") && n >= 114)
                Commo.LogDbg("Dane medyczne");
            else return;
            date = Commo.Now();
            pos = 11;
            len = 12;
            // Offsets count from the text after STX: the sample code takes indexes 11 to 22.
            code = buff.Substring(pos, len).Trim();
            pos += len;
            // Strips leading zeros but keeps one character, so "000123" gives "123" and "0000"
            // gives "0".
            for (; code.Length > 1 && code.StartsWith("0"); code = code.Substring(1)) { };
            len = 7;
            pac = "Sysmex K1000 " + code;
            Commo.LogDbg("Pacjent: " + pac + "  data: " + date);

            lock (db)
            {
                db.MaszCallBack = "K1000, odebrano próbkę " + code + ", data: " + date;
                // pos becomes 30, past the 7-character field after the code; WBC is read at 30 to
                // 33.
                pos = pos + len;
                len = 4;
                string id_qc = db.MaszFindQcId(code);
                // A sample counts as QC if the database knows a QC ID for the code or the code
                // starts with "QC".
                bool qc=false; if(id_qc.Length>0 || code.StartsWith("QC")) qc=true;
                db.MaszNewSer(pac, code, date, masz_id, "MORF", "KREW", qc, id_qc);
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "WBC", wynik, "K/µL", 10d);
                // Each value is 4 characters followed by one skipped character, so fields start
                // every 5 positions: RBC at 35, HGB at 40, up to MPV at 110.
                pos = pos + len + 1;
                len = 4;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "RBC", wynik, "M/µL", 100d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "HGB", wynik, "g/dL", 10d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "HCT", wynik, "%", 10d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MCV", wynik, "fL", 10d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MCH", wynik, "pg", 10d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MCHC", wynik, "g/dL", 10d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                // PLT is the only value here written without the extra numeric argument.
                db.MaszInsert(masz_id, date, "PLT", wynik, "K/µL");
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "LYM%", wynik, "%", 10d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MXD%", wynik, "%", 10d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "NEUT%", wynik, "%", 10d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "LYM#", wynik, "K/µL", 100d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MXD#", wynik, "K/µL", 100d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "NEUT#", wynik, "K/µL", 100d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "RDW-CV", wynik, "%", 10d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "PDW", wynik, "fL", 10d);
                pos = pos + len + 1;
                wynik = buff.Substring(pos, len);
                db.MaszInsert(masz_id, date, "MPV", wynik, "fL", 10d);
                db.MaszEndSer();
            }
        } // Process
        void SendACK()
        {
            // The ACK is sent before Process runs, so the analyser gets it even when Process then
            // ignores the frame.
            dc.Send(Protocol.ACK);
        }
    } // K1000
} // MelviRia
