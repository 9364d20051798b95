/*
 * Runs the robot cell's I/O side and rebuilds run data from the editing grids. Process_Init starts
 * the polling, joint-check and safe-area threads. check_IO then samples 28 digital inputs and
 * outputs about every 5 ms: channels 0–11 come from the robot controller and 12–27 from the
 * TCP517F expansion card. Each sample paints the IO grid and is debounced, and a debounced rising
 * edge goes to io_up. io_up matches the channel against the named system inputs (init, run, pause,
 * reset, stop) and starts, suspends, resumes or aborts Process_thread, locking or unlocking the
 * grids to match. Before each run or reset, LoadData rebuilds the position, pallet, IO-name and
 * variable lists from the DataGridViews, and GetDI looks signal names up in those lists.
 */
using ControlBeanExDll;
using MiviVia;
using MiviVia.Baseclass;
using MiviVia.ControlModule.ExIOCard;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.UI;
using MiviVia.ControlModule.Module;
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Timers;
using MiviVia.ControlModule.MyControl;
using System.Net.NetworkInformation;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
       
        public string ControlModuleid
        {
            get { return _controlModuleid; }
            set { _controlModuleid = value; }
        }

        public bool is_standard_Flange
        {
            get { return _is_standard_Flange; }
            set { _is_standard_Flange = value; }
        }

        public bool open_torque_detection
        {
            get { return _open_torque_detection; }
            set { _open_torque_detection = value; }
        }

        public string processName
        {
            get { return _processName; }
            set { _processName = value; }
        }

        public float AutoScaling
        {
            get { return _AutoScaling; }
            set { _AutoScaling = value; }
        }

        /// <summary>
        /// 连接机械人
        /// </summary>
        public ControlBeanEx robot
        {

            get { return _robot; }
            set { _robot = value; }
        }
        #region 基类定义

        /// <summary>
        /// Robot handle shared by all threads here; check_IO only polls while it is non-null, and
        /// io_up logs and returns when it is null.
        /// </summary>
        private ControlBeanEx _robot = null;//机械臂
        /// <summary>
        /// Runs check_IO; Process_thread runs process and is replaced with a fresh Thread on every
        /// Run or Reset edge.
        /// </summary>
        private Thread io_thread;//检测io线程
        private Thread Process_thread;
        private Thread checkJoint_thread;//碰撞线程
        Thread Check_SafeARea_thread = null;//线程

        //扩展IO卡
        public TCP517F tcp517f;
        #endregion

        #region 参数变量定义

        /// <summary>
        /// Channels polled per cycle: 12 robot channels plus the 16 expansion-card slots (28 − 12 =
        /// 16, the same 16 that check_IO marks -1 when the card is disabled).
        /// </summary>
        private const int IN_COUNT = 28;
        /// <summary>
        /// After an edge, the new level must be seen on this many further samples before the
        /// debounced state changes; at 5 ms of sleep per cycle that is at least about 25 ms.
        /// </summary>
        private const long IN_DEBANS = 5;

        //流程图控制面板
        public Control DrawCon;

        //流程动作属性面板
        public Control Propertycon;

        //流程属性面板，附带
        public Control Propertycon_attached;
        private DataGridViewRow DataGridView_P_dg_row_in_parst = null;
        private DataGridViewRow DataGridView_Pa_dg_row_in_parst = null;
        private DataGridViewRow DataGridView_Var_dg_row_in_parst = null;

        private StartorEndproperty StartorEndp;
        private Positionproperty Positionp;
        private Outputproperty Outputp;
        private Palletproperty Palletp;
        private EFGproperty EFGp;
        private Trackproperty Trackp;
        
        #region 调用外部,可不配置
        private DelayorVarproperty DelayorVarp;

        private VisualCommunicationproperty VisualCommunicationp;

        private Recombinationproperty Recombinationprop;

        #endregion

        private ResetLogicproperty ResetLogicp;



        private Serialproperty Serialp;
        private PythonScriptproperty PythonScriptp;
        private Pauseproperty Pausep;
        private Arrowproperty Arrowp;

        private Graphics gra;
        /// <summary>
        /// Opaque black pen, 2 pixels wide.
        /// </summary>
        private Pen BlackArrowPen = new Pen(new SolidBrush(Color.FromArgb(255, 0, 0, 0)), 2);
        UI.Property property_rc;//软急停属性

        UI.Property property;
        RobotControl robotControl;
        private int index = 0;
        private int index_rc = 0;
        private int move_retvalue_left = 1;

        private Form ShowFrom;

        private bool isdown = false;         //记录鼠标是否被按下
        private bool isup = false;
        private Point mousepos;
        System.Timers.Timer t;
        PointF start_point = new PointF(0, 0);
        PointF end_point = new PointF(0, 0);
        #endregion




        /// <summary>
        /// Starts the I/O, joint and safe-area threads straight away. Process_thread is only
        /// created here and not started; io_up later replaces it with a new instance before
        /// starting it.
        /// </summary>
        private void Process_Init()
        {
            io_thread = new Thread(new ThreadStart(check_IO));
            io_thread.Start();
            checkJoint_thread = new Thread(new ThreadStart(check_joint));
            checkJoint_thread.Start();

            Process_thread = new Thread(new ThreadStart(process));
            Check_SafeARea_thread = new Thread(Check_SafeARea);
            Check_SafeARea_thread.Start();
        }
        /// <summary>
        /// Completion callback for the asynchronous card connection; it ignores the result, so the
        /// outcome is reported only by the log line in tcp517fclentinit.
        /// </summary>
        private void CallBackTCP(IAsyncResult ar)
        {
            
        }
        /// <summary>
        /// Runs on a thread-pool thread through BeginInvoke and logs one of two message keys
        /// depending on whether clentinit succeeded. An exception is shown in a message box instead
        /// of being logged.
        /// </summary>
        private void tcp517fclentinit()
        {
            try
            {
                if (tcp517f.clentinit())
                    print_log((string)MyHashMessageText["TCP517Ftipone"]);
                else
                    print_log((string)MyHashMessageText["TCP517Ftiptwo"]);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Body of io_thread. It reads the card IP, port and enable flag from the first
        /// StartorEndpropertylist entry, so that list must hold at least one element. Otherwise the
        /// index throws, the empty catch swallows it and the thread ends with no polling and no
        /// message.
        /// </summary>
        public void check_IO()
        {
            try
            {
                tcp517f = new TCP517F();
                tcp517f.IP = StartorEndpropertylist[0].ExtendcardIP;
                tcp517f.PORT = StartorEndpropertylist[0].ExtendcardPort;

                if (StartorEndpropertylist[0].Extendcardenble)
                {
                    //初始时尝试连接扩展板子
                    var action = new Action(tcp517fclentinit);
                    // The connection is attempted asynchronously, so polling starts without
                    // waiting for the card to answer.
                    IAsyncResult _ar = action.BeginInvoke(new AsyncCallback(CallBackTCP), null);
                }
                else
                {
                    // A disabled card leaves all 16 slots at -1. check_io paints these gray, and
                    // the debouncer reacts only to 0 and 1, so channels 12–27 can never raise
                    // io_up.
                    for (int i = 0; i < 16; i++)
                    {
                        tcp517f.Inputstate[i] = -1;
                        tcp517f.Outputstate[i] = -1;
                    }
                }

                // Polls for as long as the thread lives. Any exception from check_io leaves the
                // loop through the catch below and stops all I/O polling.
                while (true)
                {
                    Thread.Sleep(5);

                    if (robot != null)
                    {
                        check_io();
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Maps a logical channel to its source. 0–11 read the robot's digital input after
        /// refreshing its parameters, and 12 and above read the card, e.g. channel 15 →
        /// Inputstate[3]. A negative channel returns -1 without touching either source.
        /// </summary>
        private int get_in(int number)
        {
            int value = -1;
            if (number < 0) return value;

            if (number < 12)
            {
                robot.get_scara_param();
                value = robot.get_digital_in(number);
            }
            else
                value = tcp517f.Inputstate[number - 12];

            return value;
        }
        /// <summary>
        /// Output counterpart of get_in with the same mapping, e.g. channel 12 → Outputstate[0]; a
        /// negative channel gives -1.
        /// </summary>
        private int get_out(int number)
        {
            int value = -1;
            if (number < 0) return value;
            if (number < 12)
            {
                robot.get_scara_param();
                value = robot.get_digital_out(number);
            }
            else
                value = tcp517f.Outputstate[number - 12];
            return value;
        }
        /// <summary>
        /// One polling cycle, run under check_iolocker. It samples every channel, recolors the grid
        /// and debounces inputs. Because io_up is called while the lock is still held, sampling is
        /// suspended until io_up returns, including its 50 ms and 100 ms sleeps and the UI Invoke
        /// calls.
        /// </summary>
        private void check_io()
        {
            lock (check_iolocker)
            {
                #region 检测输入输出并更新输入
                for (int i = 0; i < IN_COUNT; i++)
                {
                    io_in_current[i] = get_in(i);
                    io_out[i] = get_out(i);
                }

                // Grid row i is shown as channel i, the same row index that GetDIList stores as
                // di_index; column 0 shows the input state and column 3 the output state.
                for (int i = 0; i < DataGridView_IO.RowCount; i++)
                {
                    // -1 and 3 are painted gray, 0 green and 1 red; any other value leaves the
                    // color unchanged. Each color is written only when it differs, so unchanged
                    // cells are not restyled every 5 ms.
                    switch (io_in_current[i])
                    {
                        case -1:
                            if (DataGridView_IO.Rows[i].Cells[0].Style.BackColor != Color.Gray)
                                DataGridView_IO.Rows[i].Cells[0].Style.BackColor = Color.Gray;
                            break;
                        case 0:
                            if (DataGridView_IO.Rows[i].Cells[0].Style.BackColor != Color.Green)
                                DataGridView_IO.Rows[i].Cells[0].Style.BackColor = Color.Green;
                            break;
                        case 1:
                            if (DataGridView_IO.Rows[i].Cells[0].Style.BackColor != Color.Red)
                                DataGridView_IO.Rows[i].Cells[0].Style.BackColor = Color.Red;
                            break;
                        case 3:
                            if (DataGridView_IO.Rows[i].Cells[0].Style.BackColor != Color.Gray)
                                DataGridView_IO.Rows[i].Cells[0].Style.BackColor = Color.Gray;
                            break;
                        default:
                            break;
                    }

                    switch (io_out[i])
                    {
                        case -1:
                            if (DataGridView_IO.Rows[i].Cells[3].Style.BackColor != Color.Gray)
                                DataGridView_IO.Rows[i].Cells[3].Style.BackColor = Color.Gray;
                            break;
                        case 0:
                            if (DataGridView_IO.Rows[i].Cells[3].Style.BackColor != Color.Green)
                                DataGridView_IO.Rows[i].Cells[3].Style.BackColor = Color.Green;
                            break;
                        case 1:
                            if (DataGridView_IO.Rows[i].Cells[3].Style.BackColor != Color.Red)
                                DataGridView_IO.Rows[i].Cells[3].Style.BackColor = Color.Red;
                            break;
                        case 3:
                            if (DataGridView_IO.Rows[i].Cells[3].Style.BackColor != Color.Gray)
                                DataGridView_IO.Rows[i].Cells[3].Style.BackColor = Color.Gray;
                            break;
                        default:
                            break;
                    }
                }
                #endregion
                //去抖
                for (int i = 0; i < IN_COUNT; i++)
                {
                    // Rising edge: start a fresh high count. Trace for samples 0,1,1,1,1,1,1: the
                    // edge sets the count to 0, the next five highs raise it to 5, and then io_up
                    // fires once and io_in becomes 1.
                    if ((io_in_last[i] == 0) && (io_in_current[i] == 1))//上升沿
                    {
                        in_up_debangs[i] = 0;
                    }
                    else if ((io_in_last[i] == 1) && (io_in_current[i] == 1))
                    {
                        in_up_debangs[i]++;
                        // The count is reset at the threshold, so the equality test is met again
                        // every five further high samples. While io_in is already 1 those repeats
                        // call nothing, so a held input triggers io_up only once.
                        if (in_up_debangs[i] == IN_DEBANS)
                        {
                            in_up_debangs[i] = 0;
                            if (io_in[i] != 1)
                            {
                                // io_up runs before io_in[i] is set, so inside io_up this channel
                                // still reads its previous debounced value.
                                io_up(i);
                                io_in[i] = 1;
                            }
                        }
                    }
                    else if ((io_in_last[i] == 1) && (io_in_current[i] == 0))//下降沿
                    {
                        // Falling edge: start a fresh low count; this mirrors the rising side,
                        // with io_down taking the place of io_up.
                        in_down_debangs[i] = 0;
                    }
                    else if ((io_in_last[i] == 0) && (io_in_current[i] == 0))
                    {
                        // A debounced low only clears io_in, since io_down does nothing; clearing
                        // it is what lets the next debounced high fire io_up again.
                        in_down_debangs[i]++;
                        if (in_down_debangs[i] == IN_DEBANS)
                        {
                            in_down_debangs[i] = 0;
                            if (io_in[i] != 0)
                            {
                                io_down(i);
                                io_in[i] = 0;
                            }
                        }
                    }
                }

                // These samples become the previous values that the next cycle's edge tests
                // compare against.
                for (int i = 0; i < IN_COUNT; i++)
                {
                    io_in_last[i] = io_in_current[i];
                }
            }
        }

        /// <summary>
        /// Handles one debounced rising edge, serialized by uplocker. The robot must exist and be
        /// connected, or the edge is only logged. Every edge that gets past these two checks clears
        /// Reset_Flag; only the Reset branch sets it true again.
        /// </summary>
        private void io_up(int in_number)
        {
            lock (uplocker)
            {
                if (robot == null)
                {
                    print_log((string)MyHashMessageText["RobotNull"]);
                    return;
                }
                robot.get_scara_param();
                if (!robot.is_connected())
                {
                    print_log((string)MyHashMessageText["Notconnected"]);
                    return;
                }

                Reset_Flag = false;

                // GetDI returns -1 for a signal name that no IO row defines, and a channel number
                // is never negative, so an unnamed signal can never match. Init is checked before
                // the Robot_init test so it can be used before the robot is initialized.
                if (in_number == GetDI("System_IO_Init"))//init信号
                {
                    // While the input named System_IO_Stop is debounced high, Init, Run, Pause and
                    // Reset edges are all ignored.
                    if (GetDI("System_IO_Stop") >= 0)
                    {
                        if (io_in[GetDI("System_IO_Stop")] == 1) return;
                    }

                    // Robot_init is cleared under initlocker before eb starts on a background
                    // thread, so the checks that follow reject Run, Pause and Reset until
                    // something sets Robot_init again.
                    lock (initlocker)
                    {
                        Robot_init = false;

                        //防止init中途disabledebug状态为真导致防呆开启
                        DebugState = false;

                        Thread th_init = new Thread(eb);
                        th_init.IsBackground = true;
                        th_init.Start();
                        return;
                    }
                }

                // Run, Pause, Reset and Stop need Robot_init set, the controller's initial_finish
                // flag set and no collision reported; otherwise the edge is only logged.
                if (Robot_init == false)
                {
                    print_log((string)MyHashMessageText["Notinit"]);
                    return;
                }

                robot.get_scara_param();
                if (!robot.initial_finish)
                {
                    print_log((string)MyHashMessageText["Notinit"]);
                    return;
                }

                if (robot.is_collision() == true)
                {
                    print_log((string)MyHashMessageText["RobotCollision"]);
                    return;
                }
                #region 开始按钮，程序运行开始
                // Run has two paths. The first covers every listed state, including Running and
                // WaitSleepJoin, so a Run edge during a live run aborts it and starts over from
                // the beginning. Only Suspended or SuspendRequested takes the resume path.
                if (in_number == GetDI("System_IO_Run"))//开始信号
                {
                    DebugState = false;
                    if (GetDI("System_IO_Stop") >= 0)
                    {
                        if (io_in[GetDI("System_IO_Stop")] == 1) return;
                    }
                    if ((Process_thread == null) || (Process_thread.ThreadState == ThreadState.AbortRequested)
                        || (Process_thread.ThreadState == ThreadState.Aborted) || (Process_thread.ThreadState == ThreadState.Stopped)
                        || (Process_thread.ThreadState == ThreadState.Unstarted)
                        || (Process_thread.ThreadState == ThreadState.Running)
                        || (Process_thread.ThreadState == ThreadState.WaitSleepJoin))
                    {
                        adortProcess_Thread();
                        btn_start.Invoke((Action)delegate { btn_start.BackgroundImage = Image.FromFile("picture/pause.png"); });
                        TabControl_Data.Invoke((Action)delegate { TabControl_Data.SelectedIndex = 0; });
                        // The grids are made read-only only when TabControl_Data holds exactly
                        // five child controls; otherwise they stay editable during the run.
                        if (TabControl_Data.Controls.Count == 5)
                        {
                            DataGridView_P.Invoke((Action)delegate
                            {
                                DataGridView_P.ClearSelection();
                                DataGridView_P.ReadOnly = true;
                                panel_DataGridView_P_Operation.Enabled = false;
                            });
                            DataGridView_Pa.Invoke((Action)delegate
                            {
                                DataGridView_Pa.ClearSelection();
                                DataGridView_Pa.ReadOnly = true;
                                panel_DataGridView_Pa_Operation.Enabled = false;
                            });
                            DataGridView_IO.Invoke((Action)delegate 
                            {
                                DataGridView_IO.ClearSelection();
                                DataGridView_IO.ReadOnly = true;
                                panel_DataGridView_IO_Operation.Enabled = false;
                            });
                            DataGridView_Var.Invoke((Action)delegate 
                            {
                                DataGridView_Var.ClearSelection();
                                DataGridView_Var.ReadOnly = true;
                            });
                        }

                        // Cleared colors and freshly loaded data come before the new process
                        // thread starts, so the run uses the grid contents as they are at this
                        // moment.
                        ResetBackColor();
                        Thread.Sleep(50);
                        LoadData();
                        print_log((string)MyHashMessageText["ClearColor"]);
                        Process_thread = new Thread(new ThreadStart(process));
                        Process_thread.Start();
                        print_log((string)MyHashMessageText["Run"]);
                        runsate = true;
                    }
                    else if ((Process_thread.ThreadState == ThreadState.Suspended) || (Process_thread.ThreadState == ThreadState.SuspendRequested))
                    {
                        // On resume the robot's motion is resumed before the suspended thread. Any
                        // exception, such as the thread no longer being suspended, is swallowed,
                        // leaving runsate already set to true.
                        try
                        {
                            runsate = true;
                            robot.resume_move();
                            Process_thread.Resume();
                            btn_start.Invoke((Action)delegate { btn_start.BackgroundImage = Image.FromFile("picture/pause.png"); });
                            print_log((string)MyHashMessageText["Continue"]);
                        }
                        catch
                        { }
                    }
                }
                #endregion
                #region 暂停按钮，运行暂停
                else if (in_number == GetDI("System_IO_Pause"))//暂停
                {
                    // Pause acts only while the process thread is Running or WaitSleepJoin. It
                    // pauses the robot's motion and then suspends the thread, and the start-other
                    // image marks that the next Run edge will resume.
                    try
                    {
                        DebugState = false;
                        if (GetDI("System_IO_Stop") >= 0)
                        {
                            if (io_in[GetDI("System_IO_Stop")] == 1) return;
                        }

                        if (Process_thread != null)
                        {
                            if ((Process_thread.ThreadState == ThreadState.Running)
                                || (Process_thread.ThreadState == ThreadState.WaitSleepJoin))
                            {
                                runsate = true;
                                robot.pause_move();
                                Process_thread.Suspend();
                                btn_start.Invoke((Action)delegate { btn_start.BackgroundImage = Image.FromFile("picture/start-other.png"); });
                                print_log((string)MyHashMessageText["Pause"]);
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                #endregion
                #region Reset按钮，运行重置
                else if (in_number == GetDI("System_IO_Reset"))//重置信号
                {
                    // Reset does nothing unless at least one ResetLogicproperty entry exists.
                    if (GetDI("System_IO_Stop") >= 0)
                    {
                        if (io_in[GetDI("System_IO_Stop")] == 1) return;
                    }
                    if (ResetLogicpropertylist.Count <= 0) return;

                    // Reset restarts like Run, but LoadData runs before ResetBackColor. Reset_Flag
                    // is set true before the new thread starts, so the thread sees it set from its
                    // first instruction.
                    adortProcess_Thread();
                    btn_start.Invoke((Action)delegate { btn_start.BackgroundImage = Image.FromFile("picture/pause.png"); });
                    TabControl_Data.Invoke((Action)delegate { TabControl_Data.SelectedIndex = 0; });
                    if (TabControl_Data.Controls.Count == 5)
                    {
                        DataGridView_P.Invoke((Action)delegate
                        {
                            DataGridView_P.ClearSelection();
                            DataGridView_P.ReadOnly = true;
                            panel_DataGridView_P_Operation.Enabled = false;
                        });
                        DataGridView_Pa.Invoke((Action)delegate
                        {
                            DataGridView_Pa.ClearSelection();
                            DataGridView_Pa.ReadOnly = true;
                            panel_DataGridView_Pa_Operation.Enabled = false;
                        });
                        DataGridView_IO.Invoke((Action)delegate
                        {
                            DataGridView_IO.ClearSelection();
                            DataGridView_IO.ReadOnly = true;
                            panel_DataGridView_IO_Operation.Enabled = false;
                        });
                        DataGridView_Var.Invoke((Action)delegate
                        {
                            DataGridView_Var.ClearSelection();
                            DataGridView_Var.ReadOnly = true;
                        });
                    }
                    Thread.Sleep(50);
                    LoadData();
                    ResetBackColor();
                    Reset_Flag = true;
                    Process_thread = new Thread(new ThreadStart(process));
                    Process_thread.Start();
                    print_log((string)MyHashMessageText["Run"]);
                    runsate = true;
                }
                #endregion
                #region Stop按钮，程序结束
                else if (in_number == GetDI("System_IO_Stop"))//停止
                {
                    // Stop is not subject to the stop-input guard. It first detaches the attached
                    // property panel from the flow canvas and puts its height back to 660.
                    DrawCon.Invoke((Action)delegate
                    {
                        if (DrawCon.Controls.Contains(Propertycon_attached))
                        {
                            DrawCon.Controls.Remove(Propertycon_attached);
                            Propertycon_attached.Height = 660;
                        }
                    });
                    if (robot == null) return;
                    DebugState = false;
                    // Closes every visual-communication, position and pallet property before the
                    // UI is unlocked; the comment below ties the position entries to camera
                    // resources.
                    foreach (var t in VisualCommunicationpropertylist)
                        t.Close();

                    //释放Position绑定的相机资源
                    foreach (var t in Positionpropertylist)
                        t.Close();
                    foreach (var t in Palletpropertylist)
                        t.Close();
                    btn_start.Invoke((Action)delegate
                    {
                        btn_start.BackgroundImage = Image.FromFile("picture/start.png");
                        btn_start.Enabled = true;
                    });
                    btn_end.Invoke((Action)delegate { btn_end.Enabled = true; });
                    TabControl_Data.Invoke((Action)delegate { TabControl_Data.Enabled = true; });
                    // Editing is given back only under the same five-control condition that Run
                    // and Reset use when locking.
                    if (TabControl_Data.Controls.Count == 5)
                    {
                        DataGridView_P.Invoke((Action)delegate
                        {
                            DataGridView_P.ClearSelection();
                            DataGridView_P.ReadOnly = false;
                            panel_DataGridView_P_Operation.Enabled = true;
                        });
                        DataGridView_Pa.Invoke((Action)delegate
                        {
                            DataGridView_Pa.ClearSelection();
                            DataGridView_Pa.ReadOnly = false;
                            panel_DataGridView_Pa_Operation.Enabled = true;
                        });
                        DataGridView_IO.Invoke((Action)delegate
                        {
                            DataGridView_IO.ClearSelection();
                            DataGridView_IO.ReadOnly = false;
                            panel_DataGridView_IO_Operation.Enabled = true;
                        });
                        DataGridView_Var.Invoke((Action)delegate 
                        {
                            DataGridView_Var.ClearSelection();
                            DataGridView_Var.ReadOnly = false;
                        });
                    }
                    // The process thread is aborted 100 ms after the UI is unlocked, with
                    // check_iolocker still held by the polling thread.
                    Thread.Sleep(100);
                    adortProcess_Thread();
                }
                #endregion
            }
        }

        /// <summary>
        /// Falling edges trigger no action; check_io only updates io_in for them.
        /// </summary>
        private void io_down(int in_number)
        {
        }
        /// <summary>
        /// Re-reads every flow reference by name so a run uses current grid values. A position or
        /// pallet renamed or deleted in the grid makes its lookup return null. From then on that
        /// entry is skipped by every later LoadData. An exception shows a message box and skips the
        /// remaining steps, so the IO and variable lists keep their previous contents.
        /// </summary>
        private void LoadData()
        {
            try
            {
                #region 默认点位列表
                // Position references are re-resolved first because GetPallet also looks up
                // positions by name.
                if ((Positionpropertylist != null) && (Positionpropertylist.Count > 0))
                {
                    foreach (Positionproperty p in Positionpropertylist)
                    {
                        if (p.targetposition != null)
                            p.targetposition = GetPosition(p.targetposition.name);
                    }
                }
                #endregion
                #region 默认托盘列表
                if ((Palletpropertylist != null) && (Palletpropertylist.Count > 0))
                {
                    foreach (Palletproperty p in Palletpropertylist)
                    {
                        if (p.Pallet != null)
                            p.Pallet = GetPallet(p.Pallet.name);
                    }
                }
                #endregion

                // These lists feed GetDI and GetDO, so an IO name edited in the grid takes effect
                // only after the next Run or Reset calls LoadData.
                HDIlist = GetDIList();
                HDOlist = GetDOList();
                Hintlist = GetintList();
                Hfloatlist = GetfloatList();
                HBoollist = GetBoolList();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Scans every row but the last. Column 0 is the name, 1–4 are floats parsed with the
        /// current culture, and column 5 gives 1 for "Right" and -1 for anything else. The loop
        /// does not stop at a match, so with duplicate names the last row wins. A null cell in a
        /// matching row throws.
        /// </summary>
        private Position GetPosition(string name)
        {
            Position position = null;
            for (int i = 0; i < DataGridView_P.RowCount - 1; i++)
            {
                if (DataGridView_P.Rows[i].Cells[0].Value.ToString() == name)
                {
                    // The row index becomes the position's index and the two zeros fill fixed
                    // fields, e.g. row 2 named P3 with column 5 "Left" gives index 2 and -1.
                    position = new Position(i, DataGridView_P.Rows[i].Cells[0].Value.ToString(), float.Parse(DataGridView_P.Rows[i].Cells[1].Value.ToString()),
                        float.Parse(DataGridView_P.Rows[i].Cells[2].Value.ToString()), float.Parse(DataGridView_P.Rows[i].Cells[3].Value.ToString()), float.Parse(DataGridView_P.Rows[i].Cells[4].Value.ToString()), 0, 0, DataGridView_P.Rows[i].Cells[5].Value.ToString() == "Right" ? 1 : -1, "");
                }
            }
            return position;
        }

        /// <summary>
        /// Builds a position from every row but the last, with no filtering, so a single empty or
        /// non-numeric cell makes the whole call throw.
        /// </summary>
        public List<Position> GetPositionList()
        {
            Position position = null;
            List<Position> positionlist = new List<Position>();
            for (int i = 0; i < DataGridView_P.RowCount - 1; i++)
            {
                position = new Position(i, DataGridView_P.Rows[i].Cells[0].Value.ToString(), float.Parse(DataGridView_P.Rows[i].Cells[1].Value.ToString()),
                    float.Parse(DataGridView_P.Rows[i].Cells[2].Value.ToString()), float.Parse(DataGridView_P.Rows[i].Cells[3].Value.ToString()), float.Parse(DataGridView_P.Rows[i].Cells[4].Value.ToString()), 0, 0, DataGridView_P.Rows[i].Cells[5].Value.ToString() == "Right" ? 1 : -1, "");
                positionlist.Add(position);
            }
            return positionlist;
        }
        /// <summary>
        /// Returns a pallet only for a row whose cells 1–7 are filled, whose cells 1–4 name
        /// existing positions and whose cells 5–7 are non-empty. Cells 5 and 6 are parsed as ints,
        /// cell 7 maps "Right" to 1 and anything else to -1, and cell 8 is passed as text. A later
        /// invalid row with the same name does not clear an earlier match. A later valid one
        /// replaces it.
        /// </summary>
        public Pallet GetPallet(string name)
        {
            Pallet pallet = null;
            for (int i = 0; i < DataGridView_Pa.RowCount - 1; i++)
            {
                if (DataGridView_Pa.Rows[i].Cells[0].Value.ToString() == name)
                {
                    // Each corner position is looked up twice, once to validate and once to build,
                    // and every lookup is a full scan of the position grid.
                    if ((DataGridView_Pa.Rows[i].Cells[1].Value != null) && (DataGridView_Pa.Rows[i].Cells[2].Value != null) &&
                        (DataGridView_Pa.Rows[i].Cells[3].Value != null) && (DataGridView_Pa.Rows[i].Cells[4].Value != null) &&
                        (DataGridView_Pa.Rows[i].Cells[5].Value != null) && (DataGridView_Pa.Rows[i].Cells[6].Value != null)
                        && (DataGridView_Pa.Rows[i].Cells[7].Value != null) && (GetPosition(DataGridView_Pa.Rows[i].Cells[1].Value.ToString()) != null)
                        && (GetPosition(DataGridView_Pa.Rows[i].Cells[2].Value.ToString()) != null) && (GetPosition(DataGridView_Pa.Rows[i].Cells[3].Value.ToString()) != null)
                        && (GetPosition(DataGridView_Pa.Rows[i].Cells[4].Value.ToString()) != null) &&
                        (DataGridView_Pa.Rows[i].Cells[5].Value.ToString() != string.Empty) && (DataGridView_Pa.Rows[i].Cells[6].Value.ToString() != string.Empty) && (DataGridView_Pa.Rows[i].Cells[7].Value.ToString() != string.Empty))
                        pallet = new Pallet(DataGridView_Pa.Rows[i].Cells[0].Value.ToString(),
                            GetPosition(DataGridView_Pa.Rows[i].Cells[1].Value.ToString()), GetPosition(DataGridView_Pa.Rows[i].Cells[2].Value.ToString()),
                            GetPosition(DataGridView_Pa.Rows[i].Cells[3].Value.ToString()), GetPosition(DataGridView_Pa.Rows[i].Cells[4].Value.ToString()),
                            int.Parse(DataGridView_Pa.Rows[i].Cells[5].Value.ToString()), int.Parse(DataGridView_Pa.Rows[i].Cells[6].Value.ToString()),
                            DataGridView_Pa.Rows[i].Cells[7].Value.ToString() == "Right" ? 1 : -1, DataGridView_Pa.Rows[i].Cells[8].Value.ToString());
                }
            }
            return pallet;
        }
        /// <summary>
        /// Uses the same validation as GetPallet but over all rows except the last, silently
        /// skipping rows that fail it; cell 8 is still read without a null test.
        /// </summary>
        public List<Pallet> GetPalletList()
        {
            List<Pallet> pallet = new List<Pallet>();
            for (int i = 0; i < DataGridView_Pa.RowCount - 1; i++)
            {
                if ((DataGridView_Pa.Rows[i].Cells[0].Value != null) && (DataGridView_Pa.Rows[i].Cells[1].Value != null) && (DataGridView_Pa.Rows[i].Cells[2].Value != null) &&
                    (DataGridView_Pa.Rows[i].Cells[3].Value != null) && (DataGridView_Pa.Rows[i].Cells[4].Value != null) &&
                    (DataGridView_Pa.Rows[i].Cells[5].Value != null) && (DataGridView_Pa.Rows[i].Cells[6].Value != null) && (DataGridView_Pa.Rows[i].Cells[7].Value != null) &&
                    (DataGridView_Pa.Rows[i].Cells[0].Value.ToString() != null) && (GetPosition(DataGridView_Pa.Rows[i].Cells[1].Value.ToString()) != null)
                    && (GetPosition(DataGridView_Pa.Rows[i].Cells[2].Value.ToString()) != null) && (GetPosition(DataGridView_Pa.Rows[i].Cells[3].Value.ToString()) != null) && (GetPosition(DataGridView_Pa.Rows[i].Cells[4].Value.ToString()) != null) &&
                    (DataGridView_Pa.Rows[i].Cells[5].Value.ToString() != string.Empty) && (DataGridView_Pa.Rows[i].Cells[6].Value.ToString() != string.Empty) && (DataGridView_Pa.Rows[i].Cells[7].Value.ToString() != string.Empty))
                {
                    Pallet p = new Pallet(DataGridView_Pa.Rows[i].Cells[0].Value.ToString(),
                         GetPosition(DataGridView_Pa.Rows[i].Cells[1].Value.ToString()), GetPosition(DataGridView_Pa.Rows[i].Cells[2].Value.ToString()),
                         GetPosition(DataGridView_Pa.Rows[i].Cells[3].Value.ToString()), GetPosition(DataGridView_Pa.Rows[i].Cells[4].Value.ToString()),
                         int.Parse(DataGridView_Pa.Rows[i].Cells[5].Value.ToString()), int.Parse(DataGridView_Pa.Rows[i].Cells[6].Value.ToString()),
                         DataGridView_Pa.Rows[i].Cells[7].Value.ToString() == "Right" ? 1 : -1, DataGridView_Pa.Rows[i].Cells[8].Value.ToString());
                    pallet.Add(p);
                }
            }
            return pallet;
        }
        /// <summary>
        /// Linear search of HDIlist as last built by LoadData, returning the channel of the last
        /// row with this name, or -1 if there is none.
        /// </summary>
        private int GetDI(string name)
        {
            int number = -1;
            for (int i = 0; i < HDIlist.Count; i++)
            {
                if (HDIlist[i] == null) continue;
                if (HDIlist[i].di_name == string.Empty) continue;
                if (HDIlist[i].di_name == name)
                    number = HDIlist[i].di_index;
            }
            return number;
        }
        /// <summary>
        /// Column 1 names an input and column 2 describes it. di_index is the row number, which is
        /// also the channel number check_io polls, so naming row 5 System_IO_Run makes channel 5
        /// the Run input. Rows with an empty name are skipped, and unlike the other grids the last
        /// row is included.
        /// </summary>
        public List<HDI> GetDIList()
        {
            List<HDI> HDIlist = new List<HDI>();
            for (int i = 0; i < DataGridView_IO.RowCount; i++)
            {
                if (DataGridView_IO.Rows[i].Cells[1].Value == null) continue;
                if (DataGridView_IO.Rows[i].Cells[1].Value.ToString() == string.Empty) continue;
                HDI di = new HDI();
                di.di_index = i;
                di.di_name = DataGridView_IO.Rows[i].Cells[1].Value.ToString();
                if (DataGridView_IO.Rows[i].Cells[2].Value == null)
                {
                    di.di_des = "";
                }
                else
                {
                    di.di_des = DataGridView_IO.Rows[i].Cells[2].Value.ToString();
                }
                HDIlist.Add(di);
            }
            return HDIlist;
        }

        /// <summary>
        /// Output counterpart of GetDI over HDOlist; if a name appears twice the last match wins,
        /// and an unknown name gives -1.
        /// </summary>
        private int GetDO(string name)
        {
            int number = -1;
            for (int i = 0; i < HDOlist.Count; i++)
            {
                if (HDOlist[i] == null) continue;
                if (HDOlist[i].do_name == string.Empty) continue;
                if (HDOlist[i].do_name == name)
                    number = HDOlist[i].do_index;
            }
            return number;
        }

        /// <summary>
        /// Same construction as GetDIList but from columns 5 (name) and 6 (description), so
        /// do_index is the row number of the output channel.
        /// </summary>
        public List<HDO> GetDOList()
        {
            List<HDO> HDOlist = new List<HDO>();
            for (int i = 0; i < DataGridView_IO.RowCount; i++)
            {
                HDO _do = new HDO();
                if (DataGridView_IO.Rows[i].Cells[5].Value == null) continue;
                if (DataGridView_IO.Rows[i].Cells[5].Value.ToString() == string.Empty) continue;
                _do.do_index = i;
                _do.do_name = DataGridView_IO.Rows[i].Cells[5].Value.ToString();
                if (DataGridView_IO.Rows[i].Cells[6].Value == null)
                {
                    _do.do_des = "";
                }
                else
                {
                    _do.do_des = DataGridView_IO.Rows[i].Cells[6].Value.ToString();
                }
                HDOlist.Add(_do);
            }
            return HDOlist;
        }

        /// <summary>
        /// Looks up the first row whose column 0 is "int" and whose column 1 is the given name;
        /// unlike GetDI it stops at the first match. Column 2 must parse as an int or the call
        /// throws, and a missing column 3 gives an empty description; returns null if nothing
        /// matches.
        /// </summary>
        private Hint Getint(string name)
        {
            Hint hint = null;
            for (int i = 0; i < DataGridView_Var.RowCount - 1; i++)
            {
                if (DataGridView_Var.Rows[i].Cells[0].Value == null) continue;
                if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == string.Empty) continue;
                if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == "int" && DataGridView_Var.Rows[i].Cells[1].Value.ToString() == name)
                {
                    hint = new Hint();
                    hint.name = DataGridView_Var.Rows[i].Cells[1].Value.ToString();
                    hint.value = int.Parse(DataGridView_Var.Rows[i].Cells[2].Value.ToString());
                    if (DataGridView_Var.Rows[i].Cells[3].Value == null)
                    {
                        hint.des = "";
                    }
                    else
                    {
                        hint.des = DataGridView_Var.Rows[i].Cells[3].Value.ToString();
                    }
                    break;
                }
            }
            return hint;
        }
        /// <summary>
        /// Collects every "int" row except the last in grid order, with the same parsing and
        /// empty-description rules as Getint; a non-integer value in any int row makes the whole
        /// call throw.
        /// </summary>
        public List<Hint> GetintList()
        {
            List<Hint> hintlist = new List<Hint>();
            for (int i = 0; i < DataGridView_Var.RowCount - 1; i++)
            {
                if (DataGridView_Var.Rows[i].Cells[0].Value == null) continue;
                if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == string.Empty) continue;
                if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == "int")
                {
                    Hint hint = new Hint();
                    hint.name = DataGridView_Var.Rows[i].Cells[1].Value.ToString();
                    hint.value = int.Parse(DataGridView_Var.Rows[i].Cells[2].Value.ToString());
                    if (DataGridView_Var.Rows[i].Cells[3].Value == null)
                    {
                        hint.des = "";
                    }
                    else
                    {
                        hint.des = DataGridView_Var.Rows[i].Cells[3].Value.ToString();
                    }
                    hintlist.Add(hint);
                }
            }
            return hintlist;
        }


    }
}
