using System;
using System.Net.Sockets;
using System.Threading;

namespace MiviVia.Baseclass
{
    /// <summary>
    /// TCP client of the vision/pallet blocks and the IO card. A receive thread hands every read
    /// to the callback. senddata returns once the peer's next reply has been handed over (or
    /// ReplyTimeout ms passed), so the caller can read what its callback stored.
    /// </summary>
    public class Tcpclient
    {
        public delegate void ReceiveCallback(byte[] data, int effective);

        private const int ConnectTimeout = 3000;
        private const int ReplyTimeout = 3000;

        /// <summary>
        /// Exists from construction, so Connected can be asked before createConn.
        /// </summary>
        public Socket clientSocket;
        private readonly string ip;
        private readonly int port;
        private ReceiveCallback callback;
        private readonly AutoResetEvent replied = new AutoResetEvent(false);

        public Tcpclient(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
            clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        /// <summary>
        /// Connects on a new socket (the old one is closed) and starts its receive thread.
        /// False when the peer does not accept within ConnectTimeout ms.
        /// </summary>
        public bool createConn()
        {
            clientSocket.Close();
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            clientSocket = socket;
            try
            {
                IAsyncResult ar = socket.BeginConnect(ip, port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeout))
                {
                    socket.Close();
                    return false;
                }
                socket.EndConnect(ar);
            }
            catch (SocketException)
            {
                socket.Close();
                return false;
            }
            Thread receiver = new Thread(() => Receive(socket));
            receiver.IsBackground = true;
            receiver.Start();
            return true;
        }

        public void setCallback(ReceiveCallback callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// False only when the bytes could not be sent; a missing reply still gives true.
        /// </summary>
        public bool senddata(byte[] data)
        {
            try
            {
                replied.Reset();
                clientSocket.Send(data);
            }
            catch (SocketException)
            {
                return false;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            replied.WaitOne(ReplyTimeout);
            return true;
        }

        /// <summary>
        /// Under Mono a socket closed while its receive thread waits still reports Connected, so
        /// a fresh unconnected socket takes its place.
        /// </summary>
        public void close_connection()
        {
            clientSocket.Close();
            clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        /// <summary>
        /// Ends when the peer closes or the socket is closed; the socket is then closed so
        /// Connected turns false and the users connect again.
        /// </summary>
        private void Receive(Socket socket)
        {
            byte[] buffer = new byte[4096];
            try
            {
                while (true)
                {
                    int effective = socket.Receive(buffer);
                    if (effective <= 0)
                        break;
                    ReceiveCallback handler = callback;
                    if (handler != null)
                        handler(buffer, effective);
                    replied.Set();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            socket.Close();
        }
    }
}
