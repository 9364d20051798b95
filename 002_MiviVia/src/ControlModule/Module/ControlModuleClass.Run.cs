using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MiviVia.Baseclass;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.UI;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        #region 流程运行
        /// <summary>
        /// Process_thread's method. Walks the chart from the start block (or, after the Reset
        /// input, from the reset block) one RunMoubleUnit call at a time, until the end block, an
        /// unusable block ("error"), a flow with no way on ("") or a finished reset.
        /// </summary>
        private void process()
        {
            // Pallet blocks keep their progress in these dictionaries across runs.
            foreach (Palletproperty p in Palletpropertylist)
            {
                if (!pindexDictionary.ContainsKey(p.id)) pindexDictionary.Add(p.id, 0);
                if (!layerDictionary.ContainsKey(p.id)) layerDictionary.Add(p.id, 0);
            }
            // Every run start comes here: the blocks that will request connect their clients
            // (one left from the last run is closed first); Stop closes them.
            foreach (Positionproperty p in Positionpropertylist)
                if (p.Redresspoint) { p.Close(); p.Clientinit(); }
            foreach (Palletproperty p in Palletpropertylist)
                if (p.PalletRedress && (p.Palletredress_Enable || p.PalletArrayID_Enable)) { p.Close(); p.Clientinit(); }
            foreach (VisualCommunicationproperty v in VisualCommunicationpropertylist)
                if (v.Clientenble) { v.Close(); v.Clientinit(); }
            try
            {
                string endid = StartorEndpropertylist[0].Endid;
                string labelid = Reset_Flag ? ResetLogicpropertylist[0].id : StartorEndpropertylist[0].Startid;
                while (true)
                {
                    labelid = RunMoubleUnit(labelid);
                    if (labelid == endid)
                    {
                        print_log("End");
                        break;
                    }
                    if (labelid == "error")
                    {
                        print_log((string)MyHashMessageText["PropertyError"]);
                        break;
                    }
                    if (labelid == "" || labelid == "Reset Finished")
                        break;
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // Blocks without their own catch (the reset block) end the run here.
                print_log(ex.Message);
            }
            runsate = false;
            DebugState = false;
            SetRunUI(false);
        }

        /// <summary>
        /// Arm present, connected, initialised and free of collision, as the Run input asks; a
        /// failed check is shown and logged.
        /// </summary>
        private bool RobotReady()
        {
            string fault = null;
            if (robot == null)
                fault = "RobotNull";
            else
            {
                robot.get_scara_param();
                if (!robot.is_connected()) fault = "Notconnected";
                else if (!Robot_init || !robot.initial_finish) fault = "Notinit";
                else if (robot.is_collision()) fault = "RobotCollision";
            }
            if (fault == null) return true;
            MessageBox.Show((string)MyHashMessageText[fault]);
            print_log((string)MyHashMessageText[fault]);
            return false;
        }

        private bool ProcessAlive()
        {
            return Process_thread != null && Process_thread.IsAlive;
        }

        private bool ProcessSuspended()
        {
            return Process_thread != null && (Process_thread.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) != 0;
        }

        /// <summary>
        /// Starts a fresh run on a new Process_thread; in step mode every block waits for the
        /// debug button before the next one.
        /// </summary>
        private void StartProcess(bool debug)
        {
            Reset_Flag = false;
            DebugState = debug;
            myResetEvent.Reset();
            SetRunUI(true);
            ResetBackColor();
            LoadData();
            print_log((string)MyHashMessageText["ClearColor"]);
            // Set before the thread starts, so a run that ends at once leaves it false.
            runsate = true;
            Process_thread = new Thread(new ThreadStart(process));
            Process_thread.Start();
            print_log((string)MyHashMessageText["Run"]);
        }

        /// <summary>
        /// Start button and pause or resume toggle: a stopped chart starts, a running one pauses
        /// (arm first, then the thread), a paused one resumes, and a chart in step mode goes on
        /// running without stops.
        /// </summary>
        private void Btn_Start_Click(object sender, EventArgs e)
        {
            if (!RobotReady()) return;
            if (ProcessSuspended())
            {
                runsate = true;
                robot.resume_move();
                Process_thread.Resume();
                btn_start.Text = "";
                btn_start.BackgroundImage = Image.FromFile("picture/pause.png");
                print_log((string)MyHashMessageText["Continue"]);
            }
            else if (ProcessAlive() && DebugState)
            {
                DebugState = false;
                myResetEvent.Set();
                btn_Debug.BackColor = Color.White;
                btn_start.BackgroundImage = Image.FromFile("picture/pause.png");
                print_log((string)MyHashMessageText["Run"]);
            }
            else if (ProcessAlive())
            {
                robot.pause_move();
                Process_thread.Suspend();
                btn_start.BackgroundImage = Image.FromFile("picture/start-other.png");
                print_log((string)MyHashMessageText["Pause"]);
            }
            else
                StartProcess(false);
        }

        /// <summary>
        /// End button, also called by blocks that must end the run (on any thread, the program
        /// thread included, which is then aborted last). The run is ended before DebugState is
        /// dropped, so a step that is about to wait does not go on to the next block.
        /// </summary>
        private void Btn_End_Click(object sender, EventArgs e)
        {
            if (Process_thread != Thread.CurrentThread)
                adortProcess_Thread();
            DebugState = false;
            // Camera and communication resources of the blocks are closed (on the program thread
            // itself, before it ends).
            foreach (var t in VisualCommunicationpropertylist)
                t.Close();
            foreach (var t in Positionpropertylist)
                t.Close();
            foreach (var t in Palletpropertylist)
                t.Close();
            SetRunUI(false);
            adortProcess_Thread();
        }

        /// <summary>
        /// Debug button: starts the chart in step mode, or, while a step waits, lets the next
        /// block run; pressed during a normal run it switches that run to step mode.
        /// </summary>
        private void btn_Debug_Click(object sender, EventArgs e)
        {
            if (ProcessAlive())
            {
                if (DebugState)
                {
                    btn_Debug.BackColor = Color.White;
                    myResetEvent.Set();
                }
                else
                    DebugState = true;
                return;
            }
            if (!RobotReady()) return;
            StartProcess(true);
        }

        /// <summary>
        /// Called on the UI thread when a block turns blue; in step mode it marks the debug button
        /// as waiting for the next step.
        /// </summary>
        private void Debugrun()
        {
            if (DebugState)
                btn_Debug.BackColor = Color.Blue;
        }

        /// <summary>
        /// Ends Process_thread (a suspended one is resumed first so it can end) and stops the
        /// arm's motion. Called on the program thread itself, the abort is its last act.
        /// </summary>
        private void adortProcess_Thread()
        {
            runsate = false;
            Thread th = Process_thread;
            if (th == null || !th.IsAlive) return;
            if (robot != null)
                robot.stop_move();
            if (th == Thread.CurrentThread)
                th.Abort();
            try
            {
                if (ProcessSuspended())
                    th.Resume();
            }
            catch (ThreadStateException) { }
            th.Abort();
        }

        /// <summary>
        /// Start button image and the locks of the data grids for a run (true) or after it.
        /// </summary>
        private void SetRunUI(bool running)
        {
            btn_start.Invoke((Action)delegate
            {
                btn_start.BackgroundImage = Image.FromFile(running ? "picture/pause.png" : "picture/start.png");
                btn_start.Text = "";
                btn_start.Enabled = true;
                btn_end.Enabled = true;
                btn_Debug.BackColor = Color.White;
                if (running) TabControl_Data.SelectedIndex = 0;
                TabControl_Data.Enabled = true;
                if (TabControl_Data.Controls.Count != 5) return;
                foreach (DataGridView dg in new DataGridView[] { DataGridView_P, DataGridView_Pa, DataGridView_IO, DataGridView_Var })
                {
                    dg.ClearSelection();
                    dg.ReadOnly = running;
                }
                panel_DataGridView_P_Operation.Enabled = !running;
                panel_DataGridView_Pa_Operation.Enabled = !running;
                panel_DataGridView_IO_Operation.Enabled = !running;
            });
        }

        /// <summary>
        /// Gives every block on the canvases its own colour again; a condition label with a
        /// condition or an else branch takes the reset tone, one with neither the condition tone.
        /// </summary>
        private void ResetBackColor()
        {
            DrawCon.Invoke((Action)delegate
            {
                foreach (Label lab in labelDictionary.Values)
                {
                    string n = lab.Name;
                    Color c;
                    if (n.EndsWith("Start")) c = WarmTones.StartMoudleColor;
                    else if (n.EndsWith("End")) c = WarmTones.EndMoudleColor;
                    else if (n.EndsWith("AT"))
                    {
                        Arrowproperty a = Arrowpropertylist.Find(t => t.labelid == n);
                        if (a == null) continue;
                        c = (a.ConditionsContent != "" || a.elsechecked) ? ColdTones.ResetMoudleColor : WarmTones.ConditonMoudleColor;
                    }
                    else if (n.EndsWith("Pa")) c = WarmTones.PalletMoudleColor;
                    else if (n.EndsWith("DV")) c = WarmTones.DelayOrVarMoudleColor;
                    else if (n.EndsWith("VC")) c = WarmTones.ClientMoudleColor;
                    else if (n.EndsWith("RC")) c = WarmTones.CombineMoudleColor;
                    else if (n.EndsWith("RL")) c = WarmTones.ResetMoudleColor;
                    else if (n.EndsWith("PY")) c = WarmTones.PythonScriptMoudleColor;
                    else if (n.EndsWith("PU")) c = WarmTones.PauseMoudleColor;
                    else if (n.EndsWith("P")) c = WarmTones.PositionMoudleColor;
                    else if (n.EndsWith("O")) c = WarmTones.OutputMoudleColor;
                    else if (n.EndsWith("E")) c = WarmTones.EFGMoudleColor;
                    else if (n.EndsWith("T")) c = Color.LightBlue;
                    else if (n.EndsWith("S")) c = WarmTones.SerialPortMoudleColor;
                    else continue;  // redress tags and arrow heads keep their fixed colours
                    lab.BackColor = c;
                }
            });
        }
        #endregion

        #region 输出、轨迹与安全
        /// <summary>
        /// Output number is the IO grid row: 0 to 11 are the arm's outputs, 12 and up the
        /// expansion card's (row 12 is the card's output 0), written only while the card is
        /// enabled. -1 (a name not assigned) does nothing.
        /// </summary>
        private void set_output(int number, bool value)
        {
            if (number < 0) return;
            lock (outputlocker)
            {
                if (number < 12)
                    robot.set_digital_out(number, value);
                else if (StartorEndpropertylist[0].Extendcardenble && tcp517f != null)
                    tcp517f.Set_single(number - 12, value);
            }
        }

        /// <summary>
        /// Sets every output of an output list ("name" plus a three-character tail ending in the
        /// value, entries ended by ';') to its value, or all of them off.
        /// </summary>
        private void set_outputlist(string content, bool off)
        {
            foreach (string o in content.Split(';'))
            {
                if (o.Length < 3) continue;
                set_output(GetDO(o.Remove(o.Length - 3, 3)), !off && o.EndsWith("1"));
            }
        }

        /// <summary>
        /// Track block: runs its drawn shape with the hand it was drawn for (draw_Thread).
        /// </summary>
        private void Run_Track(string labelid)
        {
            Trackproperty T_Instance = Trackpropertylist.Find(t => t.id == labelid);
            Label lab = labelDictionary[labelid];
            DrawCon.BeginInvoke((Action)delegate { lab.BackColor = Color.Blue; Debugrun(); });
            draw_Thread(T_Instance.Trailhand, T_Instance.Radius, T_Instance.Trackmode, T_Instance.Listposition, T_Instance.SafeHeight,
                T_Instance.DrawHeight, T_Instance.MoveSpeed, T_Instance.TrackOutputContent, T_Instance.Delay);
            refresh_PublicVar(T_Instance.VarDictionary);
            Refresh_PublicForWatch();
            if (DebugState)
                myResetEvent.WaitOne();
            DrawCon.BeginInvoke((Action)delegate { lab.BackColor = Color.LightBlue; });
        }

        /// <summary>
        /// Follows a track: above its first point at the safe height, down to the drawing height,
        /// outputs set, along every point at the drawing height (blended when a radius is set),
        /// outputs off, and up to the safe height again. Type names the kind of shape drawn.
        /// </summary>
        private void Move_track(float radius, string Type, List<Position> listp, float safeheight, float drawheight, float speed, string output, int delay)
        {
            if (listp == null || listp.Count == 0) return;
            print_log("Track-" + Type);
            movL(AtHeight(listp[0], safeheight), speed, false, true);
            movL(AtHeight(listp[0], drawheight), speed, false, true);
            set_outputlist(output, false);
            Thread.Sleep(delay);
            foreach (Position p in listp)
                movL(AtHeight(p, drawheight), speed, radius > 0, radius <= 0);
            robot.wait_stop();
            set_outputlist(output, true);
            Thread.Sleep(delay);
            movL(AtHeight(listp[listp.Count - 1], safeheight), speed, false, true);
        }

        private static Position AtHeight(Position p, float z)
        {
            Position q = (Position)p.Clone();
            q.z = z;
            return q;
        }

        /// <summary>
        /// A new block at p must not cover another one: p moves below every block it would touch.
        /// </summary>
        internal void Obstacle_avoidance(ref Point p)
        {
            int width = (int)(64 * AutoScaling);
            Size size = new Size(width, (int)(width / 1.88f));
            bool moved = true;
            for (int n = 0; moved && n <= DrawCon.Controls.Count; n++)
            {
                moved = false;
                foreach (Control c in DrawCon.Controls)
                {
                    if (!c.Visible || !c.Bounds.IntersectsWith(new Rectangle(p, size))) continue;
                    p.Y = c.Bottom + 10;
                    moved = true;
                }
            }
        }

        /// <summary>
        /// Safe-area thread. While the area of the start block is on, the arm's x, y, z, r and hand
        /// are checked; leaving the area raises System_IO_Beyond_Limit (dropped again on return)
        /// and, with stop on, halts the motion and ends the run.
        /// </summary>
        private void Check_SafeARea()
        {
            bool beyond = false;
            while (true)
            {
                Thread.Sleep(20);
                try
                {
                    if (robot == null || !Robot_init) continue;
                    StartorEndproperty area = StartorEndpropertylist[0];
                    bool inside = true;
                    if (area.SafeArea_Enble)
                    {
                        robot.get_scara_param();
                        int hand = GetHand();
                        inside = robot.x >= area.SafeArea_X_Min && robot.x <= area.SafeArea_X_Max
                            && robot.y >= area.SafeArea_Y_Min && robot.y <= area.SafeArea_Y_Max
                            && robot.z >= area.SafeArea_Z_Min && robot.z <= area.SafeArea_Z_Max
                            && robot.rotation >= area.SafeArea_R_Min && robot.rotation <= area.SafeArea_R_Max
                            && (area.SafeArea_hand == 0 || (area.SafeArea_hand == 1 ? hand == 1 : hand == -1));
                    }
                    if (inside != beyond) continue;
                    beyond = !inside;
                    set_output(GetDO("System_IO_Beyond_Limit"), beyond);
                    if (!beyond) continue;
                    print_log(string.Format("Beyond safe area: x={0} y={1} z={2} r={3}", robot.x, robot.y, robot.z, robot.rotation));
                    if (area.SafeArea_Stop_Enble)
                    {
                        robot.stop_move();
                        if (ProcessAlive())
                            Btn_End_Click(btn_end, EventArgs.Empty);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Collision thread: a collision during a run raises System_IO_Error and ends the run.
        /// </summary>
        private void check_joint()
        {
            while (true)
            {
                Thread.Sleep(20);
                try
                {
                    if (robot == null || !Robot_init || !ProcessAlive()) continue;
                    if (!robot.is_collision()) continue;
                    print_log((string)MyHashMessageText["RobotCollision"]);
                    set_output(GetDO("System_IO_Error"), true);
                    Btn_End_Click(btn_end, EventArgs.Empty);
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region 机械臂初始化与参数
        /// <summary>
        /// The init thread (Init input and init button).
        /// </summary>
        private void eb()
        {
            lock (initlocker)
            {
                InitializeRobot();
            }
        }

        private void btn_robotinit_Click(object sender, EventArgs e)
        {
            Robot_init = false;
            DebugState = false;
            Thread th_init = new Thread(eb);
            th_init.IsBackground = true;
            th_init.Start();
        }

        /// <summary>
        /// Payload dialog: edits the four load slots in place; OK keeps its two flags.
        /// </summary>
        private void btn_loadpara_Click(object sender, EventArgs e)
        {
            // The slot number goes into the id: slots made in one millisecond would share the
            // time-based id, and the dialog finds the slot to delete by id.
            while (loadParaList.Count < 4)
                loadParaList.Add(new LoadPara { id = "load" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + loadParaList.Count + "ld" });
            LoadParameters form = new LoadParameters(loadParaList, is_standard_Flange, open_torque_detection);
            if (form.ShowDialog() == DialogResult.OK)
            {
                is_standard_Flange = form.is_standard_flange;
                open_torque_detection = form.open_torque_detection;
            }
        }

        /// <summary>
        /// Offers the arm ids to choose from.
        /// </summary>
        private void Robotidselect_Click(object sender, EventArgs e)
        {
            if (Robotidselect.Items.Count > 0) return;
            for (int i = 0; i < 10; i++)
                Robotidselect.Items.Add(i.ToString());
        }

        /// <summary>
        /// Arm id or three-axis choice changed: stored on the start block, and the arm has to be
        /// initialised again before it runs.
        /// </summary>
        private void Robotidselect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            int id;
            if (int.TryParse(Robotidselect.Text, out id))
                StartorEndpropertylist[0].Robotid = id;
            StartorEndpropertylist[0].IsthreeAxle = RobotType.Checked;
            Robot_init = false;
        }
        #endregion
    }
}
