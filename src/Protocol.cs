/*
 * Base for the instrument drivers: derived classes call SetDb from their constructor to set the
 * machine ID, database and name, override DataReceive to parse incoming text and OnTimeout to
 * reset their parser. Start creates a DriverCore for this protocol and starts it, and drivers
 * answer the device through dc. StartTimeOut and CancelTimeOut arm and disarm a one-shot 5-second
 * timer; when it fires, Timer_Tick logs the timeout, calls OnTimeout and leaves the timer stopped.
 */
using System;
using System.Threading;

namespace MelviRia
{
    public class Protocol
    {
        /// <summary>
        /// ASCII control characters used to frame and acknowledge messages, kept as one-character
        /// strings.
        /// </summary>
        public static string STX = "\x02";
        public static string ACK = "\x06";
        public static string NAK = "\x15";
        public static string ENQ = "\x05";
        public static string ETX = "\x03";
        public static string EOT = "\x04";
        public static string CR = "\r";
        public static string LF = "\n";
        public static string ETB = "\x17";
        public static string EOF = "\x1A";

        protected string masz_id = "";
        protected Db db;
        protected bool inside_packet = false;
        protected bool protocol_dbg = false;
        protected string buff = "";
        protected string protocol_name = "";
        protected Db base_settings = null;
        protected bool isFDA = false;

        protected string _session_Db = "";
        public string session_Db
        {
            set { _session_Db = value; }
            get { return _session_Db; }
        }
        protected string _session_GB = "";
        public string session_GB
        {
            set { _session_GB = value; }
            get { return _session_GB; }
        }

        public bool SimpleValidation(ref string data)
        {
            // Without base settings every value passes validation; GetParameter below likewise
            // falls back to def_value.
            if (base_settings != null)
                return base_settings.SimpleValidation(ref data);
            else
                return true;
        } // SimpleValidation

        public string GetParameter(string masz_id, string nazwa, string def_value)
        {
            if (base_settings != null)
                return base_settings.GetParameter(masz_id, nazwa, def_value);
            else
                return def_value;
        } // GetParameter

        public DriverCore dc;

        virtual protected void OnTimeout()
        {
            ;
        }


        protected void SetDb(Db _db, string _masz_id, string _p_name)
        {
            masz_id = _masz_id;
            db = _db;
            protocol_name = _p_name;
        }

        protected void DebugWrite(string aux)
        {
            if (protocol_dbg)
                Commo.LogDbg("DBG:" + aux);
        }

        public bool Enabled=false;
        public virtual void SetEnabled(bool value)
        {
            Enabled = value;
        }

        public virtual void DataReceive(string aux) { ; }

        /// <summary>
        /// The driver reads its settings (IP/PORT, DEVIP or COM...) when it is created, so a restart
        /// picks up what was changed.
        /// </summary>
        public void Start()
        {
            dc = new DriverCore(db, masz_id, this);
            dc.Start();
        }

        public void Stop()
        {
            dc.Stop();
        }

        protected Timer timer1=null;
        protected const int timeout_interval = 5000;
        protected void CancelTimeOut()
        {
            if(timer1!=null)
                timer1.Change(Timeout.Infinite, Timeout.Infinite);
        }
        protected void StartTimeOut()
        {
            // The timer is created on first use and only re-armed afterwards; Timeout.Infinite as
            // the period makes it fire once.
            if (timer1 == null)
                timer1 = new Timer(new TimerCallback(this.Timer_Tick), null, timeout_interval, Timeout.Infinite);
            else
                timer1.Change(timeout_interval, Timeout.Infinite);
        }
        void Timer_Tick(Object state)
        {
            Commo.LogErr(protocol_name + ": Timeout!");
            OnTimeout();
            // The timer stays stopped until the next StartTimeOut.
            if(timer1!=null)
                timer1.Change(Timeout.Infinite, Timeout.Infinite);
        }

    } // Protocol

} // MelviRia
