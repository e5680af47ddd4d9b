/*
 * Assembles text chunks from the analyzer link into frames and parses each fixed-width frame into
 * result series stored through Db. DataReceive acknowledges ENQ and ETX, collects payload in buff
 * while inside_packet is set, and passes a finished frame to Process on ETX, EOT or EOF. OnTimeout
 * discards a partial frame. Process reads a header chosen by the frame type (A, B or C) and builds
 * the timestamp into the data field. It then opens a series with MaszNewSer, stores each value
 * through ins, and closes the series with MaszEndSer. ins reads data, so Process must set it
 * before any ins call.
 */
using System;
using System.Linq;

namespace MelviRia
{
    public class BC2300 : Protocol
    {
        /// <summary>
        /// Holds the "year-month-day hour:min:sec" timestamp built by Process; ins sends it with
        /// every stored value, so it belongs to the frame currently being parsed.
        /// </summary>
        String data;

        /// <summary>
        /// Konstruktor klasy implementującej protokół analizatora BC2300 Mindray
        /// </summary>
        /// <param name="_db"> Obiekt klasy Db jest wykorzystywany do zapisu wyników w bazie</param>
        /// <param name="_masz_id"> Nazwa pozycji w bazie opisująca analizator</param>
        public BC2300(Db _db, String _masz_id)
        {
            SetDb(_db, _masz_id, "BC2300");
        }

        /// <summary>
        /// Dropping the partial frame means a later chunk without STX or ENQ is rejected, not
        /// appended to stale data.
        /// </summary>
        protected override void OnTimeout()
        {
            inside_packet = false;
            buff = "";
        }
        /// <summary>
        /// Także dane odebrane przez port szeregowy RS-232 przychodzą do metody DataReceive.
        /// </summary>
        public override void DataReceive(string aux)
        {
            // A chunk containing ENQ is only acknowledged and starts a new frame; any other
            // characters in that same chunk are not appended.
            if (aux.Contains(ENQ))
            {
                Commo.LogDbg("Odebrano ENQ - początek komunikacji");
                SendACK();
                buff = "";
                inside_packet = true;
            }
            else
            {
                // STX clears buff, so a new frame discards any unfinished one.
                if (aux.Contains(STX))
                {
                    Commo.LogDbg("STX - początek ramki");
                    buff = "";
                    inside_packet = true;
                }
                Commo.LogDbg("Odebrano dane:" + aux);
                // A chunk arriving outside a frame is logged and dropped.
                if (!inside_packet)  // != STX
                {
                    Commo.LogErr("Nie wykryto początka ramki");
                    return;
                }
                // Control characters are stripped, so buff holds only payload. A chunk carrying
                // both STX and ETX is processed in one call.
                buff += aux.Replace(STX, "").Replace(ETX, "");
                // ETX is tested before EOT/EOF, and only ETX sends an ACK. An empty payload is
                // never passed to Process.
                if (aux.Contains(ETX))
                {
                    Commo.LogDbg("Odebrano ETX - koniec komunikacji");
                    SendACK();
                    if (buff.Length > 0)
                        Process(buff);
                    buff = "";
                    inside_packet = false;
                }
                else if (aux.Contains(EOT) || aux.Contains(EOF))
                {
                    Commo.LogDbg("Koniec ramki");
                    if (buff.Length > 0)
                        Process(buff);
                    buff = "";
                    inside_packet = false;
                }
            }
        }

        /// <summary>
        /// Reads len characters at offset i as the value of test and stores it with the current
        /// timestamp. It returns len even when Substring or the insert throws, so the caller's
        /// offset always moves by the field width. For example, WBC at i=40 reads a[40..44] and
        /// returns 5.
        /// </summary>
        private int ins(String a, int i, int len, String test, String unit)
        {
            try
            {
                String wyn = a.Substring(i, len);
                db.MaszInsert(masz_id, data, test, wyn, unit);
            }
            catch (Exception e)
            {
                Commo.LogErr("Err inserting " + test + ":" + e.Message);
            }
            return len;
        }

