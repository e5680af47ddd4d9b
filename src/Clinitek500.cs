/*
 * Turns the ASTM records held in rec into database results for a urine analyser; each record is
 * split and its first field picks the handling. A P record with sequence 1 opens a new series for
 * the sample, R records add one result each to that series, and an L record closes it. The local
 * flag wynik is set only when a series is opened, so results and the end marker are stored only
 * after a P|1 record in the same call. The whole pass runs under a lock on db.
 */
using System;
using System.Linq;

namespace MelviRia
{
    public class Clinitek500 : ASTM
    {
        public Clinitek500(Db _db, string _masz_id)
        {
            SetDb(_db, _masz_id, "Clinitek500");
        }

        public override void ProcessMessage()
        {
            bool wynik = false;
            string[] r_type;
            string qc_id;
            bool qc;
            string msg;
            lock (db)
            foreach (string rec_line in rec)
            {
                // CR and LF are separators too, so a trailing line end becomes an empty last field
                // and does not stick to a value.
                r_type = rec_line.Split(new char[] { '|', '\r', '\n' });
                if (r_type.Length > 0)
                {
                    Commo.LogDbg("Analiza rekordu ASTM:" + rec_line);
                    switch (r_type[0])
                    {
                    case "P":
                        if (r_type.Length > 1 && r_type[1] == "1") // pomijam P|2
                        {
                            // Field 4 holds the sample ID; a record too short for it throws
                            // IndexOutOfRange and leaves sid empty.
                            try { sid = r_type[4]; }
                            catch (Exception)
                            { sid = ""; };
                            if (sid.Length == 0)
                                try
                                {
                                    // Fallback to field 2 read as an integer, so "007" gives "7";
                                    // a missing or non-numeric field gives "0".
                                    sid = Convert.ToInt32(r_type[2]).ToString();
                                }
                                catch (Exception)
                                {
                                    sid = "0";
                                };
                            dat = Commo.Now();
                            mat = "MOCZ";
                            prof = "MOCZ OGÓLNE";
                            qc_id = db.MaszFindQcId(sid);
                            // A sample counts as QC if the database finds a QC ID for it or its ID
                            // starts with "QC".
                            qc = false; if (qc_id.Length > 0 || sid.StartsWith("QC")) qc = true;
                            msg = "Clinitek, odebrano próbkę " + sid;
                            Commo.LogDbg(msg);
                            db.MaszCallBack = msg;
                            db.MaszNewSer("Clinitek " + sid, sid, dat, masz_id, prof, mat, qc, qc_id);
                            wynik = true;
                         }
                         break;
                    case "R":
                         if (wynik)
                         {
                            string result = r_type[5];
                            if (result.Contains('^'))
                            {
                                // Only the part before the first '^' is kept, e.g. "1.015^x" gives
                                // "1.015".
                                result = result.Substring(0, result.IndexOf('^'));
                            }
                         	// The test code in field 3 is passed as it stands, without cutting at
                         	// '^'.
                         	db.MaszInsert(masz_id, dat, r_type[3], result, "");
                         }
                         else
                            Commo.LogErr("Jest wynik, a nie rozpoczęto nowej serii!");
                         break;
                    case "L": // ASTM koniec
                         if (wynik) 
                            db.MaszEndSer();
                         break;
                    } // switch
                }
            }
        } // ProcessMessage
    }
}
