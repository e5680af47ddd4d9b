using System;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using System.Timers;
using System.Threading;
// *********************************************************************
namespace MelviRia
{
	// *********************************************************************
	// DriverCore jest uniwersalnym sterownikiem komunikacyjnym
	// został stworzony dla programu MelviRia
	// ale może służyć programiście jako przykład napisania innych protokołów w komunikacji,
	// urządzenia komunikują się rózne: przez gniazdo TCP/IP lub przez port szeregowy COM
	// DriverCore potrafi załatwic oba warianty jako serwer lub jako klient
	// komunikacja robi sie na zasadzie poleceń, które sa wykonywane w odpowiednich chwilach
	// + transmisja danych do urządzenia
	// + trigger czasowy - po tym czasie może nastąpić kolejna transmisja danych
	// + odbiór danych i przekazanie do Protokołu
	// Protokół musi dziedziczyć po klasie Protocol
	public class DriverCore
	{
		/// <summary>
		///  definicja delegate metody delegującej odebrane pakiety
		/// </summary>
		public delegate void DataReceivedEventHandler (object sender );

		/// <summary>
		/// Server endpoint, created only when the IP parameter is set; Send falls back to it
		/// whenever no client socket exists.
		/// </summary>
		TcpServer _TcpServer = null; // obiekt do obslugi komunikacji jako server TCP/IP

		/// <summary>
		/// Client connection, created only when DEVIP is set; its presence also switches Send into
		/// the sock2 branch.
		/// </summary>
		TcpClient _TcpClient = null; // obiekt do obslugi komunikacji jako client TCP/IP

		string masz_id = ""; // id urządzeniaz bazy danych Ustawienia
		Db db = null;		// obiekt bazy danych - interfejs dostepu do bazy danych
		Protocol owner = null;	// protokol

		private System.Timers.Timer m_timer;

		int m_timing = 0;	// trigger czasowy
		/// <summary>
		/// Must run before any other member is used: the constructor, the data handlers and Send
		/// all read db, masz_id or owner without null checks.
		/// </summary>
		public void SetDb ( Db _db, string _masz_id, Protocol _owner )
		{
			db = _db;
			masz_id = _masz_id;
			owner = _owner;
		}
		public int Timing
		{
			set
			{
				m_timing = value;
				// Changing Interval on a System.Timers.Timer can restart or enable it, so the
				// enabled state is saved and written back to keep the timer's on/off state
				// unchanged.
				bool aux = m_timer.Enabled;
				m_timer.Interval = m_timing;
				m_timer.Enabled = aux;
			}
			get
			{
				return m_timing;
			}
		}

		bool tcp = false;	// troche brzydko, ale nie mam pomysłu jak rozwiazać to lepiej:
		// komunikacja w wersji spec z InphaPhot gdzie głównym serwerem TCP/IP jest InphaPhot
		// i do niego sie przyłączaja 2 urzadzenia kóre odświeżanają dane na jego wyświetlaczu
		bool sock2 = false;	

		/// <summary>
		/// m_buffer to bufor na odbierane dane
		/// </summary>
		private string m_buffer = "";

		/// <summary>
		/// konstruktor DriverCore
		/// </summary>
		/// <param name="_db"></param>
		/// <param name="_masz_id"></param>
		/// <param name="_owner"></param>
		public DriverCore ( Db _db, string _masz_id, Protocol _owner)
		{
			SetDb ( _db, _masz_id, _owner );
			// QTIMING is in milliseconds, defaulting to 1000 ms between transmissions.
			m_timing = db.GetParameter ( masz_id, "QTIMING", 1000 );
			// Either a server IP or a device IP selects TCP; only when both are empty is the
			// serial port used.
			if ( db.GetParameter ( masz_id, "IP", "" ).Length > 0 || db.GetParameter ( masz_id, "DEVIP", "" ).Length > 0 )
				tcp = true;
			m_timer = new System.Timers.Timer ( m_timing );
		}

