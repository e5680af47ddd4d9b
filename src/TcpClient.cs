/*
 * A TCP client that sends text to one address and port and gathers what comes back in a shared
 * text buffer. Activate starts a background thread that, while connected, blocks in Receive,
 * appends the ASCII text to _Buffer and raises DataReceived; while not connected it sleeps 5
 * seconds and checks again. The thread never connects by itself: Connect or the first Send does.
 * Readers take the data with ReadExisting. The socket, connection flag, buffer and lock are
 * static, so all instances share them.
 */
using System;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.Runtime.CompilerServices;

namespace MelviRia
{
    class TcpClient
    {
        private static Socket s;
        private static bool c_connect = false;

        private IPEndPoint ipe;

        private string c_adr = "";
        private int c_port = -1;

        public delegate void DataReceivedEventHandler(object sender);
        private DataReceivedEventHandler dataReceived;
        public event DataReceivedEventHandler DataReceived
        {
            // MethodImplOptions.Synchronized runs handler add and remove under a lock on the
            // instance.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { dataReceived += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { dataReceived -= value; }
        }

        private bool _IsActive = false;

        private static string _Buffer;
        private static object sync = new object();

        public TcpClient(string adr, int port)
        {
            c_adr = adr; c_port = port;
            // Creating any instance clears the buffer shared by all instances.
            _Buffer = "";
        }

        /// <summary>
        /// Blocks until data arrives. A zero-byte read (the peer closed) or a failed one (reset, or the
        /// socket closed by Disconnect) marks the connection down, so the next Send connects again.
        /// </summary>
        private static void Receive()
        {
            int recv = 0;
            Byte[] data = new Byte[2048];
            // On failure recv stays 0, so nothing is appended and the branch below marks the
            // connection down.
            try { recv = s.Receive(data, data.Length, 0); }
            catch (Exception) { c_connect = false; }
            lock (sync) _Buffer += Encoding.ASCII.GetString(data, 0, recv);
            if (recv > 0) Commo.LogDbg("Odebrano: " + _Buffer);
            else { c_connect = false; Thread.Sleep(50); }
        } // Receive

        public void Connect()
        {
            c_connect = false;
            s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            ipe = new IPEndPoint(IPAddress.Parse(c_adr), c_port);
            Commo.LogDbg("Socket connecting...");
            try
            {
                s.Connect(ipe);
                Commo.LogDbg("Socket connected to " + s.RemoteEndPoint.ToString());
                c_connect = true;
            }
            catch (Exception e) 
            {
                // On failure the socket is closed and replaced by a fresh unconnected one, and
                // c_connect stays false, so the next Send tries again.
                s.Close();
                s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Commo.LogErr("Socket error: " + e.ToString());
            }
        }

        private static void SSend(string data)
        {
            Byte[] _data = Encoding.ASCII.GetBytes(data);
            s.Send(_data, _data.Length, 0);
        }

        public void Send(string data )
        {
            try 
            {
                if (!c_connect)
                {
                    Connect();
                }
                try  
                {
                    // If sending fails the client reconnects and sends once more; a second failure
                    // reaches the outer catch, which marks the connection down and logs the error
                    // without throwing.
                    SSend(data);
                }
                catch (Exception)
                {
                    Connect();
                    SSend(data);
                }
            }
            catch (Exception e)
            {
                c_connect = false;
                Commo.LogErr("Błąd socketa: " + e.Message + " " + e.Source);
            }
        } // Send

        private void ClientThread()
        {
            while (_IsActive == true)
            {
                if (c_connect)
                {
                    Receive();
                    // The event is raised whenever the shared buffer is not empty, which includes
                    // text left unread from earlier receives.
                    if (_Buffer.Length > 0)
                        if (dataReceived != null)
                            dataReceived(this);
                }
                else
                    Thread.Sleep(5000);
            }
        }

        public void Activate()
        {
            Commo.LogDbg("TcpClient Activate()");
            // A second call while active does nothing, so each instance starts at most one receive
            // thread.
            if (!_IsActive)
            {
                Thread thread = new Thread(this.ClientThread);
                // In the background, so closing the program does not wait for it.
                thread.IsBackground = true;
                _IsActive = true;
                thread.Start();
            }
        }

        public void Disconnect()
        {
            c_connect = false;
            Commo.LogDbg("TcpClient Disconnect()");
            if (s != null)
            {
                // Errors from Shutdown and Close are ignored, so Disconnect also goes through on a
                // socket that is already closed or was never connected.
                try { s.Shutdown(SocketShutdown.Both); }
                catch (Exception) { };
                try { s.Close(); }
                catch (Exception) { };
            }
        }

        public void Deactivate()
        {
            Commo.LogDbg("TcpClient DeActivate()");
            c_connect = false;
            if (_IsActive == true)
            {
                _IsActive = false;
            }
            // Closing the socket ends a Receive that is waiting, so the client thread stops.
            Disconnect();
        }

        /// <summary>
        /// Returns and clears everything received so far; the receive thread appends under the same
        /// lock.
        /// </summary>
        public string ReadExisting()
        {
            lock(sync)
            {
                string t = _Buffer;
                _Buffer = "";
                return t;
            }
        }
    } // TcpClient
} // MelviRia
