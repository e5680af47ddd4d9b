/*
 * Accepts analyser connections on one IPv4 endpoint and passes the received text to a single
 * consumer. Activate binds the socket and starts an accept loop in which each callback starts the
 * next accept. The newest accepted socket closes and replaces the previous one as handler, and
 * Send always writes to that handler. Received bytes are appended to a shared buffer under the
 * sync lock, DataReceived is raised on the I/O thread, and the subscriber drains the text with
 * ReadExisting. Deactivate clears both sockets under the same lock, so an accept that completes
 * afterwards closes its socket instead of installing it.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace MelviRia
{
    /// <summary>
    /// Serwer TCP/IP dla jednego aparatu: nasłuchuje na adresie, przyjmuje połączenie aparatu
    /// i zgłasza odebrane dane; ostatnio przyjęte połączenie służy do odpowiedzi.
    /// </summary>
    public class TcpServer
    {
        /// <summary>
        /// The event carries no data; subscribers call ReadExisting to take everything received so
        /// far.
        /// </summary>
        public delegate void DataReceivedEventHandler(object sender);
        public event DataReceivedEventHandler DataReceived;

        private IPEndPoint ipe;
        private Socket listener = null;
        private Socket handler = null;
        /// <summary>
        /// Holds the text received since the last ReadExisting; a frame split over several reads
        /// builds up here piece by piece.
        /// </summary>
        private string _Buffer = "";
        private object sync = new object();

        public TcpServer(IPEndPoint _ipe)
        {
            ipe = _ipe;
        }

        public void Activate()
        {
            listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Bind throws if the endpoint is already in use, and Activate lets that exception
            // reach the caller.
            listener.Bind(ipe);
            listener.Listen(1);
            Commo.LogDbg("TcpServer nasłuchuje na " + ipe.ToString());
            listener.BeginAccept(new AsyncCallback(AcceptCallback), listener);
        }

        public void Deactivate()
        {
            Commo.LogDbg("TcpServer Deactivate()");
            lock (sync)
            {
                if (listener != null) listener.Close();
                listener = null;
                if (handler != null) handler.Close();
                handler = null;
            }
        }

        public bool Connected()
        {
            return handler != null && handler.Connected;
        }

        private void AcceptCallback(IAsyncResult ar)
        {
            // This is the listener the accept was started on; comparing it with the current field
            // shows whether Deactivate or a new Activate replaced it in the meantime.
            Socket l = (Socket)ar.AsyncState;
            try
            {
                StateObject state = new StateObject();
                state.workSocket = l.EndAccept(ar);
                lock (sync)
                {
                    // Połączenie przyjęte po Deactivate nie zostaje otwarte.
                    if (l != listener) { state.workSocket.Close(); return; }
                    // Nowe połączenie aparatu zastępuje poprzednie.
                    if (handler != null) handler.Close();
                    handler = state.workSocket;
                }
                Commo.LogDbg("TcpServer połączony z " + handler.RemoteEndPoint.ToString());
                handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReadCallback), state);
                l.BeginAccept(new AsyncCallback(AcceptCallback), l);
            }
            catch (Exception e)
            {
                // Deactivate zamknął gniazdo nasłuchu.
                Commo.LogDbg("TcpServer: " + e.Message);
            }
        }

        /// <summary>
        /// Zdarzenie jest zgłaszane bez blokady: obsługa (protokół) odpowiada przez Send w tym samym wątku.
        /// </summary>
        private void ReadCallback(IAsyncResult ar)
        {
            StateObject state = (StateObject)ar.AsyncState;
            try
            {
                int n = state.workSocket.EndReceive(ar);
                // Zero bytes means the peer closed its side; the socket is closed and no further
                // read is started for it.
                if (n == 0)
                {
                    state.workSocket.Close();
                    return;
                }
                lock (sync) _Buffer += Encoding.ASCII.GetString(state.buffer, 0, n);
                if (DataReceived != null) DataReceived(this);
                // The next read starts only after the subscribers return, so DataReceived never
                // runs twice at once for one connection; if a subscriber throws, the catch below
                // logs it and reading on that connection stops.
                state.workSocket.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReadCallback), state);
            }
            catch (Exception e)
            {
                Commo.LogDbg("TcpServer: " + e.Message);
            }
        }

        public string ReadExisting()
        {
            lock (sync)
            {
                string t = _Buffer;
                _Buffer = "";
                return t;
            }
        }

        public bool Send(string data)
        {
            try
            {
                handler.Send(Encoding.ASCII.GetBytes(data));
                return true;
            }
            catch (Exception e)
            {
                Commo.LogErr("TcpServer Send: " + e.Message);
                return false;
            }
        }
    } // TcpServer
} // MelviRia
