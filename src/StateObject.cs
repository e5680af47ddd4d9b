using System.Net.Sockets;

namespace MelviRia
{
    /// <summary>
    /// Per-read state for asynchronous socket receives.
    /// </summary>
    public class StateObject
    {
        public Socket workSocket = null;
        // Client buffer size.  
        public const int BufferSize = 256;
        // Receive buffer.  
        public byte[] buffer = new byte[BufferSize];
        // Received data.
        public System.Text.StringBuilder sb = new System.Text.StringBuilder();
    }
} // namespace MelviRia
