/*
 * Drives the main window end to end under xUnit. Each test starts a real MainForm on its own STA
 * thread through OnMainForm, builds processes on its ControlModuleClass tabs, and clicks menu
 * items and dialog buttons as a user would. Modal dialogs that a handler opens are answered by the
 * timer from AnswerDialogs. That timer must be started before the click that opens them, because
 * the click does not return until the dialog closes. Saved files are checked after the window has
 * closed by deserializing them into GlobalParameter. The offline download test also runs a Python
 * controller script as a child process on a loopback port.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using MiviVia.Baseclass;
using MiviVia.ControlModule.Module;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.Data;
using MiviVia.UI;
using Newtonsoft.Json;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs of the main window: save and open, templates, combine and split, offline download.
    /// </summary>
    public class MainFormTests
    {
        public MainFormTests()
        {
            // Relative files such as subprocess.template then resolve in the test output folder,
            // whatever folder the runner started in.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Runs the test body on the UI thread of the shown main window, which opens with one
        /// process tab as the program starts; closing it ends the processes' threads.
        /// </summary>
        internal static void OnMainForm(Action<MainForm> body)
        {
            // Keeps an exception from the body so it can be rethrown on the test thread once the
            // UI thread has ended.
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                MainForm form = new MainForm();
                // Shown is raised once the window is displayed and its message loop runs, so the
                // body can click controls and open modal dialogs.
                form.Shown += (s, e) =>
                {
                    try { body(form); }
                    catch (Exception ex) { failure = ex; }
                    // Closing ends Application.Run whether or not the body threw, which lets the
                    // thread finish.
                    form.Close();
                };
                Application.Run(form);
            });
            // WinForms controls and the file dialogs need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // If a dialog is left unanswered, the window never closes and this 120 s limit fails
            // the test.
            Assert.True(ui.Join(120000));
            // The original exception is kept as the inner exception, so its UI-thread stack trace
            // is not lost.
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// Answers the dialogs that handlers open, as a user would: each file dialog gets the
        /// next path typed in, each message box is closed.
        /// </summary>
        private static void AnswerDialogs(params string[] paths)
        {
            // Paths are used in the order the file dialogs appear.
            Queue<string> next = new Queue<string>(paths);
            // A Forms timer ticks on the thread that created it, and it keeps ticking inside a
            // modal dialog's message loop. So it reaches dialogs opened by a handler that is still
            // blocked waiting for them.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                // The list is copied because closing a form changes Application.OpenForms during
                // the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Dialogs are recognized only by their type name; any message box is closed
                    // without a choice.
                    if (dialog.GetType().Name == "MessageBoxForm")
                        dialog.Close();
                    // The file name box is taken to be the ComboBox that is still empty, so each
                    // dialog gets one path typed in and is then left alone.
                    ComboBox name = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.Text == "");
                    // When the queue is empty, further file dialogs stay open until OnMainForm's
                    // limit runs out.
                    if (dialog.GetType().Name != "DialogForm" || name == null || next.Count == 0)
                        continue;
                    name.Text = next.Dequeue();
                    // The file dialog's confirm button reads Open or Save depending on its kind.
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                }
            };
            timer.Start();
        }

        private static string TempFile(string extension)
        {
            // A fresh GUID keeps runs apart; an empty extension gives a name the offline test uses
            // as a folder.
            return Path.Combine(Path.GetTempPath(), "mainform_" + Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>
        /// Adds a position block to the main canvas at a fixed point with an empty third argument,
        /// unlike sub-process blocks, which pass rc.id and true. Tests read the returned property's
        /// id.
        /// </summary>
        private static Positionproperty AddPoint(ControlModuleClass cm)
        {
            Positionproperty p = new Positionproperty();
            p.Loction = new Point(300, 150);
            cm.PositionModule(p, "P", "", false);
            return p;
        }

        private static List<string> SavedIds(string path)
        {
            // Reads a saved file back and lists the ControlModuleid of each process in the first
            // project, in saved order.
            GlobalParameter global = JsonConvert.DeserializeObject<GlobalParameter>(combineandsplit.LoadParameter(path));
            return global.ProjectDataList[0].ControlModuleDataList.Select(c => c.ControlModuleid).ToList();
        }

        internal static ToolStripDropDownButton Menu(MainForm form, string name)
        {
            // The cast throws if the named tool strip item is not a drop-down button.
            return (ToolStripDropDownButton)((ToolStrip)form.Controls["toolStrip_main"]).Items[name];
        }

        /// <summary>
        /// Lets the window work (a run's thread invokes it) until done, for at most 20 s.
        /// </summary>
        private static bool Until(Func<bool> done)
        {
            for (int t = 0; t < 1000 && !done(); t++)
            {
                // DoEvents handles the Invoke calls coming from the run's thread while the test
                // holds the UI thread.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // One last check, so a condition met during the final round still passes.
            return done();
        }

        [Fact]
        public void A_saved_process_opens_over_a_focused_tab_the_same_and_runs_on_its_variables()
        {
            // text holds plain text and is used to prove that open rejects a file that is not a
            // process.
            string path = TempFile(".hi"), text = TempFile(".txt");
            File.WriteAllText(text, "not a process");
            OnMainForm(form =>
            {
                ControlModuleClass cm = form.ControlModuleList[0];
                ControlModuleData declarations = new ControlModuleData();
                // Declares the variables the flow uses: position p1 and integer n with value 1.
                declarations.PositionList.Add(new Position(0, "p1", 250, 0, -20, 0, 0, 0, 1, ""));
                declarations.IntList.Add(new Hint { name = "n", value = 1 });
                cm.RefrushData(declarations);
                cm.StartorEndpropertylist[0].Robotid = 141;   // an arm no other test moves
                Positionproperty p = AddPoint(cm);
                // The block targets p1 only by name, so its coordinates come from the
                // declarations, which must survive save and open.
                p.targetposition = new Position { name = "p1" };
                string start = cm.StartorEndpropertylist[0].Startid, end = cm.StartorEndpropertylist[0].Endid;
                // n is 1: to p1; else straight to the end.
                Arrowproperty condition = RunTests.Arrow(cm, start, p.id, "int-n==1", true);
                RunTests.Arrow(cm, condition.labelid, end);
                RunTests.Arrow(cm, p.id, end);
                // The keys are sorted so the comparison after opening does not depend on
                // dictionary order.
                List<string> blocks = cm.labelDictionary.Keys.OrderBy(k => k).ToList();
                // The focus moves to a block of a second process, yet the open below must still
                // put process1 back in the first tab.
                ControlModuleClass other = form.NewProcess();
                Assert.True(other.labelDictionary.Values.First().Focus());

                ToolStripDropDownButton file = Menu(form, "toolStripDropDownButton_tool");
                // The three paths answer, in order, the save dialog, the first open (the text
                // file) and the second open.
                AnswerDialogs(path, text, path);
                file.DropDownItems["toolStripMenuItem_save"].PerformClick();
                // A file that is no process file gives a message and changes nothing.
                file.DropDownItems["toolStripMenuItem_open"].PerformClick();
                // The second tab still holds the very same object, so the failed open replaced
                // nothing.
                Assert.Same(other, form.ControlModuleList[1]);
                file.DropDownItems["toolStripMenuItem_open"].PerformClick();

                Assert.Equal(new[] { "process1", "process2" }, form.ControlModuleList.Select(c => c.processName));
                Assert.Equal(new[] { "process1", "process2" }, form.tabControl_process.TabPages.Cast<TabPage>().Select(t => t.Text));
                ControlModuleClass opened = form.ControlModuleList[0];
                Assert.Equal("process1", opened.ControlModuleid);
                Assert.Equal(blocks, opened.labelDictionary.Keys.OrderBy(k => k));
                // Block positions on the canvas are restored exactly.
                Assert.Equal(p.Loction, opened.labelDictionary[p.id].Location);
                // The canvas, run bar and data tabs span the tab area, as in a new process.
                Assert.All(opened.Tab_change.Controls.Cast<Control>(), c => Assert.Equal(form.tabControl_process.DisplayRectangle.Width, c.Width));

                // The run button handlers are private, so they are invoked through reflection with
                // a null sender.
                Type type = typeof(ControlModuleClass);
                BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
                type.GetMethod("btn_robotinit_Click", hidden).Invoke(opened, new object[] { null, EventArgs.Empty });
                // The run only starts once the arm reports it is initialized.
                Assert.True(Until(() => opened.Robot_init));
                type.GetMethod("Btn_Start_Click", hidden).Invoke(opened, new object[] { null, EventArgs.Empty });
                // The flow executes on Process_thread, so its end marks the end of the run.
                Thread run = (Thread)type.GetField("Process_thread", hidden).GetValue(opened);
                Assert.True(Until(() => !run.IsAlive));
                // Fresh coordinates show where the run left the arm. x 250 and z -20, the p1
                // values, to two decimals, prove that n==1 took the branch to p1.
                opened.robot.get_scara_param();
                Assert.Equal(250f, opened.robot.x, 2);
                Assert.Equal(-20f, opened.robot.z, 2);
            });
        }

        [Fact]
        public void A_subprocess_saved_as_template_is_inserted_from_the_main_window()
        {
            // Starts with no template file, so the menu's Single lookup below finds just the one
            // saved here.
            File.Delete("subprocess.template");
            OnMainForm(form =>
            {
                ControlModuleClass cm = form.ControlModuleList[0];
                Recombinationproperty rc = new Recombinationproperty();
                rc.Loction = new Point(300, 150);
                cm.RecombinationModule(rc, "RC", "", null);
                cm.RcCombineID = rc.id;
                StartorEndproperty sub = new StartorEndproperty();
                sub.StartLoction = new Point(100, 10);
                sub.EndLoction = new Point(100, 300);
                // The sub-process gets its own start/end pair and a position block, each passing
                // rc.id as its parent along with true.
                cm.StartorEndModule(sub, "StartorEnd", rc.id, true);
                Positionproperty p = new Positionproperty();
                p.Loction = new Point(100, 120);
                cm.PositionModule(p, "P", rc.id, true);

                // A right click opens the block's label_menu with the block as its source
                // control (Mono sets it through SetSourceControl, .NET through Show).
                ContextMenuStrip menu = EditorTests.Field<ContextMenuStrip>(cm, "label_menu");
                MethodInfo source = typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance);
                if (source != null) source.Invoke(menu, new object[] { cm.labelDictionary[rc.id] });
                menu.Show(cm.labelDictionary[rc.id], Point.Empty);
                // Registered before the click, so the modal Introduction dialog that saving a
                // template opens is answered without changes.
                EditorTests.OnDialog<Introduction>(dialog => { });
                EditorTests.Field<ToolStripMenuItem>(cm, "label_template").PerformClick();
                menu.Close();

                // The template menu lists it by name; a click adds it as a new sub-process.
                ToolStripDropDownButton templates = Menu(form, "toolStripDropDownButton_template");
                // The menu is opened first, as a user would, before its items are searched.
                templates.ShowDropDown();
                templates.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == rc.Name).PerformClick();
                templates.HideDropDown();
                Recombinationproperty again = cm.Recombinationpropertylist.Last();
                Assert.NotEqual(rc.id, again.id);
                // Copied blocks take the new sub-process id plus the part after the first hyphen
                // of the original id. For example, X-7 inserted under new id Y becomes Y-7.
                Assert.Contains(cm.Positionpropertylist, x => x.id == again.id + "-" + p.id.Split('-')[1]);
                Assert.Contains(cm.StartorEndpropertylist, x => x.Startid == again.id + "-" + sub.Startid.Split('-')[1]);
                Label block = cm.labelDictionary[again.id];
                // The inserted block must not overlap any other visible control on the canvas.
                Assert.DoesNotContain(cm.DrawPanel.Controls.Cast<Control>(), c => c != block && c.Visible && c.Bounds.IntersectsWith(block.Bounds));
            });
            File.Delete("subprocess.template");
        }

        [Fact]
        public void Split_then_combine_keeps_the_chosen_processes()
        {
            string split = TempFile(".hi"), combined = TempFile(".hi");
            string point = null;
            OnMainForm(form =>
            {
                // Two NewProcess calls give three processes; the point goes into process3.
                form.NewProcess();
                point = AddPoint(form.NewProcess()).id;
                using (combineandsplit dialog = new combineandsplit(form.ControlModuleList))
                {
                    dialog.Show();
                    // split answers both the split save and the file that but_find_one opens for
                    // combining; combined answers the combined save.
                    AnswerDialogs(split, split, combined);
                    Control panel1 = dialog.Controls.Find("panel1", true)[0], panel2 = dialog.Controls.Find("panel2", true)[0];
                    ((CheckBox)panel1.Controls["process1"]).Checked = true;
                    ((CheckBox)panel1.Controls["process3"]).Checked = true;
                    ((Button)dialog.Controls.Find("but_savespit", true)[0]).PerformClick();

                    ((Button)dialog.Controls.Find("but_find_one", true)[0]).PerformClick();
                    // Opening the split file lists only the two processes that were ticked.
                    Assert.Equal(new[] { "process1", "process3" }, panel2.Controls.Cast<Control>().Select(c => c.Text));
                    ((CheckBox)panel2.Controls["process3"]).Checked = true;
                    ((Button)dialog.Controls.Find("but_savecombine", true)[0]).PerformClick();
                }
            });
            // These checks run after the window has closed, on the files alone.
            Assert.Equal(new[] { "process1", "process3" }, SavedIds(split));
            Assert.Equal(new[] { "process3" }, SavedIds(combined));
            GlobalParameter global = JsonConvert.DeserializeObject<GlobalParameter>(combineandsplit.LoadParameter(combined));
            // The point keeps its id through the split and the combine.
            Assert.Equal(point, global.ProjectDataList[0].ControlModuleDataList[0].Positionpropertylist.Single().id);
        }

        private static string OfflineController([CallerFilePath] string here = "")
        {
            // CallerFilePath gives this source file's path at build time, so the script is found
            // from the source tree rather than the output folder.
            return Path.Combine(Path.GetDirectoryName(here), "..", "stubs", "offline_controller.py");
        }

        [Fact]
        public void Offline_download_sends_the_process_to_the_controller_and_reads_its_states_back()
        {
            string folder = TempFile("");
            Directory.CreateDirectory(folder);
            int port;
            // Binding port 0 lets the system pick a free UDP port; the probe is closed again
            // before the controller uses that port.
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            ProcessStartInfo info = new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} --record \"{2}/record.txt\"", OfflineController(), port, folder));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            Process controller = Process.Start(info);
            try
            {
                // Blocks until the controller prints its first line, taken as its sign that it is
                // ready.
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
                        // A new window starts with pass-through unchecked.
                        Assert.False(((CheckBox)offline.Controls.Find("checkBox_passthough", true)[0]).Checked);
                        // With no paths, only message boxes are answered.
                        AnswerDialogs();
                        ((Button)offline.Controls["DownProcess"]).PerformClick();
                        Assert.Equal("ok", offline.Controls["label_state"].Text);
                        ((CheckBox)offline.Controls.Find("checkBox_passthough", true)[0]).Checked = true;
                    }
                    // A new window asks the controller for its states.
                    using (OfflineRobotForm again = new OfflineRobotForm(cm.processName + ".hi", json, "127.0.0.1", port))
                        Assert.True(((CheckBox)again.Controls.Find("checkBox_passthough", true)[0]).Checked);
                });
                // The controller recorded the download under the process name with .hi, holding
                // exactly the JSON that was sent.
                Assert.Equal(json, File.ReadAllText(Path.Combine(folder, "process1.hi")));
            }
            finally
            {
                // Killing the controller in finally means it does not outlive a failed test.
                controller.Kill();
            }
        }
    }
}
