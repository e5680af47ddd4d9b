/*
 * Reads one hematology result frame per sample from a text stream and writes it to the database.
 * DataReceive collects chunks in buff and treats an STX followed by '/' at offsets 3 and 6 as a
 * frame start, setting inside_packet and starting the timeout. A later ETX at index 450 or more
 * ends the frame, which is acknowledged, cut out and passed to Process. Process reads fields at
 * fixed offsets and, while holding a lock on db, opens a result series, inserts the numeric
 * results and three histogram strings, and closes the series. A timeout drops a half-received
 * frame.
 */
using System;
using System.Data.Common;

namespace MelviRia
{
    /// <summary>
    /// Parses one fixed-layout frame per sample: STX, a 13-char date, the 12-char p_code field, a
    /// mode char, 5-char results and three histograms, then ETX.
    /// </summary>
    public class K1000KDPS : Protocol
    {
        public K1000KDPS(Db _db, string _masz_id)
        {
            SetDb(_db, _masz_id, "K1000KDPS");
        }

        /// <summary>
        /// Drops the partial frame so the next STX is searched for from scratch.
        /// </summary>
        protected override void OnTimeout()
        {
            inside_packet = false;
            buff = "";
        }

        public override void DataReceive(string aux)
        {
            buff += aux;
            Commo.LogDbg("Odebrano dane:" + aux);

            int pos; // do przetrzymywania pozycji podciągów w buforze odbiorczym

            // sprawdzamy czy bufor nie zawiera STX, steruje nim flaga inside_packet bo tylko na początku ramki spodziewamy się STX
            if (!inside_packet)
            {
                // sprawdzamy czy w buforze jest STX
                // A stray STX without the frame start after it is dropped, and the next STX is
                // checked at once.
                while (!inside_packet && buff.Contains(STX))
                {
                    pos = buff.IndexOf(STX);
                    // Seven chars from STX are needed to test both slashes of a dd/MM/yy date
                    // starting right after STX; with fewer, the loop stops and waits for more
                    // data.
                    if (buff.Length > pos + 6)
                    {
                        // kolejne cztery znaki od pozycji STX powinny być jak na początku ramki
                        if ((buff.Substring(pos + 3, 1) == "/") && (buff.Substring(pos + 6, 1) == "/"))
                        {
                            Commo.LogDbg("Początek ramki");
                            if (pos > 0) 
                                buff = buff.Substring(pos); // obcinamy ewentualny śmieć znajdujący się przed STX

                            inside_packet = true;
                            StartTimeOut();
                        }
                        else buff = buff.Substring(pos + 1);
                    }
                    else break;
                }
            }

            // jeżeli jesteśmy w odbiorze ramki, szukamy ETX na końcu aby zaraportować wyniki
            if (inside_packet)
            {
                if (buff.Contains(ETX))
                {
                    // An ETX found before index 450 is treated as part of the frame, which stays
                    // open until a later chunk brings one far enough in.
                    pos = buff.LastIndexOf(ETX);
                    if (pos >= 450) // najkrótsza poprawna wiadomość ma w sobie 450 znaków
                    {
                        Commo.LogDbg("Koniec ramki:");
                        Commo.LogDbg(buff.Substring(0, pos));

                        SendACK();

                        // Drops STX and the char just before ETX: with ETX at 460, lne covers
                        // indexes 1 to 458 and is 458 chars long.
                        string lne = buff.Substring(1, pos - 2);
                        // Anything after ETX stays in buff as the start of the next frame.
                        buff = buff.Substring(pos + 1);
                        inside_packet = false;
                        CancelTimeOut();

                        Process(lne);
                    }
                }
            }
        }

