using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using MiviVia.Baseclass;
using MiviVia.ControlModule.ModuleProperty;
using TestNamespace;
using Xunit;

namespace Tests
{
    public class PropertyTests
    {
        /// <summary>
        /// Two script blocks, run one after the other in this one Python as the chart runs them:
        /// each script reads the flow's points, pallets and variables through globalvar and the
        /// values it changes come back into the flow's variables.
        /// </summary>
        [Fact]
        public unsafe void ScriptBlock_takes_the_flows_variables_and_gives_back_what_the_script_changed()
        {
            List<Position> points = new List<Position> { new Position(0, "p1", 10, 20, 5, 0, 0, 0, 1, "") };
            Pallet pallet = new Pallet("pa", points[0], new Position(1, "b", 30, 20, 5, 0, 0, 0, 1, ""),
                new Position(2, "c", 30, 40, 5, 0, 0, 0, 1, ""), new Position(3, "d", 10, 40, 5, 0, 0, 0, 1, ""), 2, 3, 1, "");
            foreach (int start in new[] { 41, 7 })
            {
                PythonScriptproperty block = new PythonScriptproperty();
                block.id = "labtest" + Guid.NewGuid().ToString("N") + "PY";
                block.CreateScriptPackage();
                block.UpdateMainCode("import globalvar\n" +
                    "globalvar.set('int_count', globalvar.get('int_count') + 1)\n" +
                    "globalvar.set('int_slots', len(globalvar.get('pa')))\n" +
                    "globalvar.set('float_x', globalvar.get('p1')['x'] + 0.5)\n" +
                    "globalvar.set('bool_done', not globalvar.get('bool_done'))\n");
                Dictionary<string, string> vars = new Dictionary<string, string>
                {
                    { "int-count", start.ToString() }, { "int-slots", "0" }, { "float-x", "0" }, { "bool-done", "False" }
                };
                block.Writeglobalvar(points, new List<Pallet> { pallet }, vars);
                int result;
                fixed (byte* path = Encoding.Default.GetBytes(block.PythonScriptFilePath))
                {
                    result = new testClass().Python_Scripts_Run(path);
                }
                Assert.Equal(1, result);
                block.updateglobalvar(ref vars);
                block.DeleteScriptPackage();

                Assert.Equal((start + 1).ToString(), vars["int-count"]);
                Assert.Equal("6", vars["int-slots"]);
                Assert.Equal(10.5f, float.Parse(vars["float-x"]));
                Assert.True(bool.Parse(vars["bool-done"]));
            }
        }

        /// <summary>
        /// The serial block on one end of a pseudo-terminal pair; the test is the device on the
        /// other end. Debian's Mono opens a pseudo-terminal only with stubs/serial_modem_lines.c
        /// preloaded (see there).
        /// </summary>
        [Fact]
        public void SerialBlock_sends_its_command_and_reads_the_devices_reply()
        {
            string dir = Path.Combine(Path.GetTempPath(), "serial_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string blockEnd = Path.Combine(dir, "block"), deviceEnd = Path.Combine(dir, "device");
            Process socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + blockEnd + " pty,raw,echo=0,link=" + deviceEnd) { UseShellExecute = false });
            try
            {
                for (int i = 0; i < 100 && !(File.Exists(blockEnd) && File.Exists(deviceEnd)); i++)
                    Thread.Sleep(50);

                Serialproperty block = new Serialproperty();
                block.SerialPortName = Path.Combine(dir, "missing");
                Assert.False(block.Open_SerialPort());

                block.SerialPortName = blockEnd;
                block.Sendcom = "PING";
                block.Checkrev = "PONG";
                Assert.True(block.Open_SerialPort());
                // Separate streams: one read-write FileStream would send what it read back out.
                using (FileStream deviceIn = new FileStream(deviceEnd, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (FileStream deviceOut = new FileStream(deviceEnd, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    Assert.True(block.write(block.Sendcom));
                    byte[] buffer = new byte[4];
                    int got = 0;
                    while (got < 4)
                        got += deviceIn.Read(buffer, got, 4 - got);
                    Assert.Equal("PING", Encoding.ASCII.GetString(buffer));
                    byte[] reply = Encoding.ASCII.GetBytes("PONG\r\n");
                    deviceOut.Write(reply, 0, reply.Length);
                    deviceOut.Flush();

                    string received = "";
                    for (int i = 0; i < 50 && received == ""; i++)
                    {
                        Thread.Sleep(block.Cycletime);
                        received = block.read();
                    }
                    Assert.Equal(block.Checkrev, received);
                }
                Assert.True(block.Close_SerialPort());
                Assert.False(block.m_SerialPort.IsOpen);
            }
            finally
            {
                socat.Kill();
                socat.WaitForExit();
                Directory.Delete(dir, true);
            }
        }
    }
}
