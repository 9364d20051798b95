// Stand-in for ConsoleControl.ConsoleControl, a console UserControl from outside code that no
// package registry here serves. This is a small working replacement written from its callers:
// it runs a program with redirected standard output and error, shows what the program writes in
// a text box, and, when input is enabled, sends each line typed in the input box to the program.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ConsoleControl
{
    public class ConsoleControl : UserControl
    {
        private readonly TextBox output = new TextBox();
        private readonly TextBox input = new TextBox();
        private Process process;

        public ConsoleControl()
        {
            output.Multiline = true;
            output.ReadOnly = true;
            output.ScrollBars = ScrollBars.Vertical;
            output.Dock = DockStyle.Fill;
            input.Dock = DockStyle.Bottom;
            input.Enabled = false;
            input.KeyDown += Input_KeyDown;
            Controls.Add(output);
            Controls.Add(input);
        }

        public bool IsInputEnabled
        {
            get { return input.Enabled; }
            set { input.Enabled = value; }
        }

        public bool IsProcessRunning
        {
            get { return process != null && !process.HasExited; }
        }

        /// <summary>
        /// Starts the program; a failure to start is written in the console, not thrown.
        /// Under Mono a .exe that is a .NET assembly is started through mono.
        /// </summary>
        public void StartProcess(string fileName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            if (!File.Exists(path))
                path = Path.GetFullPath(fileName);
            if (Type.GetType("Mono.Runtime") != null && fileName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                && IsManagedAssembly(path))
            {
                info.FileName = "mono";
                info.Arguments = "\"" + path + "\" " + arguments;
            }
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.RedirectStandardInput = true;
            Process p = new Process { StartInfo = info };
            p.OutputDataReceived += (s, e) => { if (e.Data != null) WriteOutput(e.Data); };
            p.ErrorDataReceived += (s, e) => { if (e.Data != null) WriteOutput(e.Data); };
            try
            {
                p.Start();
            }
            catch (Exception ex)
            {
                WriteOutput("Failed to start " + fileName + ": " + ex.Message);
                return;
            }
            process = p;
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
        }

        /// <summary>
        /// Ends the running program. Returns 1 when no program is running afterwards, 0 otherwise.
        /// </summary>
        public int StopProcess()
        {
            try
            {
                if (IsProcessRunning)
                {
                    process.Kill();
                    process.WaitForExit(5000);
                }
                return IsProcessRunning ? 0 : 1;
            }
            catch (Exception)
            {
                return IsProcessRunning ? 0 : 1;
            }
        }

        public void ClearOutput()
        {
            if (output.InvokeRequired)
                output.BeginInvoke(new Action(ClearOutput));
            else
                output.Clear();
        }

        private void Input_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.SuppressKeyPress = true;
            string line = input.Text;
            input.Clear();
            WriteOutput(line);
            if (IsProcessRunning)
                process.StandardInput.WriteLine(line);
        }

        private void WriteOutput(string line)
        {
            if (output.InvokeRequired)
                output.BeginInvoke(new Action<string>(WriteOutput), line);
            else
                output.AppendText(line + Environment.NewLine);
        }

        private static bool IsManagedAssembly(string path)
        {
            try
            {
                AssemblyName.GetAssemblyName(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
