/*
 * Drives whole runs of a process tab against a robot of a given id. Tab builds a form on its own
 * STA thread and loads declarations. It lets the test add blocks and arrows, press buttons by
 * calling their private handlers, and wait for the run thread. Each test draws a chart on the UI
 * thread, initialises the robot, runs, and then checks the robot's position, digital outputs,
 * variables or log. Blocks must exist before the arrows naming them, and Init comes before any
 * run.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ControlBeanExDll;
using MiviVia.Baseclass;
using MiviVia.ControlModule.Module;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs of a process tab (new ControlModuleClass(tabPage)) on the arm stand-in.
    /// </summary>
    public class RunTests
    {
        /// <summary>
        /// Relative paths used during a run resolve against the base directory in every test.
        /// </summary>
        public RunTests()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// A process tab in a shown form on its own UI thread, with its declarations loaded from
        /// data and the arm of the given id.
        /// </summary>
        private sealed class Tab : IDisposable
        {
            /// <summary>
            /// The tab's button handlers and the fields Process_thread, Module_menu and Tracktype
            /// are private instance members, reached by reflection with these flags.
            /// </summary>
            private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            /// <summary>
            /// Assigned on the UI thread inside the thread body; other threads read it only after
            /// the Shown signal, which comes after the assignment.
            /// </summary>
            public ControlModuleClass Cm;
            private Form form;
            private readonly Thread ui;
            /// <summary>
            /// Vertical position of the last placed block; each new block goes 60 pixels lower.
            /// </summary>
            private int y = 60;

            public Tab(int robotid, ControlModuleData data)
            {
                // Set by the form's Shown event, so the constructor returns only once the message
                // loop is running and Invoke can reach the form.
                ManualResetEvent shown = new ManualResetEvent(false);
                ui = new Thread(() =>
                {
                    form = new Form();
                    form.Size = new Size(1600, 1000);
                    TabControl tabs = new TabControl();
                    tabs.Dock = DockStyle.Fill;
                    TabPage page = new TabPage("run");
                    tabs.TabPages.Add(page);
                    form.Controls.Add(tabs);
                    Cm = new ControlModuleClass(page);
                    form.Shown += (s, e) => shown.Set();
                    // Application.Run keeps this thread in the form's message loop until Dispose
                    // closes the form.
                    Application.Run(form);
                });
                // Windows Forms needs a single-threaded apartment on its UI thread.
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                // A form that is not shown within 30 seconds fails the test here, instead of
                // blocking later Invoke calls.
                Assert.True(shown.WaitOne(30000));
                Ui(() =>
                {
                    // The first start-or-end entry takes the robot id, and only then does
                    // RefrushData load the declarations.
                    Cm.StartorEndpropertylist[0].Robotid = robotid;
                    Cm.RefrushData(data);
                });
            }

            public ControlBeanEx Robot { get { return Cm.robot; } }
            public string Start { get { return Cm.StartorEndpropertylist[0].Startid; } }
            public string End { get { return Cm.StartorEndpropertylist[0].Endid; } }
            /// <summary>
            /// Read through reflection on each access, so a new run's thread is seen as soon as the
            /// field is replaced.
            /// </summary>
            public Thread Process { get { return (Thread)typeof(ControlModuleClass).GetField("Process_thread", Hidden).GetValue(Cm); } }

            public void Ui(Action a)
            {
                // Invoke runs the action on the UI thread and waits for it, and an exception
                // thrown in the action comes back to the caller.
                form.Invoke(a);
            }

            /// <summary>
            /// What a click on the named button runs.
            /// </summary>
            public void Click(string handler)
            {
                // The private handler is looked up by name and called on the UI thread with a null
                // sender and EventArgs.Empty.
                Ui(() => typeof(ControlModuleClass).GetMethod(handler, Hidden).Invoke(Cm, new object[] { null, EventArgs.Empty }));
            }

            private Point Next()
            {
                // The first block lands at (200, 120), the next at (200, 180), and so on.
                y += 60;
                return new Point(200, y);
            }

            public string Point(string name)
            {
                Positionproperty p = new Positionproperty();
                p.Loction = Next();
                p.targetposition = new Position { name = name };
                // Point, Output and Delay each fill a property object, hand it to the tab's module
                // method, and return the id that call gives it; arrows then name the block by that
                // id.
                Cm.PositionModule(p, "P", "", false);
                return p.id;
            }

            public string Output(string content)
            {
                Outputproperty o = new Outputproperty();
                o.Loction = Next();
                o.OutputContent = content;
                o.Delay = 0;
                Cm.OutputModule(o, "O", "", false);
                return o.id;
            }

            public string Delay(int ms)
            {
                DelayorVarproperty d = new DelayorVarproperty();
                d.Loction = Next();
                d.Delay = ms;
                Cm.DelayorVarModule(d, "DV", "", false);
                return d.id;
            }

            /// <summary>
            /// A track block added from the canvas menu, its track chosen in its property window,
            /// as a user does both.
            /// </summary>
            public string Track(string track)
            {
                ((ContextMenuStrip)typeof(ControlModuleClass).GetField("Module_menu", Hidden).GetValue(Cm)).Items["Module_Track"].PerformClick();
                // The menu click appends the new block's property, so the last entry is that
                // block.
                Trackproperty t = Cm.Trackpropertylist[Cm.Trackpropertylist.Count - 1];
                // A Forms timer ticks on the UI thread, so it can find and close the property
                // window while the double-click call below has it open.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = null;
                    // Ticks that come before the property window is open return and wait for the
                    // next 200 ms tick.
                    foreach (Form f in Application.OpenForms)
                        if (f is MiviVia.UI.Property) dialog = f;
                    if (dialog == null) return;
                    timer.Stop();
                    ((ComboBox)typeof(ControlModuleClass).GetField("Tracktype", Hidden).GetValue(Cm)).Text = track;
                    dialog.Close();
                };
                timer.Start();
                // A left double-click on the block's label is what opens its property window.
                typeof(ControlModuleClass).GetMethod("label_MouseDoubleClick", Hidden).Invoke(Cm,
                    new object[] { Cm.labelDictionary[t.id], new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
                return t.id;
            }

            public Arrowproperty Arrow(string tail, string head, string condition = "", bool otherwise = false)
            {
                return RunTests.Arrow(Cm, tail, head, condition, otherwise);
            }

            public void Init()
            {
                Click("btn_robotinit_Click");
                // Init waits until Robot_init turns true, for up to the default 10 seconds.
                Assert.True(Until(() => Cm.Robot_init));
            }

            /// <summary>
            /// Start button, then waits for the run's thread to end.
            /// </summary>
            public void Run()
            {
                // The previous run's thread is kept, so the wait below is not satisfied by that
                // already finished thread.
                Thread before = Process;
                Click("Btn_Start_Click");
                // The run counts as over once Process_thread holds a different thread and that
                // thread has stopped, within 20 seconds.
                Assert.True(Until(() => Process != before && !Process.IsAlive, 20000));
            }

            public void AssertAt(float x, float y, float z)
            {
                // get_scara_param is called before x, y and z are read, as the tests also do when
                // they poll the position; each coordinate is compared to two decimal places.
                Robot.get_scara_param();
                Assert.Equal(x, Robot.x, 2);
                Assert.Equal(y, Robot.y, 2);
                Assert.Equal(z, Robot.z, 2);
            }

            public void Dispose()
            {
                Ui(() =>
                {
                    // Module threads are stopped and any command server closed before the form, so
                    // closing the form ends Application.Run and the UI thread can be joined.
                    Cm.ModuleThreadAdort();
                    if (Cm.server_var != null) Cm.server_var.close();
                    form.Close();
                });
                // Waits up to 10 seconds for the message loop to end.
                ui.Join(10000);
            }
        }

        /// <summary>
        /// Links two blocks by id. The tail's label must already be in labelDictionary, because the
        /// drawing points are taken from it.
        /// </summary>
        internal static Arrowproperty Arrow(ControlModuleClass cm, string tail, string head, string condition = "", bool otherwise = false)
        {
            Arrowproperty a = new Arrowproperty();
            Label t = cm.labelDictionary[tail];
            a.tailcorrelationlabelid = tail;
            a.headcorrelationlabelid = head;
            // The arrow starts at the bottom middle of the tail label and ends 30 pixels below it;
            // the block it enters is set by the head id.
            a.startPoint = new PointF(t.Left + t.Width / 2, t.Bottom);
            a.endPoint = new PointF(t.Left + t.Width / 2, t.Bottom + 30);
            // A condition arrow with otherwise set gets a label of its own, and the else arrow is
            // drawn from that labelid, as the first test does.
            a.ConditionsContent = condition;
            a.elsechecked = otherwise;
            cm.ArrowModuleModule(a, "A", "", false);
            return a;
        }

        /// <summary>
        /// Polls every 20 ms until done() is true or the time is spent, then checks once more. With
        /// the default 10000 ms, that is up to 500 checks plus the last.
        /// </summary>
        private static bool Until(Func<bool> done, int ms = 10000)
        {
            for (int t = 0; t < ms; t += 20)
            {
                if (done()) return true;
                Thread.Sleep(20);
            }
            return done();
        }

        private static ControlModuleData Declarations()
        {
            ControlModuleData data = new ControlModuleData();
            // Three points, digital output 2 named "lamp", and the int n starting at 0, which the
            // tests below rely on.
            data.PositionList.Add(new Position(0, "p1", 250, 0, -20, 0, 0, 0, 1, ""));
            data.PositionList.Add(new Position(1, "p2", 300, 50, -30, 10, 0, 0, 1, ""));
            data.PositionList.Add(new Position(2, "p3", 200, 100, -40, 20, 0, 0, 1, ""));
            data.DOList.Add(new HDO { do_index = 2, do_name = "lamp" });
            data.IntList.Add(new Hint { name = "n", value = 0 });
            return data;
        }

        [Fact]
        public void A_run_goes_through_the_chart_and_a_false_condition_takes_the_else_branch()
        {
            using (Tab tab = new Tab(101, Declarations()))
            {
                tab.Ui(() =>
                {
                    // All blocks are placed first, so the arrows can look up their labels.
                    string p1 = tab.Point("p1"), o = tab.Output("lamp==1"), dv = tab.Delay(100), p2 = tab.Point("p2"), p3 = tab.Point("p3");
                    tab.Arrow(tab.Start, p1);
                    tab.Arrow(p1, o);
                    tab.Arrow(o, dv);
                    Arrowproperty condition = tab.Arrow(dv, p2, "int-n==1", true);
                    tab.Arrow(condition.labelid, p3);   // the else arrow hangs from the condition label
                    tab.Arrow(p2, tab.End);
                    tab.Arrow(p3, tab.End);
                    tab.Cm.SaveData();   // saving takes the variables from the grid
                });
                tab.Init();

                tab.Run();
                tab.AssertAt(200, 100, -40);   // n is 0: else branch to p3
                // The output block's "lamp==1" raised digital output 2, the index declared for
                // lamp.
                Assert.Equal(1, tab.Robot.get_digital_out(2));
                // runsate is false again once the run has ended.
                Assert.False(tab.Cm.runsate);

                // With n at 1 the condition holds, so the next run goes to p2 instead.
                tab.Cm.publicVarDictionary["int-n"] = "1";
                tab.Run();
                tab.AssertAt(300, 50, -30);

                // The run's log lines land in today's file of this process under Log/Robot.
                string log = System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "Log/Robot/" + DateTime.Now.ToString("yyyy-MM-dd") + tab.Cm.ControlModuleid + ".txt");
                // The tab's "Run" message text is written to that file during the run.
                Assert.Contains((string)tab.Cm.MyHashMessageText["Run"], log);
            }
        }

        [Fact]
        public void A_track_block_follows_its_track_file()
        {
            // The program reads AppDomain.BaseDirectory + "track/"; under the test host the base
            // directory has no trailing separator, so the shipped file is put where that points.
            string dir = AppDomain.CurrentDomain.BaseDirectory + "track/";
            System.IO.Directory.CreateDirectory(dir);
            // The copy overwrites, so a file left from an earlier test run does not make it fail.
            System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "track", "square"), dir + "square", true);
            using (Tab tab = new Tab(106, Declarations()))
            {
                tab.Ui(() =>
                {
                    string t = tab.Track("square");   // track/square, shipped with the program
                    // EditorTests.Join links the start block to the track block.
                    EditorTests.Join(tab.Cm, tab.Start, t);   // dragged onto the block, as a user joins it
                    tab.Arrow(t, tab.End);
                });
                tab.Init();
                tab.Run();
                tab.AssertAt(250, 0, -10);   // its last point, back up at the file's safe height
            }
        }

        [Fact]
        public void Stop_during_a_delay_ends_the_run()
        {
            using (Tab tab = new Tab(102, Declarations()))
            {
                tab.Ui(() =>
                {
                    // A 20 second delay keeps the run thread waiting long enough to be caught
                    // there.
                    string dv = tab.Delay(20000), p1 = tab.Point("p1");
                    tab.Arrow(tab.Start, dv);
                    tab.Arrow(dv, p1);
                    tab.Arrow(p1, tab.End);
                });
                tab.Init();
                tab.Click("Btn_Start_Click");
                // WaitSleepJoin shows the run thread is inside the delay's wait when the stop is
                // pressed.
                Assert.True(Until(() => tab.Process != null && tab.Process.ThreadState == ThreadState.WaitSleepJoin));
                Thread process = tab.Process;

                tab.Click("Btn_End_Click");
                // The stop has to end the thread within 3 seconds, far short of the 20 second
                // delay.
                Assert.True(Until(() => !process.IsAlive, 3000));
                Assert.False(tab.Cm.runsate);
                tab.AssertAt(200, 200, 0);   // p1 never reached
            }
        }

        [Fact]
        public void The_Run_input_starts_a_run_and_the_Stop_input_ends_it()
        {
            ControlModuleData data = Declarations();
            // Inputs 3 and 4 get the names that start and stop a run, and btn_Load_Click below
            // reads them from the IO grid.
            data.DIList.Add(new HDI { di_index = 3, di_name = "System_IO_Run" });
            data.DIList.Add(new HDI { di_index = 4, di_name = "System_IO_Stop" });
            using (Tab tab = new Tab(103, data))
            {
                tab.Ui(() =>
                {
                    string p1 = tab.Point("p1"), dv = tab.Delay(20000), p2 = tab.Point("p2");
                    tab.Arrow(tab.Start, p1);
                    tab.Arrow(p1, dv);
                    tab.Arrow(dv, p2);
                    tab.Arrow(p2, tab.End);
                });
                tab.Click("btn_Load_Click");   // takes the signal names from the IO grid
                tab.Init();

                // Raising input 3, with no button pressed, has to start the run thread.
                tab.Robot.set_digital_in(3, true);
                Assert.True(Until(() => tab.Process != null && tab.Process.IsAlive));
                // x reaching 250 means p1 was reached and the run is now in the delay.
                Assert.True(Until(() => { tab.Robot.get_scara_param(); return tab.Robot.x == 250f; }));
                // Input 3 is lowered again before input 4 is raised.
                tab.Robot.set_digital_in(3, false);

                Thread process = tab.Process;
                tab.Robot.set_digital_in(4, true);
                // The stop input has to end the run within 3 seconds, while it is still in the 20
                // second delay.
                Assert.True(Until(() => !process.IsAlive, 3000));
                tab.AssertAt(250, 0, -20);   // p2 never reached
            }
        }

        [Fact]
        public void Leaving_the_safe_area_raises_its_output_and_stops_the_run()
        {
            ControlModuleData data = Declarations();
            data.PositionList.Add(new Position(3, "high", 300, 50, 40, 0, 0, 0, 1, ""));   // z above the area's 0
            data.DOList.Add(new HDO { do_index = 5, do_name = "System_IO_Beyond_Limit" });
            using (Tab tab = new Tab(104, data))
            {
                tab.Ui(() =>
                {
                    string p1 = tab.Point("p1"), high = tab.Point("high"), dv = tab.Delay(3000), p3 = tab.Point("p3");
                    tab.Arrow(tab.Start, p1);
                    tab.Arrow(p1, high);
                    tab.Arrow(high, dv);
                    tab.Arrow(dv, p3);
                    tab.Arrow(p3, tab.End);
                    // SafeArea_Enble on the first start block turns the area check on; with it,
                    // reaching "high" has to end the run.
                    tab.Cm.StartorEndpropertylist[0].SafeArea_Enble = true;
                });
                tab.Init();
                tab.Click("Btn_Start_Click");
                Assert.True(Until(() => tab.Process != null && tab.Process.IsAlive));
                Thread process = tab.Process;
                // The run has to end on its own within 3 seconds, with no stop pressed.
                Assert.True(Until(() => !process.IsAlive, 3000));
                // Output 5, declared as System_IO_Beyond_Limit, is raised.
                Assert.Equal(1, tab.Robot.get_digital_out(5));
                tab.AssertAt(300, 50, 40);   // p3 never reached
            }
        }

        [Fact]
        public void A_safety_stop_in_step_mode_runs_no_further_block()
        {
            using (Tab tab = new Tab(107, Declarations()))
            {
                tab.Ui(() =>
                {
                    string dv = tab.Delay(300), p1 = tab.Point("p1");
                    tab.Arrow(tab.Start, dv);
                    tab.Arrow(dv, p1);
                    tab.Arrow(p1, tab.End);
                });
                tab.Init();
                // The Debug handler starts the run in step mode, and its thread is taken right
                // after.
                tab.Click("btn_Debug_Click");   // step mode
                Thread process = tab.Process;
                // A collision during the delay, while the window is busy for a second (as when it
                // draws), so the stop's run bar update waits for it.
                tab.Ui(() => { tab.Robot.set_collision(true); Thread.Sleep(1000); });
                // Even with the window busy, the run thread has to end within 3 seconds.
                Assert.True(Until(() => !process.IsAlive, 3000));
                // The collision is cleared only after the check.
                tab.Robot.set_collision(false);
                tab.AssertAt(200, 200, 0);   // p1 never reached
            }
        }

        [Fact]
        public void A_peer_reads_and_sets_variables_through_the_command_server()
        {
            // Binding to port 0 lets the system pick a free port, which is released again for the
            // command server to take.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (Tab tab = new Tab(105, Declarations()))
            {
                tab.Ui(() =>
                {
                    tab.Cm.StartorEndpropertylist[0].TCPServer_IP = "127.0.0.1";
                    tab.Cm.StartorEndpropertylist[0].TCPServer_Port = port;
                    tab.Cm.StartorEndpropertylist[0].TCPServer_Enable = true;
                    // IP, port and the enable flag are set on the first start block before
                    // ServerStartListenning is called.
                    tab.Cm.ServerStartListenning();
                });
                using (TcpClient peer = new TcpClient("127.0.0.1", port))
                {
                    NetworkStream s = peer.GetStream();
                    // A 5 second read timeout fails the test instead of hanging when no reply
                    // comes.
                    s.ReadTimeout = 5000;
                    Func<string, string> ask = body =>
                    {
                        string frame = body + "\r\n";
                        // Each request is sent as the frame's character count, a comma, and the
                        // frame. "get_var,int-n" plus CRLF is 15 characters, so
                        // "15,get_var,int-n\r\n" goes out.
                        byte[] b = Encoding.UTF8.GetBytes(frame.Length + "," + frame);
                        s.Write(b, 0, b.Length);
                        byte[] buf = new byte[256];
                        // One read of up to 256 bytes is taken as the whole reply.
                        return Encoding.UTF8.GetString(buf, 0, s.Read(buf, 0, buf.Length));
                    };
                    // Replies use the same framing: "get_var,int-n#0\r\n" is 17 characters, with
                    // n's declared value 0 after "#".
                    Assert.Equal("17,get_var,int-n#0\r\n", ask("get_var,int-n"));
                    Assert.Equal("17,set_var,int-n#7\r\n", ask("set_var,int-n#7"));
                    // The set reached the tab's variable dictionary.
                    Assert.Equal("7", tab.Cm.publicVarDictionary["int-n"]);
                    // An undeclared variable gets the reply "error,3", 9 characters with CRLF.
                    Assert.Equal("9,error,3\r\n", ask("get_var,int-m"));
                }
            }
        }

        /// <summary>
        /// Start, a point block with point correction and a client block asking for global
        /// variables, run against the vision stand-in: the run connects the blocks' clients itself.
        /// </summary>
        [Fact]
        public void A_run_takes_the_vision_correction_and_variables()
        {
            ControlModuleData data = Declarations();
            data.IntList.Add(new Hint { name = "count", value = 0 });
            data.FloatList.Add(new Hfloat { name = "speed", value = 0 });
            // The vision server script is started with a point correction and two global
            // variables, and its port is given to both blocks' clients.
            using (PeerTests.StandIn stand = new PeerTests.StandIn("vision_server.py", "--pointredress 1.5,-2,0.25,0 --globalvars int-count#5,float-speed#1.5"))
            using (Tab tab = new Tab(151, data))
            {
                tab.Ui(() =>
                {
                    string p1 = tab.Point("p1");
                    Positionproperty p = tab.Cm.Positionpropertylist.Find(t => t.id == p1);
                    // Redresspoint makes the point block ask the server at ClientIP:ClientPort for
                    // a correction of p1.
                    p.Redresspoint = true;
                    p.ClientIP = "127.0.0.1";
                    p.ClientPort = stand.Port;
                    VisualCommunicationproperty v = new VisualCommunicationproperty { Loction = new Point(200, 400), Clientenble = true,
                        ClientIP = "127.0.0.1", ClientPort = stand.Port, RequestType = (string)tab.Cm.MyHashText["RequestTypeGlobalvars"] };
                    tab.Cm.VisualCommunicationModule(v, "VC", "", false);
                    tab.Arrow(tab.Start, p1);
                    tab.Arrow(p1, v.id);
                    tab.Arrow(v.id, tab.End);
                    tab.Cm.SaveData();
                });
                tab.Init();
                tab.Run();
                // p1 (250, 0, -20) plus the correction 1.5, -2, 0.25 gives (251.5, -2, -19.75).
                tab.AssertAt(251.5f, -2, -19.75f);
                // The declared count and speed, both 0 before the run, take the values the server
                // sent.
                Assert.Equal("5", tab.Cm.publicVarDictionary["int-count"]);
                Assert.Equal("1.5", tab.Cm.publicVarDictionary["float-speed"]);
            }
        }

        /// <summary>
        /// Start, a serial block and a point block, the serial block on one end of a socat
        /// pseudo-terminal pair whose other end the test plays (README: the modem-line shim):
        /// a wrong reply stops the run before the point, the expected one lets it go on.
        /// </summary>
        [Fact]
        public void A_serial_block_lets_the_run_go_on_only_on_the_expected_reply()
        {
            // A fresh temp folder holds the two pseudo-terminal links and is deleted in finally.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "serial_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            string blockEnd = dir + "/block", deviceEnd = dir + "/device";
            // socat links two raw pseudo-terminals; one path is given to the serial block, and the
            // test reads and writes the other.
            System.Diagnostics.Process socat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + blockEnd + " pty,raw,echo=0,link=" + deviceEnd) { UseShellExecute = false });
            try
            {
                // The links appear only once socat has made them, so both paths are awaited before
                // they are opened.
                Assert.True(Until(() => System.IO.File.Exists(blockEnd) && System.IO.File.Exists(deviceEnd)));
                // Separate streams: one read-write FileStream would send what it read back out.
                using (var deviceIn = new System.IO.FileStream(deviceEnd, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                using (var deviceOut = new System.IO.FileStream(deviceEnd, System.IO.FileMode.Open, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
                using (Tab tab = new Tab(152, Declarations()))
                {
                    tab.Ui(() =>
                    {
                        // The block sends "PING" and expects "PONG" back.
                        Serialproperty s = new Serialproperty { Loction = new Point(200, 120), SerialPortName = blockEnd, Sendcom = "PING", Checkrev = "PONG" };
                        tab.Cm.SerialModule(s, "S", "", false);
                        string p1 = tab.Point("p1");
                        tab.Arrow(tab.Start, s.id);
                        tab.Arrow(s.id, p1);
                        tab.Arrow(p1, tab.End);
                    });
                    tab.Init();
                    // A wrong reply comes first, then the right one, on the same tab.
                    foreach (string reply in new[] { "NOPE", "PONG" })
                    {
                        byte[] got = new byte[4];
                        // The device thread reads exactly the 4 bytes of "PING", looping because
                        // one Read may return fewer. Only then does it answer with the reply and
                        // CRLF.
                        Thread device = new Thread(() =>
                        {
                            for (int n = 0; n < 4; )
                                n += deviceIn.Read(got, n, 4 - n);
                            byte[] b = Encoding.ASCII.GetBytes(reply + "\r\n");
                            deviceOut.Write(b, 0, b.Length);
                            deviceOut.Flush();
                        });
                        device.Start();
                        tab.Run();
                        // Join makes sure the device thread has finished before got is checked.
                        device.Join();
                        Assert.Equal("PING", Encoding.ASCII.GetString(got));
                        if (reply == "NOPE")
                        {
                            tab.AssertAt(200, 200, 0);   // stopped before p1
                            string log = System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "Log/Robot/" + DateTime.Now.ToString("yyyy-MM-dd") + tab.Cm.ControlModuleid + ".txt");
                            // The SerialportReceiveCheck message text is in the day's log after
                            // the wrong reply.
                            Assert.Contains((string)tab.Cm.MyHashMessageText["SerialportReceiveCheck"], log);
                        }
                        else
                            tab.AssertAt(250, 0, -20);
                    }
                }
            }
            finally
            {
                // socat is killed and waited for before the folder is deleted.
                socat.Kill();
                socat.WaitForExit();
                System.IO.Directory.Delete(dir, true);
            }
        }
    }
}