        /// <summary>
        /// Przetwarza dane wysłane przez analizator
        /// </summary>
        /// <param name="a"></param>
        public void Process(string a)
        {
            // Marks the series as doubtful. It is set for B and C frames, and also when the sample
            // number matches a QC id.
            bool watpliwosc = false;

            Commo.LogDbg("Ramka:" + a);

            data = "";
            String pacjent = "";
            String proba = "0";
            int i = 0;
            int len = 0;
            int dlugosc = a.Length;

            // The header starts with 1 type character and 2 version characters. Substring calls
            // outside ins require the frame to be long enough, and they throw otherwise.
            String typ = a.Substring(i, 1);   i++;
            String wersja = a.Substring(i, 2);   i += 2;
            Commo.LogDbg("Typ: " + typ + " wersja: " + wersja);
            // B header: after the version, 9 characters are skipped and a 6-character lot number
            // becomes proba, so the date starts at offset 1+2+9+6 = 18.
            if (typ.Equals("B"))
            {
                // Ramka QC z numerem LOT
                i += 9; // pominięte pola nagłówka
                proba = a.Substring(i, 6).Trim();  i += 6;
                Commo.LogDbg("Ramka QC, LOT: " + proba);
				watpliwosc = true;
			}
            else if (typ.Equals("A") || typ.Equals("C"))
            { 
                // In A and C frames, a 3-character length field at offset 3 gives the width of the
                // sample id, which follows after 8 skipped characters. With length 5, the id
                // occupies offsets 14..18. One extra character is then skipped, so the date starts
                // at 20.
                if (typ.Equals("C"))
                {
                    Commo.LogDbg("Ramka QC");
                    //Ramka kontroli jakości jest oflagowana jako wątpliwa
                    watpliwosc = true;
                }
                // numer próbki, zawierający od 1 do 11 znaków SID jest przesyłany w ramce danych.
                String numgr = a.Substring(i, 3).Trim(); i += 3;
                try
                {
                    // A trimmed field such as "11" gives 11. If the field is not numeric, an
                    // 8-character id is assumed.
                    len = Convert.ToInt16(numgr);
                }
                catch (Exception e)
                {
                    Commo.LogErr("Nieudana konwersja " + numgr + " " + e.Message);
                    len = 8;
                }
                i += 8;
                proba = a.Substring(i, len).Trim(); i += len;
                // dodatkowy znak wyróżnika próby rutynowej jaka zostałaprzeprowadzona
                i++;
            }

            // The date arrives as MMDDYYYY followed by hhmmss, 14 characters in all, and is
            // reordered into data.
            String month = a.Substring(i, 2);   i += 2;
            String day = a.Substring(i, 2);   i += 2;
            String year = a.Substring(i, 4);    i += 4;
            String hour = a.Substring(i, 2);    i += 2;
            String min = a.Substring(i, 2);    i += 2;
            String sec = a.Substring(i, 2);    i += 2;

            data = year + "-" + month + "-" + day + " " + hour + ":" + min + ":" + sec;

            // Leading zeros are removed but one character is always kept: "000123" becomes "123"
            // and "000" becomes "0".
            for (; proba.StartsWith("0") && proba.Length > 1; proba = proba.Substring(1)) ;

            pacjent = "BC2300 " + proba;

            Commo.LogDbg("Pacjent: " + pacjent + "  data: " + data);

            // Locking db keeps the open, insert and close steps of one series together when other
            // code uses the same Db object.
            lock (db)
            {
                db.MaszCallBack = "BC2300, odebrano próbkę " + proba + ", data: " + data;
				String proba_qc = "";

                // A non-empty QC id marks the series as doubtful and is stored with it.
                proba_qc = db.MaszFindQcId ( proba );
				if ( proba_qc.Length > 0 )
					watpliwosc = true;

				// The series must be open before any ins call; the final MaszEndSer closes it in
				// every branch.
				db.MaszNewSer(pacjent, proba, data, masz_id, "MORF", "KREW", watpliwosc, proba_qc);

                if (typ.Equals("A"))
                //analizator we wszystkich innych przypadkach przesyła ramkę typu “A”
                {
                    // RES1 powoduje wysyłanie ramki zawierającej tylko wyniki pomiaru morfologii.
                    // WBC, LYM#, MID#, GRAN#, LYM%, MID%, GRAN%, RBC, HGB, MCHC, MCV, MCH, RDW - CV, HCT, PLT, MPV, PDW, PCT, RDW - SD
                    i += ins(a, i, 5, "WBC", "K/µL");
                    // The 19 A-frame results use widths that total 81 characters: six of 5, one of
                    // 3 and twelve of 4.
                    i += ins(a, i, 5, "LYM#", "K/µL");
                    i += ins(a, i, 5, "MID#", "K/µL");
                    i += ins(a, i, 5, "GRAN#", "K/µL");
                    i += ins(a, i, 4, "LYM%", "%");
                    i += ins(a, i, 4, "MID%", "%");
                    i += ins(a, i, 4, "GRAN%", "%");
                    i += ins(a, i, 5, "RBC", "M/µL");
                    i += ins(a, i, 3, "HGB", "g/L");
                    i += ins(a, i, 4, "MCHC", "g/L");
                    i += ins(a, i, 4, "MCV", "fL");
                    i += ins(a, i, 4, "MCH", "pg");
                    i += ins(a, i, 4, "RDW-CV", "%");
                    i += ins(a, i, 4, "HCT", "%");
                    i += ins(a, i, 4, "PLT", "K/µL");
                    i += ins(a, i, 4, "MPV", "fL");
                    i += ins(a, i, 4, "PDW", "fL");
                    i += ins(a, i, 4, "PCT", "%");
                    i += ins(a, i, 5, "RDW-SD", "fL");

                    // After this skip, the boundary fields start 104 characters past the
                    // timestamp.
                    i += 23; // 23 B - nie wczytane informacje

                    // Granice na histogramach (3 znaki ASCII każda)
                    String dataLYMXL = a.Substring(i, 3);   i += 3;
                    // The boundaries stay raw 3-character text and are later written directly as x
                    // coordinates.
                    String dataGRANXL = a.Substring(i, 3);   i += 3;
                    String dataGRANYM = a.Substring(i, 3);   i += 3;
                    String dataMIDXM = a.Substring(i, 3);   i += 3;
                    String dataWBCXXL = a.Substring(i, 3);   i += 3;                    
                    String dataWBCXID = a.Substring(i, 3);   i += 3;                  
                    String dataPLTXXL = a.Substring(i, 3);   i += 3;                                      
                    String dataPLTXID = a.Substring(i, 3);   i += 3;

                    // The histogram data starts 104 + 24 + 15 = 143 characters after the
                    // timestamp.
                    i += 15; // 15 B - pole zarezerwowane

                    len = 3;
										
					// Each histogram is 256 values of 3 digits, or 768 characters, written as
					// "|x;y" pairs. It is filled only if that many characters remain; otherwise it
					// keeps just its header, and i does not move.
					String wbc_hist = "ZEDGRAPH|TITLE=WBC|SER=|COLOR=RED|MAXX=255|MAXY=255";
					if ( i + 256 * len <= dlugosc )
						for ( int j = 0; j < 256; j++ )
						{
							int val = Convert.ToInt16 ( a.Substring ( i, len ) );
							i += len;
							wbc_hist += "|" + j.ToString () + ";" + val.ToString ();
						}

					
					// The RBC data follows the WBC data directly, so a complete frame carries 2304
					// histogram characters.
					String rbc_hist = "ZEDGRAPH|TITLE=RBC|SER=|COLOR=RED|MAXX=255|MAXY=255";
					if ( i + 256 * len <= dlugosc )
						for ( int j = 0; j < 256; j++ )
						{
							int val = Convert.ToInt16 ( a.Substring ( i, len ) );
							i += len;
							rbc_hist += "|" + j.ToString () + ";" + val.ToString ();
						}
				
					String plt_hist = "ZEDGRAPH|TITLE=PLT|SER=|COLOR=RED|MAXX=255|MAXY=255";
					if ( i + 256 * len <= dlugosc )
						for ( int j = 0; j < 256; j++ )
						{
							int val = Convert.ToInt16 ( a.Substring ( i, len ) );
							i += len;
							plt_hist += "|" + j.ToString () + ";" + val.ToString ();
						}

                    // Each boundary becomes a black series drawn as a vertical line from (b,0) to
                    // (b,255). WBC gets four lines, RBC the fifth and sixth fields, and PLT the
                    // last two.
                    wbc_hist += "|SER=|COLOR=BLACK|" + dataLYMXL + ";0|" + dataLYMXL + ";255";
                    wbc_hist += "|SER=|COLOR=BLACK|" + dataGRANXL + ";0|" + dataGRANXL + ";255";                    
                    wbc_hist += "|SER=|COLOR=BLACK|" + dataGRANYM + ";0|" + dataGRANYM + ";255";                    
                    wbc_hist += "|SER=|COLOR=BLACK|" + dataMIDXM + ";0|" + dataMIDXM + ";255";

                    rbc_hist += "|SER=|COLOR=BLACK|" + dataWBCXXL + ";0|" + dataWBCXXL + ";255";
                    rbc_hist += "|SER=|COLOR=BLACK|" + dataWBCXID + ";0|" + dataWBCXID + ";255";

                    plt_hist += "|SER=|COLOR=BLACK|" + dataPLTXXL + ";0|" + dataPLTXXL + ";255";
                    plt_hist += "|SER=|COLOR=BLACK|" + dataPLTXID + ";0|" + dataPLTXID + ";255";

					// zapisywanie histogramów

                    db.MaszInsert(masz_id, data, "WBC_HIST", wbc_hist, "brak", true);
					db.MaszInsert ( masz_id, data, "RBC_HIST", rbc_hist, "brak", true );
					db.MaszInsert ( masz_id, data, "PLT_HIST", plt_hist, "brak", true );
                }
                else if (typ.Equals("B"))
                {
                    // RES3 powoduje wysyłanie ramki zawierającej wyniki zarówno pomiaru jak i powtórzenia pomiaru morfologii.
                    i += ins(a, i, 5, "WBC", "K/µL");
                    // The first measurement has 12 results totalling 51 characters.
                    i += ins(a, i, 5, "RBC", "M/µL");
                    i += ins(a, i, 3, "HGB", "g/L");
                    i += ins(a, i, 4, "PLT", "K/µL");
                    i += ins(a, i, 5, "LYM#", "K/µL");
                    i += ins(a, i, 4, "LYM%", "%");
                    i += ins(a, i, 5, "GRAN#", "K/µL");
                    i += ins(a, i, 4, "GRAN%", "%");
                    i += ins(a, i, 4, "HCT", "%");
                    i += ins(a, i, 4, "MCV", "fL");
                    i += ins(a, i, 4, "MCH", "pg");
                    i += ins(a, i, 4, "MCHC", "g/L");
                    // Closes the first measurement's series before the repeat measurement is
                    // stored.
                    db.MaszEndSer();
					// The "-" prefix stores the repeat as its own series, for example "123"
					// becomes "-123". pacjent keeps the unprefixed id.
					proba = "-" + proba;
					db.MaszNewSer ( pacjent, proba, data, masz_id, "MORF", "KREW", watpliwosc, proba_qc );
                    // The repeat uses the same 12 fields in the same order, covering the next 51
                    // characters.
                    i += ins(a, i, 5, "WBC", "K/µL");
                    i += ins(a, i, 5, "RBC", "M/µL");
                    i += ins(a, i, 3, "HGB", "g/L");
                    i += ins(a, i, 4, "PLT", "K/µL");
                    i += ins(a, i, 5, "LYM#", "K/µL");
                    i += ins(a, i, 4, "LYM%", "%");
                    i += ins(a, i, 5, "GRAN#", "K/µL");
                    i += ins(a, i, 4, "GRAN%", "%");
                    i += ins(a, i, 4, "HCT", "%");
                    i += ins(a, i, 4, "MCV", "fL");
                    i += ins(a, i, 4, "MCH", "pg");
                    i += ins(a, i, 4, "MCHC", "g/L");
                }
                else if (typ.Equals("C"))
                {
                    // Ramka QC - wyniki pojedynczego pomiaru morfologii.
                    i += ins(a, i, 5, "WBC", "K/µL");
                    // A QC frame carries one set of the same 12 fields and no histograms.
                    i += ins(a, i, 5, "RBC", "M/µL");
                    i += ins(a, i, 3, "HGB", "g/L");
                    i += ins(a, i, 4, "PLT", "K/µL");
                    i += ins(a, i, 5, "LYM#", "K/µL");
                    i += ins(a, i, 4, "LYM%", "%");
                    i += ins(a, i, 5, "GRAN#", "K/µL");
                    i += ins(a, i, 4, "GRAN%", "%");
                    i += ins(a, i, 4, "HCT", "%");
                    i += ins(a, i, 4, "MCV", "fL");
                    i += ins(a, i, 4, "MCH", "pg");
                    i += ins(a, i, 4, "MCHC", "g/L");
                }

                // For a type other than A, B or C, the date is read from offset 3, and a series
                // with no results is opened and closed.
                db.MaszEndSer();
            }
        }
        /// <summary>
        /// The ACK is sent before Process runs, so a parsing failure does not hold it back.
        /// </summary>
        private void SendACK()
        {
            dc.Send(ACK);
        }
    }
}
