/*
 * Receives ASTM-style messages as text chunks and hands the finished record list to a subclass.
 * DataReceive appends each chunk to buff. ENQ opens a session and is answered with ACK, and each
 * valid STX frame is acknowledged and kept in rec_msg. EOT splits the kept frames at CR into rec,
 * calls ProcessMessage, then clears everything through Reset. NAK is answered with EOT and resets,
 * as does a timeout.
 */
using System;
using System.Collections.Generic;

namespace MelviRia
{
    public abstract class ASTM : Protocol
    {
        protected enum State
        {
            Idle = 0,
            Receivinig = 1,
            Connecting = 2,
            Sending = 3
        }
        protected State state = State.Idle;
        /// <summary>
        /// Set once a frame ending in ETB is stored; while set, later frames are appended to the
        /// last rec_msg entry instead of starting a new one. Only ENQ and Reset clear it.
        /// </summary>
        private bool was_etb = false;

        private List<string> rec_msg = new List<string>();
        protected List<string> rec = new List<string>();

        protected string sid = "";
        protected string dat = "";
        protected string mat = "";
        protected string prof = "";

        private void Reset()
        {
            state = State.Idle;
            was_etb = false;

            rec_msg.Clear();
            rec.Clear();

            mat = "";
            dat = "";
            sid = "";
            prof = "";
            buff = "";
        }

        protected override void OnTimeout()
        {
            Reset();
        }

        public override void DataReceive(string aux)
        {
            Commo.LogDbg("Odebrano:" + aux);
            buff += aux;
            // Each test looks at the whole buffer, so ENQ anywhere wins over EOT, NAK and ACK, and
            // frames are parsed only when none of those four is present.
            if (buff.Contains(ENQ))
            {
                Commo.LogDbg("Odebrane ENQ");
                state = State.Receivinig;
                buff = "";
                was_etb = false;
                dc.Send(ACK);
            }
            else if (buff.Contains(EOT))
            {
                Commo.LogDbg("Odebrane EOT");
                rec.Clear();
                foreach (string r in rec_msg)
                    if (!r.Contains(CR))
                        rec.Add(r);
                    else
                        rec.AddRange(r.Split(CR.ToCharArray(), StringSplitOptions.RemoveEmptyEntries));

                rec_msg.Clear();

                ProcessMessage();
                Reset();
            }
            else if (buff.Contains(NAK))
            {
                Commo.LogDbg("Odebrane NAK");
                dc.Send(EOT);
                Reset();
            }
            else if (buff.Contains(ACK))
            {
                Commo.LogDbg("Odebrane ACK");
                buff = "";
            }
            else if (state == State.Receivinig)
            {
                if (buff.Contains(STX))
                    if (buff.Contains(ETX) || buff.Contains(ETB))
                    {
                        int pos = buff.IndexOf(STX);
                        if (pos > 0)
                            buff = buff.Substring(pos);
                        int pos2 = -1;
                        if (buff.Contains(ETX))
                            pos2 = buff.IndexOf(ETX);
                        else
                            pos2 = buff.IndexOf(ETB);

                        if (buff.Contains(CR + LF))
                        {
                            // CR LF must sit three chars after the terminator, past two checksum
                            // chars, for example ETX at 40 and CR at 43; otherwise the buffer is
                            // dropped with no ACK.
                            if (buff.IndexOf(CR + LF) == pos2 + 3)
                            {
                                dc.Send(ACK);
                                // Skips STX and the frame number at index 1, so the text runs from
                                // index 2 up to the terminator.
                                string frame = buff.Substring(2, pos2 - 2);
                                Commo.LogDbg("Odebrano ramkę ASTM: " + frame);

                                if (was_etb && rec_msg.Count > 0)
                                    rec_msg[rec_msg.Count - 1] += frame;
                                else
                                    rec_msg.Add(frame);
                            }
                            if (buff.Contains(ETB))
                                was_etb = true;

                            buff = "";
                        }
                    }
            }
        }

        /// <summary>
        /// Called on EOT with rec filled; rec and the string fields are cleared as soon as it
        /// returns.
        /// </summary>
        public abstract void ProcessMessage();
    }
}
