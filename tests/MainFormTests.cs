using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using MiviVia.ControlModule.Module;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.Data;
using MiviVia.UI;
using Newtonsoft.Json;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs of the main window: save and open, combine and split, offline download.
    /// </summary>
    public class MainFormTests
    {
        public MainFormTests()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Runs the test body on the UI thread of the shown main window, which opens with one
        /// process tab as the program starts; closing it ends the processes' threads.
        /// </summary>
        private static void OnMainForm(Action<MainForm> body)
        {
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                MainForm form = new MainForm();
                form.Shown += (s, e) =>
                {
                    try { body(form); }
                    catch (Exception ex) { failure = ex; }
                    form.Close();
                };
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(120000));
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// Answers the dialogs that handlers open, as a user would: each file dialog gets the
        /// next path typed in, each message box is closed.
        /// </summary>
        private static void AnswerDialogs(params string[] paths)
        {
            Queue<string> next = new Queue<string>(paths);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (dialog.GetType().Name == "MessageBoxForm")
                        dialog.Close();
                    ComboBox name = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.Text == "");
                    if (dialog.GetType().Name != "DialogForm" || name == null || next.Count == 0)
                        continue;
                    name.Text = next.Dequeue();
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                }
            };
            timer.Start();
        }

        private static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "mainform_" + Guid.NewGuid().ToString("N") + extension);
        }

        private static Positionproperty AddPoint(ControlModuleClass cm)
        {
            Positionproperty p = new Positionproperty();
            p.Loction = new Point(300, 150);
            cm.PositionModule(p, "P", "", false);
            return p;
        }

        private static List<string> SavedIds(string path)
        {
            GlobalParameter global = JsonConvert.DeserializeObject<GlobalParameter>(combineandsplit.LoadParameter(path));
            return global.ProjectDataList[0].ControlModuleDataList.Select(c => c.ControlModuleid).ToList();
        }

        [Fact]
        public void A_saved_process_opens_again_with_the_same_blocks()
        {
            string path = TempFile(".hi");
            OnMainForm(form =>
            {
                ControlModuleClass cm = form.ControlModuleList[0];
                Positionproperty p = AddPoint(cm);
                cm.OutputModule(new Outputproperty(), "O", "", false);
                // Block ids end in their kind: ...Start, ...End, ...P, ...O.
                List<string> blocks = cm.labelDictionary.Keys.OrderBy(k => k).ToList();
                form.NewProcess();

                form.SaveProcesses(path);
                form.OpenProcesses(path);

                Assert.Equal(new[] { "process1", "process2" }, form.ControlModuleList.Select(c => c.processName));
                Assert.Equal(new[] { "process1", "process2" }, form.tabControl_process.TabPages.Cast<TabPage>().Select(t => t.Text));
                ControlModuleClass opened = form.ControlModuleList[0];
                Assert.Equal("process1", opened.ControlModuleid);
                Assert.Equal(blocks, opened.labelDictionary.Keys.OrderBy(k => k));
                Assert.Equal(p.Loction, opened.labelDictionary[p.id].Location);
            });
        }

        [Fact]
        public void Split_then_combine_keeps_the_chosen_processes()
        {
            string split = TempFile(".hi"), combined = TempFile(".hi");
            string point = null;
            OnMainForm(form =>
            {
                form.NewProcess();
                point = AddPoint(form.NewProcess()).id;
                using (combineandsplit dialog = new combineandsplit(form.ControlModuleList))
                {
                    dialog.Show();
                    AnswerDialogs(split, split, combined);
                    Control panel1 = dialog.Controls.Find("panel1", true)[0], panel2 = dialog.Controls.Find("panel2", true)[0];
                    ((CheckBox)panel1.Controls["process1"]).Checked = true;
                    ((CheckBox)panel1.Controls["process3"]).Checked = true;
                    ((Button)dialog.Controls.Find("but_savespit", true)[0]).PerformClick();

                    ((Button)dialog.Controls.Find("but_find_one", true)[0]).PerformClick();
                    Assert.Equal(new[] { "process1", "process3" }, panel2.Controls.Cast<Control>().Select(c => c.Text));
                    ((CheckBox)panel2.Controls["process3"]).Checked = true;
                    ((Button)dialog.Controls.Find("but_savecombine", true)[0]).PerformClick();
                }
            });
            Assert.Equal(new[] { "process1", "process3" }, SavedIds(split));
            Assert.Equal(new[] { "process3" }, SavedIds(combined));
            GlobalParameter global = JsonConvert.DeserializeObject<GlobalParameter>(combineandsplit.LoadParameter(combined));
            Assert.Equal(point, global.ProjectDataList[0].ControlModuleDataList[0].Positionpropertylist.Single().id);
        }

        private static string OfflineController([CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "stubs", "offline_controller.py");
        }

        [Fact]
        public void Offline_download_sends_the_process_to_the_controller_and_reads_its_states_back()
        {
            string folder = TempFile("");
            Directory.CreateDirectory(folder);
            int port;
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            ProcessStartInfo info = new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} --record \"{2}/record.txt\"", OfflineController(), port, folder));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            Process controller = Process.Start(info);
            try
            {
                controller.StandardOutput.ReadLine();
                string json = null;
                OnMainForm(form =>
                {
                    ControlModuleClass cm = form.ControlModuleList[0];
                    AddPoint(cm);
                    json = JsonConvert.SerializeObject(cm.SaveData());
                    using (OfflineRobotForm offline = new OfflineRobotForm(cm.processName + ".hi", json, "127.0.0.1", port))
                    {
                        offline.Show();
                        Assert.False(((CheckBox)offline.Controls.Find("checkBox_passthough", true)[0]).Checked);
                        AnswerDialogs();
                        ((Button)offline.Controls["DownProcess"]).PerformClick();
                        Assert.Equal("ok", offline.Controls["label_state"].Text);
                        ((CheckBox)offline.Controls.Find("checkBox_passthough", true)[0]).Checked = true;
                    }
                    // A new window asks the controller for its states.
                    using (OfflineRobotForm again = new OfflineRobotForm(cm.processName + ".hi", json, "127.0.0.1", port))
                        Assert.True(((CheckBox)again.Controls.Find("checkBox_passthough", true)[0]).Checked);
                });
                Assert.Equal(json, File.ReadAllText(Path.Combine(folder, "process1.hi")));
            }
            finally
            {
                controller.Kill();
            }
        }
    }
}
