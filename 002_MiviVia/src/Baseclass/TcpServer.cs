/*
 * Accepts TCP clients on ip:port and passes what each one sends to a single callback. Init binds
 * and starts a background accept thread, which starts a background read thread for each client.
 * recvLock lets only one callback run at a time across all clients, and current records which
 * client's bytes are being handled, so SendMessage replies to that client. close shuts the
 * listener and every listed client, which ends the threads through the exceptions they catch.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MiviVia.Baseclass
{
    /// <summary>
    /// TCP server of the variable commands. Each client gets a thread that hands its reads to
    /// the callback one at a time; SendMessage called from the callback answers the client whose
    /// bytes it is handling.
    /// </summary>
    public class TcpServer
    {
        /// <summary>
        /// data is the read buffer of that client's thread and is reused on the next read; only its
        /// first effective bytes are new, so a handler must copy what it keeps.
        /// </summary>
        public delegate void TcpRecvCallback(byte[] data, int effective);

        private readonly string ip;
        private readonly int port;
        private Socket listener;
        private TcpRecvCallback callback;
        private readonly List<Socket> clients = new List<Socket>();
        private readonly object recvLock = new object();
        /// <summary>
        /// Set under recvLock before each callback and never cleared, so a SendMessage call made
        /// outside a callback goes to the last client that sent data.
        /// </summary>
        private Socket current;

        public TcpServer(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
        }

        /// <summary>
        /// Binds and listens; throws when the address cannot be bound.
        /// </summary>
        public void Init()
        {
            listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            listener.Bind(new IPEndPoint(IPAddress.Parse(ip), port));
            // Up to 10 connections may wait here before being accepted.
            listener.Listen(10);
            Thread acceptor = new Thread(() => Accept(listener));
            acceptor.IsBackground = true;
            acceptor.Start();
        }

        public void setTcpRecvCallback(TcpRecvCallback callback)
        {
            this.callback = callback;
        }

        public void SendMessage(string message)
        {
            Socket client = current;
            if (client != null)
                client.Send(Encoding.UTF8.GetBytes(message));
        }

        public void close()
        {
            if (listener != null)
                listener.Close();
            lock (clients)
            {
                foreach (Socket client in clients)
                    client.Close();
                clients.Clear();
            }
        }

        private void Accept(Socket server)
        {
            try
            {
                while (true)
                {
                    Socket client = server.Accept();
                    // Listed so that close can reach it; Receive removes it when the connection
                    // ends.
                    lock (clients)
                        clients.Add(client);
                    Thread reader = new Thread(() => Receive(client));
                    reader.IsBackground = true;
                    reader.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Receive(Socket client)
        {
            byte[] buffer = new byte[4096];
            try
            {
                while (true)
                {
                    int effective = client.Receive(buffer);
                    // A count of 0 means the peer closed the connection.
                    if (effective <= 0)
                        break;
                    lock (recvLock)
                    {
                        current = client;
                        TcpRecvCallback handler = callback;
                        if (handler != null)
                            handler(buffer, effective);
                    }
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            lock (clients)
                clients.Remove(client);
            client.Close();
        }
    }
}
