/*
 * Runs Python scripts outside the process tabs. The theory writes a one-line project script and
 * starts PythonOutputConsole.exe with "<project>|1", through mono when the Mono runtime is
 * present. It then checks the console's first and last lines, its verdict line and, on failure,
 * the error text in python/py_stderr.log. The fact builds a script with a syntax error through
 * testClass.Python_Scripts_build and checks that the same log names both the error and the file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using TestNamespace;
using Xunit;

namespace Tests
{
    public class PythonRunnerTests
    {
        [Theory]
        [InlineData("pyrun_good", "print('hello from script')", "successfully")]
        [InlineData("pyrun_bad", "raise ValueError('broken')", "unsuccessfully")]
        public void ConsoleRunnerRunsProjectScript(string project, string code, string verdict)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // The console is given only the project name, and the script sits in
            // python/project/<name>/<name>.py under the base directory.
            string folder = Path.Combine(dir, "python", "project", project);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, project + ".py"), code + "\n");

            string exe = Path.Combine(dir, "PythonOutputConsole.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Under mono, the quoted exe path becomes mono's first argument, followed by the
            // quoted "<project>|1".
            var info = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + "\"" + project + "|1\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir,
            };
            string output;
            using (Process process = Process.Start(info))
            {
                // Standard output is read to its end before WaitForExit, so a full pipe cannot
                // hold the child while the test waits; the wait is capped at 60 seconds.
                output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
            }

            // Carriage returns are dropped and empty lines removed, so the checks hold for either
            // line ending.
            string[] lines = output.Replace("\r", "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("entry", lines[0]);
            Assert.Contains(project + "|1", lines);
            Assert.Contains(verdict, lines);
            // "Fininshed" is matched exactly as the console prints it.
            Assert.Equal("Fininshed", lines[lines.Length - 1]);
            if (verdict == "successfully")
            {
                Assert.Contains("hello from script", lines);
            }
            else
            {
                Assert.Contains("ValueError: broken", File.ReadAllText(Path.Combine(dir, "python", "py_stderr.log")));
            }
        }

        [Fact]
        public unsafe void BuildWritesSyntaxErrorToLog()
        {
            // A unique temp name lets the log check find this script's own file name.
            string script = Path.Combine(Path.GetTempPath(), "pybuild_bad_" + Guid.NewGuid().ToString("N") + ".py");
            File.WriteAllText(script, "def broken(:\n    pass\n");
            int result;
            fixed (byte* p = Encoding.Default.GetBytes(script))
            {
                result = new testClass().Python_Scripts_build(p);
            }
            File.Delete(script);

            // Any result other than 1 counts as a failed build.
            Assert.NotEqual(1, result);
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "python", "py_stderr.log"));
            Assert.Contains("SyntaxError", log);
            Assert.Contains(Path.GetFileName(script), log);
        }
    }
}
