/*
 * Tests the base-class helpers on their own: a pallet grid interpolated from four corner
 * positions, a TCP client and server talking over loopback through their receive callbacks, a TCP
 * connect with no listener, and the UDP sender's reply and timeout reporting. The network tests
 * use ports the system picks, so no fixed port has to be free.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using MiviVia.Baseclass;
using MiviVia.BaseClass;
using Xunit;

namespace Tests
{
    public class BaseclassTests
    {
        /// <summary>
        /// Binding to port 0 makes the system choose an unused loopback port; the listener is
        /// stopped at once so the code under test can use that number itself.
        /// </summary>
        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void Pallet_GetPosition_spans_a_3_by_2_grid_from_its_corners()
        {
            Position p1 = new Position(0, "a", 0, 0, 10, 0, 0, 0, 1, "");
            Position p2 = new Position(1, "b", 100, 0, 10, 0, 0, 0, 1, "");
            Position p3 = new Position(2, "c", 120, 80, 30, 40, 0, 0, 1, "");
            Position p4 = new Position(3, "d", 0, 60, 10, 20, 0, 0, 1, "");
            // With corners p1 to p4 on a 3 by 2 grid, the first index of GetPosition runs 0 to 2
            // and the second 0 to 1; the middle point's hand is checked against the -1 passed
            // here.
            Pallet pallet = new Pallet("pa", p1, p2, p3, p4, 3, 2, -1, "");

            Position[] corners = { pallet.GetPosition(0, 0), pallet.GetPosition(0, 1), pallet.GetPosition(2, 1), pallet.GetPosition(2, 0) };
            Position[] expected = { p1, p2, p3, p4 };
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(expected[i].x, corners[i].x, 3);
                Assert.Equal(expected[i].y, corners[i].y, 3);
                Assert.Equal(expected[i].z, corners[i].z, 3);
                Assert.Equal(expected[i].r, corners[i].r, 3);
            }
            Position middle = pallet.GetPosition(1, 1);   // halfway from p2 to p3
            // Worked values: x is (100 + 120) / 2 = 110, y is (0 + 80) / 2 = 40, z is (10 + 30) /
            // 2 = 20, r is (0 + 40) / 2 = 20.
            Assert.Equal(110f, middle.x, 3);
            Assert.Equal(40f, middle.y, 3);
            Assert.Equal(20f, middle.z, 3);
            Assert.Equal(20f, middle.r, 3);
            Assert.Equal(-1, middle.hand);
            // An index one past either side of the grid gives null, not an extrapolated point.
            Assert.Null(pallet.GetPosition(3, 0));
            Assert.Null(pallet.GetPosition(0, 2));
        }

        [Fact]
        public void Tcpclient_and_TcpServer_exchange_a_message_through_their_callbacks()
        {
            int port = FreePort();
            TcpServer server = new TcpServer("127.0.0.1", port);
            server.Init();
            // The server answers each message with the same text prefixed by re:, so the reply
            // shows that both directions worked.
            server.setTcpRecvCallback((data, effective) => server.SendMessage("re:" + Encoding.UTF8.GetString(data, 0, effective)));
            Tcpclient client = new Tcpclient("127.0.0.1", port);
            string reply = null;
            try
            {
                Assert.True(client.createConn());
                client.setCallback((data, effective) => reply = Encoding.UTF8.GetString(data, 0, effective));
                Assert.True(client.senddata(Encoding.UTF8.GetBytes("A1,2,pointredress;")));
                Assert.Equal("re:A1,2,pointredress;", reply);   // handed over before senddata returned
            }
            finally
            {
                client.close_connection();
                server.close();
            }
            // Once the connection is closed, senddata reports the failure by returning false.
            Assert.False(client.senddata(new byte[] { 1 }));
        }

        [Fact]
        public void Tcpclient_createConn_is_false_when_nobody_listens()
        {
            Tcpclient client = new Tcpclient("127.0.0.1", FreePort());
            Assert.False(client.createConn());
            Assert.False(client.clientSocket.Connected);
        }

        [Fact]
        public void UDPSend_ReadString_reports_receive_timeout_without_a_peer_and_the_reply_with_one()
        {
            UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            int port = ((IPEndPoint)peer.Client.LocalEndPoint).Port;
            UDPSend udp = new UDPSend("127.0.0.1", port);
            try
            {
                udp.SendMessage("R-getuploadstate");
                IPEndPoint from = null;
                Assert.Equal("R-getuploadstate", Encoding.UTF8.GetString(peer.Receive(ref from)));
                peer.Send(Encoding.UTF8.GetBytes("True"), 4, from);
                Assert.Equal("True", udp.ReadString());

                peer.Close();
                udp.SendMessage("R-getuploadstate");
                // With the peer's socket closed nothing answers, and ReadString returns the text
                // receive timeout.
                Assert.Equal("receive timeout", udp.ReadString());
            }
            finally
            {
                udp.Close();
            }
        }
    }
}