        /// <summary>
        /// otwarcie/inicjalizacja portu szeregowego COM
        /// </summary>
		private void activateSerialPort ()
		{
            // jeżeli otwarty już port - to zamykamy i jeszcze raz otwieramy w poniższym kodzie
			if ( m_serialPort != null )
				if ( m_serialPort.IsOpen )
					m_serialPort.Close ();

            // ustawiamy wszystkie parametry: baud-rate, databits, stopbits, parity i pozostałe, używając nazw w bazie danych

            string val = db.GetParameter(masz_id, "PARITY", "None" );
			// Unrecognised parity names, including Mark, fall back to None.
			Parity parity = Parity.None;

			switch ( val )
			{
				case "Odd": parity = Parity.Odd; break;
				case "Even": parity = Parity.Even; break;
				case "Space": parity = Parity.Space; break;
			}
            // StopBits
			val = db.GetParameter ( masz_id, "STOPBITS", "One" );
			// Unrecognised stop-bit names fall back to One.
			StopBits stopBits = StopBits.One;

			switch ( val )
			{
				case "Two": stopBits = StopBits.Two; break;
				case "OnePointFive": stopBits = StopBits.OnePointFive; break;
				case "None": stopBits = StopBits.None; break;
			}
			m_serialPort = new SerialPort ( db.GetParameter ( masz_id, "COM", "COM1" ),
											db.GetParameter ( masz_id, "BAUD", 9600 ),
											parity,
											db.GetParameter ( masz_id, "DATABITS", 8 ),
											stopBits
										  );
            // inne bity
			if ( db.GetParameter ( masz_id, "RTS","FALSE" ) == "TRUE")
				m_serialPort.RtsEnable = true;
			if ( db.GetParameter ( masz_id, "DTR", "FALSE" ) == "TRUE" )
				m_serialPort.DtrEnable = true;
			// The handler is attached to a fresh SerialPort each time, so reopening does not stack
			// handlers on the same object.
			m_serialPort.DataReceived += new SerialDataReceivedEventHandler( result_DataReceived );

			// otwieramy port
			try
			{
				m_serialPort.Open ();	
				Commo.LogDbg ( "Otwarty port " + db.GetParameter ( masz_id, "COM", "COM1" ) );
				db.ComOpened ( m_serialPort.PortName, m_serialPort.PortName + ": otwarty" );
			}
			catch ( Exception e )
			{
				// A failed open is reported to the database and the log, not thrown, so Start
				// returns normally with the port closed.
				db.ComClosed ( "", e.Message );
				Commo.LogErr ( e.Message );
				Commo.Err ( e.Message );
			}
		}
		/// <summary>
		/// zdarzenie (event) DataReceived na które czekają słuchacze u góry we wrapper'ze
		/// </summary>
		public event DataReceivedEventHandler DataReceived;
		
		/// <summary>
		/// Handles DataReceived event from Serial Interface. Reads the received data
		/// and passes it to the protocol
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void result_DataReceived ( object sender, SerialDataReceivedEventArgs e )
		{
			// Serial events arrive on a thread-pool thread; the lock serialises them with
			// ReadExisting.
			lock ( m_buffer )
			{
				// In TCP mode serial events are ignored, since the socket handlers feed the
				// protocol instead.
				if ( !tcp )	// jeżeli transmisja COM-box że jest jako klient
				{
					SerialPort serialPort = (SerialPort)sender;
					string data = serialPort.ReadExisting ();
					db.ComData ( data.Length.ToString () );
					owner.DataReceive ( data );
				}
			}
		}

		/// <summary>
		/// sprawdza czy jeżeli TCP to czy połaczony jako klient
		/// </summary>
		public bool TcpConnected ()
		{
			// Valid only in TCP server mode; otherwise _TcpServer is null and this throws.
			return _TcpServer.Connected ();
		}

        /// <summary>
        ///  aktywuje połączenie jako server TCP/IP lub jako klient
        /// </summary>
        private bool activateSocket()
		{
			bool retvr = true;
			try
			{
				string ip = db.GetParameter ( masz_id, "IP", "" );
				int port;

                // jeżeli połączenie zewnętrzne jako serwer na porcie TCP/IP
				if ( ip.Length > 0 )
				{
					 // A non-numeric PORT value throws here and is caught below, leaving the
					 // socket inactive.
					 port = Convert.ToInt32 ( db.GetParameter ( masz_id, "PORT", "8080" ) );
					_TcpServer = new TcpServer ( new IPEndPoint ( IPAddress.Parse ( ip ), port ) );
					_TcpServer.DataReceived += new TcpServer.DataReceivedEventHandler ( _TcpServer_DataReceived );
					_TcpServer.Activate ();
					db.ComOpened ( ip + ":" + port, ip + ":" + port + ": otwarty" );
				}

				 ip = db.GetParameter ( masz_id, "DEVIP", "" );
				 // DEVPORT is converted even when DEVIP is empty, so a bad value fails activation
				 // after the server has already started.
				 port = Convert.ToInt32 ( db.GetParameter ( masz_id, "DEVPORT", "8080" ) );

                // jeżeli połączenie zewnętrzne jako klient TCP/IP to spec. tryb w wersji InphaPhot (Lab v3.1.1)
				if ( ip.Length > 0 )
				{
					sock2 = true;
					_TcpClient = new TcpClient ( ip, port );
					Commo.LogDbg ( "Komunikacja TCP/IP ze serwerem " + ip + " : " + port.ToString () );
					_TcpClient.DataReceived += new TcpClient.DataReceivedEventHandler ( _TcpClient_DataReceived );
					_TcpClient.Activate ();
				}
			}
			catch ( Exception ee )
			{
				Commo.LogFatal ( "Nieudane otwarcie socketa. Błąd: " + ee.Message );
				retvr = false;
			}
			return retvr;
		}

