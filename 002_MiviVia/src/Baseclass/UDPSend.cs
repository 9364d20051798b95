using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MiviVia.BaseClass
{
    /// <summary>
    /// UDP link of the offline download form: every message goes to ip:port, and ReadString
    /// waits ReceiveTimeout ms for one reply.
    /// </summary>
    public class UDPSend
    {
        private const int ReceiveTimeout = 1000;

        private readonly UdpClient udp;
        private readonly IPEndPoint remote;

        public UDPSend(string ip, int port)
        {
            remote = new IPEndPoint(IPAddress.Parse(ip), port);
            udp = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
            udp.Client.ReceiveTimeout = ReceiveTimeout;
        }

        public void SendMessage(string message)
        {
            SendMessage(Encoding.UTF8.GetBytes(message));
        }

        public void SendMessage(byte[] data)
        {
            udp.Send(data, data.Length, remote);
        }

        /// <summary>
        /// The reply as UTF-8 text, or "receive timeout" when none came (also when the peer's
        /// port was reported unreachable).
        /// </summary>
        public string ReadString()
        {
            try
            {
                IPEndPoint from = null;
                byte[] data = udp.Receive(ref from);
                return Encoding.UTF8.GetString(data);
            }
            catch (SocketException)
            {
                return "receive timeout";
            }
        }

        public void Close()
        {
            udp.Close();
        }
    }
}
