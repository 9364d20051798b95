/*
 * Tests the TCP517F card client against a Python script from stubs/ that listens on 127.0.0.1.
 * StandIn starts the script on a port that FreePort picked and waits until it accepts connections.
 * It also collects the script's output lines, so a test can wait for the line the script prints
 * after a write. Until polls for up to 10 s, since the card's states change on its own threads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using MiviVia.ControlModule.ExIOCard;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's own peer clients against the stand-ins in stubs/ (README "Stand-ins"), each
    /// run as a child process on a free port of 127.0.0.1.
    /// </summary>
    public class PeerTests
    {
        public PeerTests()
        {
            // Makes relative paths resolve in the test output folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// A stand-in script under a shell that stops it when asked (Dispose) and also when this
        /// process dies, since its end of the shell's stdin then closes.
        /// </summary>
        internal sealed class StandIn : IDisposable
        {
            public readonly int Port;
            private readonly Process shell;
            /// <summary>
            /// Output lines arrive on the reader thread, so every access to the list locks it.
            /// </summary>
            private readonly List<string> lines = new List<string>();

            public StandIn(string script, string args)
            {
                Port = FreePort();
                shell = new Process();
                // The trailing sh becomes $0, so the script path and its arguments become $@. The
                // shell runs python in the background and waits on read; when stdin closes, it
                // kills the script by its pid $!.
                shell.StartInfo = new ProcessStartInfo("/bin/sh",
                    "-c '/usr/bin/python3 \"$@\" & read x; kill $!; wait' sh "
                    + Path.Combine(RepoRoot(), "stubs", script) + " --port " + Port + " " + args)
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                };
                // Data is null at the end of the stream and is skipped.
                shell.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
                shell.Start();
                shell.BeginOutputReadLine();
                // A connect that succeeds proves the script is listening; the probe connection
                // closes at once.
                Assert.True(Until(() =>
                {
                    try { using (new TcpClient("127.0.0.1", Port)) return true; }
                    catch (SocketException) { return false; }
                }), script + " did not listen");
            }

            public bool Printed(string line)
            {
                return Until(() => { lock (lines) return lines.Contains(line); });
            }

            public void Dispose()
            {
                // Closing stdin makes the shell's read return and kill the script. The shell
                // itself is killed only if it has not ended within 5 s.
                shell.StandardInput.Close();
                if (!shell.WaitForExit(5000))
                    shell.Kill();
                shell.Dispose();
            }
        }

        private static int FreePort()
        {
            // Port 0 makes the system pick a free port, which is released again at Stop before the
            // caller uses it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static string RepoRoot([CallerFilePath] string source = "")
        {
            string dir = Path.GetDirectoryName(source);
            // Walks up from this source file's folder to the first folder holding
            // stubs/iocard_modbus.py.
            while (!File.Exists(Path.Combine(dir, "stubs", "iocard_modbus.py")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        private static bool Until(Func<bool> condition)
        {
            // One hundred rounds of 100 ms give the 10 s limit.
            for (int i = 0; i < 100; i++)
            {
                if (condition()) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void TCP517F_reads_the_card_inputs_and_holds_a_coil_it_sets()
        {
            string inputs = Path.GetTempFileName();
            // The script reads its inputs from this file, so rewriting it changes what the card
            // sees.
            File.WriteAllText(inputs, "1,0,1");
            TCP517F card = new TCP517F();
            try
            {
                using (StandIn stand = new StandIn("iocard_modbus.py", "--inputs-file " + inputs))
                {
                    card.IP = "127.0.0.1";
                    card.PORT = stand.Port;
                    try
                    {
                        Assert.True(card.clentinit());
                        Assert.True(Until(() => card.Inputstate[0] == 1 && card.Inputstate[1] == 0 && card.Inputstate[2] == 1));
                        File.WriteAllText(inputs, "0,1");
                        // Only two values are written, so the third input must now read 0.
                        Assert.True(Until(() => card.Inputstate[0] == 0 && card.Inputstate[1] == 1 && card.Inputstate[2] == 0));

                        Assert.True(card.Set_single(3, true));
                        Assert.True(stand.Printed("coil 3 = 1"));
                        Thread.Sleep(300);
                        Assert.Equal(1, card.Outputstate[3]);
                        // Coil 4 was never set and stays 0.
                        Assert.Equal(0, card.Outputstate[4]);
                    }
                    finally
                    {
                        // The polling threads stop before the card does, so they never meet a
                        // closed peer.
                        card.Close();
                    }
                }
            }
            finally
            {
                File.Delete(inputs);
            }
        }

        [Fact]
        public void TCP517F_does_not_start_without_a_card()
        {
            TCP517F card = new TCP517F();
            card.IP = "127.0.0.1";
            // Nothing listens on this port, so clentinit must report false.
            card.PORT = FreePort();
            Assert.False(card.clentinit());
            card.Close();
        }
    }
}