		private void _TcpClient_DataReceived ( object sender )
		{
			try
			{
				TcpClient _TcpClient = sender as TcpClient;
				string received = _TcpClient.ReadExisting ();
				owner.DataReceive ( received );
				// Unlike the server path, listeners are also notified; with no subscriber Invoke
				// throws and is logged below.
				DataReceived.Invoke ( _TcpClient );
			}
			catch ( Exception e )
			{
				Commo.LogErr ( "Błąd: w _TcpClient_DataReceived " + e.Message );
			}
		}

		private void _TcpServer_DataReceived ( object sender )
		{
			try
			{
				TcpServer _TcpServer = sender as TcpServer;
				string received = _TcpServer.ReadExisting ();
                Commo.LogDbg("_TcpServer_DataReceived: " + received);

                owner.DataReceive ( received );
				db.ComData ( received.Length.ToString () );
			}
			catch ( Exception e )
			{
				Commo.LogErr ( "Błąd: w _TcpServer_DataReceived " + e.Message );
			}
		}


		/// <summary>
		/// zamyka połączenia TCP/IP (serwer i klient)
		/// </summary>
		private void deactivateSocket()
		{
			if ( _TcpServer != null )
				_TcpServer.Deactivate();
			// Fields are cleared so a later Start creates new connections rather than reusing
			// closed ones.
			_TcpServer = null;

			if ( _TcpClient != null )
				_TcpClient.Deactivate ();
			_TcpClient = null;
		}

		private void deactivateSerialPort()
		{
			if ( m_serialPort != null )
				if ( m_serialPort.IsOpen )
				{
					m_serialPort.Close ();
					db.ComClosed ( m_serialPort.PortName, "Zamknięty port " + m_serialPort.PortName );
				}
			// Cleared even when the port was never opened, so Send after Stop fails until Start
			// runs again.
			m_serialPort = null;
		}

		SerialPort m_serialPort = null;

		/// <summary>
		/// uruchamia protokół, inicjalizuje port
		/// </summary>
		public void Start ()
		{
			if ( tcp )
				activateSocket ();
			else
				activateSerialPort ();
		}
		/// <summary>
		/// zatrzymuje protokół, zamyka port 
		/// </summary>
		public void Stop ()
		{
			if ( tcp )
				deactivateSocket ();
			else
				deactivateSerialPort ();
		}

		/// <summary>
		/// odczytuje dane z bufora
		/// </summary>
		/// <returns></returns>
		public string ReadExisting ()
		{
			// Nothing appends to m_buffer, so this returns whatever was stored
			// and then empties it.
			lock ( m_buffer )
			{
				string retvr = m_buffer;
				m_buffer = "";
				return retvr;
			}
		}

		/// <summary>
		/// wysyła dane, data
		/// </summary>
		/// <param name="data"></param>
		public void Send ( string data )
		{
			Commo.LogDbg ( "Send: " + data );
			if ( tcp )
			{
				if ( !sock2 )   // jezeli server, domyslnie
				{
					// A failed server send restarts the listener so the next send can reach a
					// reconnecting device; the data is not resent.
					if ( !_TcpServer.Send ( data ) )
					{
						_TcpServer.Deactivate ();
						_TcpServer.Activate ();
					}
				}
				else
				{
					if ( _TcpClient != null )
					{
						_TcpClient.Send ( data );
					}
					else
                    {
                        // DEVIP was set but the client object is missing, so the server is used if
                        // it was created.
                        if (!_TcpServer.Send(data))
                        {
                            _TcpServer.Deactivate();
                            _TcpServer.Activate();
                        }
                    }
                }
			}
			else
				m_serialPort.Write ( data );
		}
	}
}