        public void Process(string lne)
        {
            string p_pac, p_date;
            string p_wyn, p_code;

            bool qc = false;
            int pos, l;
            int lne_length = lne.Length;

            p_pac = lne.Substring(0, 3);

            Commo.LogDbg("Dane medyczne");
            pos = 0;
            l = 13;
            // A 13-char date field. The char after it is skipped, so p_code starts at 14.
            p_date = lne.Substring(pos, l); pos += l;
            pos++;

            l = 12;
            p_code = lne.Substring(pos, l).Trim(); pos += l;
            // An all-blank p_code becomes "0", so zero stripping and the QC lookup still get a
            // value.
            if (p_code.Length == 0)
                p_code = "0";

            string mode = lne.Substring(pos, 1); Commo.LogDbg("Tryb:" + mode);
            if (mode.Equals("Q"))
                qc = true;
            // The mode char is not consumed before this skip, so results start at 26 + 55 = 81 (13
            // date chars, one skipped char, 12 code chars).
            pos += 55;

            l = 5;
            // Data
            string dtf = db.GetParameter(masz_id, "FDAT", "dd/MM/yyhh:mi");
            // Blanks become zeros, so a day sent as ' 5' is stored as '05'.
            string yy = p_date.Substring(dtf.IndexOf("yy"), 2).Replace(" ", "0");
            string MM = p_date.Substring(dtf.IndexOf("MM"), 2).Replace(" ", "0");
            string dd = p_date.Substring(dtf.IndexOf("dd"), 2).Replace(" ", "0");
            string hh = p_date.Substring(dtf.IndexOf("hh"), 2).Replace(" ", "0");
            string mi = p_date.Substring(dtf.IndexOf("mi"), 2).Replace(" ", "0");
            p_date = "20" + yy + "-" + MM + "-" + dd + " " + hh + ":" + mi + ":00";

            // Keeps at least one char: '000120' becomes '120' and '000' becomes '0'.
            while (p_code.StartsWith("0") && p_code.Length > 1)
                p_code = p_code.Substring(1); // usuwamy wiodące zera

            p_pac = "Sysmex DMS " + p_code;
            Commo.LogDbg("Pacjent: " + p_pac + "  data: " + p_date);

            // The series and every insert run under one lock on db, so other code locking the same
            // object cannot interleave its own series.
            lock (db)
            {
                string qco = "";
                // The QC id is looked up only for samples sent in mode Q; all others get an empty
                // string.
                if (qc) qco = db.MaszFindQcId(p_code);
                db.MaszNewSer(p_pac, p_code, p_date, masz_id, "MORF", "KREW", qc, qco);

                // Nineteen 5-char results from index 81 to 175 are stored with their units. The
                // next two fields are read but not stored, and the 55-char skip after them puts
                // the histograms at 241.
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "WBC", p_wyn, "K/µL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "RBC", p_wyn, "M/µL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "HGB", p_wyn, "g/dL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "HCT", p_wyn, "%"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "MCV", p_wyn, "fL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "MCH", p_wyn, "pg"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "MCHC", p_wyn, "g/dL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "PLT", p_wyn, "K/µL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "LYM%", p_wyn, "%"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "MXD%", p_wyn, "%"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "NEUT%", p_wyn, "%"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "LYM#", p_wyn, "K/µL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "MXD#", p_wyn, "K/µL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "NEUT#", p_wyn, "K/µL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "RDW-CV", p_wyn, "%"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "RDW-SD", p_wyn, "fL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "PDW", p_wyn, "fL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "MPV", p_wyn, "fL"); pos += l;
                p_wyn = lne.Substring(pos, l); db.MaszInsert(masz_id, p_date, "P-LCR", p_wyn, "%"); pos += l;
                p_wyn = lne.Substring(pos, l); pos += l;
                p_wyn = lne.Substring(pos, l); pos += l;
                pos += 55;

                l = 1;
                string wbccyto, rbccyto, pltcyto;
                int val;

                // Each histogram becomes a ZEDGRAPH string of '|index;value' points whose value is
                // the char code, so a char with code 65 at point 0 adds '|0;65'. WBC and RBC take
                // 50 chars each and PLT 40, ending at index 381.
                wbccyto = "ZEDGRAPH|TITLE=WBC|SER=|COLOR=RED|MAXX=50|MAXY=127";
                // A frame passed on by DataReceive has at least 448 chars, so these length checks
                // only matter when Process is called with a shorter line.
                if (pos + 50 <= lne_length)
                {
                    for (int i = 0; i < 50; i++)
                    {
                        val = lne[pos];
                        pos += l;
                        wbccyto += "|" + i.ToString() + ";" + val.ToString();
                    }
                }

                rbccyto = "ZEDGRAPH|TITLE=RBC|SER=|COLOR=RED|MAXX=50|MAXY=127";
                if (pos + 50 <= lne_length)
                {
                    for (int i = 0; i < 50; i++)
                    {
                        val = lne[pos];
                        pos += l;
                        rbccyto += "|" + i.ToString() + ";" + val.ToString();
                    }
                }

                pltcyto = "ZEDGRAPH|TITLE=PLT|SER=|COLOR=RED|MAXX=40|MAXY=127";
                if (pos + 40 <= lne_length)
                {
                    for (int i = 0; i < 40; i++)
                    {
                        val = lne[pos];
                        pos += l;
                        pltcyto += "|" + i.ToString() + ";" + val.ToString();
                    }
                }

                // Each following char is a marker position, drawn as a black vertical line from 0
                // to 255 at x equal to its char code. Indexes 381 to 383 go to WBC, 384 is
                // skipped, 385 and 386 go to RBC, and 387 and 388 go to PLT.
                if (pos < lne_length)
                {
                    val = lne[pos];
                    wbccyto += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;
                if (pos < lne_length)
                {
                    val = lne[pos];
                    wbccyto += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;
                if (pos < lne_length)
                {
                    val = lne[pos];
                    wbccyto += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos += 2;
                if (pos < lne_length)
                {
                    val = lne[pos];
                    rbccyto += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;
                // A zero char at this position adds no marker line to RBC.
                if (pos < lne_length && lne[pos] != '\0')
                {
                    val = lne[pos];
                    rbccyto += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;
                if (pos < lne_length)
                {
                    val = lne[pos];
                    pltcyto += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;
                if (pos < lne_length)
                {
                    val = lne[pos];
                    pltcyto += "|SER=|COLOR=BLACK|" + val.ToString() + ";0|" + val.ToString() + ";255";
                }
                pos++;

                db.MaszInsert(masz_id, p_date, "WBC_HIST", wbccyto, "brak", true);
                db.MaszInsert(masz_id, p_date, "RBC_HIST", rbccyto, "brak", true);
                db.MaszInsert(masz_id, p_date, "PLT_HIST", pltcyto, "brak", true);
                // Closes the series opened by MaszNewSer above, still inside the lock.
                db.MaszEndSer();
            }
        }

        private void SendACK()
        {
            dc.Send(ACK);
        }
    }
}
