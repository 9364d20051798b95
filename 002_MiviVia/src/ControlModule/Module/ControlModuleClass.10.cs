/*
 * Configures a large set of Windows Forms controls that are already held as fields of
 * ControlModuleClass, and wires each one to its event handler. It covers the robot toolbar, the
 * global speed and jog step/speed sliders, and the safety-area and second-coordinate-system
 * editors. It also covers the property panels for point, output, pallet, gripper, track,
 * delay/variable, condition, client, sub-flow, reset, serial-port and Python-script items. Only
 * robotControl, some fonts and the contents of two tab pages are created or assembled here; every
 * other field must already hold a control instance or the first assignment to it throws
 * NullReferenceException. The method only sets state and subscribes handlers, which then run later
 * on UI events. Running it a second time would subscribe every handler again, so each event would
 * invoke its handler twice.
 */
using CSharpGL;
using MiviVia.ControlModule.MyControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        /// <summary>
        /// Walks through the UI section by section, each set off by a Chinese heading comment.
        /// Every Location is relative to whatever container the control ends up in. The only
        /// parent-child links made here are the children of Tabpage_output and Tabpage_EFG and the
        /// two pages inside ExternalControl. Several groups restart at (10,0), (10,10) or (5,10),
        /// which places them in separate containers rather than in one shared space. Initial values
        /// are usually assigned before the matching Changed event is hooked, so building the panel
        /// does not call those handlers.
        /// </summary>
        public void CreateRobotOpearateRegion()
        {
            // The id label shows an image rather than text, so Text is cleared and the look comes
            // from the id.png background. A width of 40 at x=10 ends at x=50, leaving a 10-pixel
            // gap before Robotidselect at x=60.
            RobotidName.Text = "";
            RobotidName.Width = 40;
            RobotidName.BackColor = Color.Transparent;
            // Image.FromFile resolves "picture/id.png" against the current working directory. It
            // throws FileNotFoundException if the file is missing and keeps the file locked while
            // the image lives.
            RobotidName.BackgroundImage = Image.FromFile("picture/id.png");
            RobotidName.Location = new Point(10, 0);
            // Hide sets Visible to false. The label and Robotidselect are configured and wired but
            // do not appear until something shows them.
            RobotidName.Hide();
            // Robotidselect receives two events. Click fires on every click of the box, while
            // SelectedIndexChanged fires only when the chosen index changes, and that also happens
            // when code sets SelectedIndex.
            Robotidselect.Click += new EventHandler(Robotidselect_Click);
            Robotidselect.Width = 80;
            Robotidselect.SelectedIndexChanged += new EventHandler(Robotidselect_SelectedIndexChanged);
            Robotidselect.Location = new Point(60, 0);
            Robotidselect.Hide();

            // The text "3轴" means "3-axis". This control is hidden right after setup and shares
            // the (10,0) position used by RobotidName and btn_robotinit.
            RobotType.Text = "3轴";
            RobotType.Width = 80;
            RobotType.BackColor = Color.Transparent;
            RobotType.ForeColor = Color.White;
            RobotType.Location = new Point(10, 0);
            RobotType.CheckedChanged += new EventHandler(Robotidselect_SelectedIndexChanged);
            RobotType.Hide();
            // The four image buttons form a row with 10-pixel gaps. btn_robotinit spans x 10–60,
            // btn_Debug 70–120, btn_start 130–180 and btn_end 190–240, each 50 wide. Changing one
            // width without moving the following Location values would make neighbours overlap.
            btn_robotinit.Width = 50;
            btn_robotinit.Height = 30;
            btn_robotinit.Text = "";
            btn_robotinit.BackColor = Color.White;
            btn_robotinit.BackgroundImage = Image.FromFile("picture/init.png");
            btn_robotinit.Click += new EventHandler(btn_robotinit_Click);
            btn_robotinit.Location = new Point(10, 0);
            // Btn_MouseEnter is shared by btn_robotinit, btn_Debug, btn_start and btn_end, so it
            // receives whichever of the four the pointer entered as sender. btn_Autoalign further
            // down has no MouseEnter handler.
            btn_robotinit.MouseEnter += new EventHandler(Btn_MouseEnter);

            // The caption "同步参数" means "sync parameters". This button and btn_loadpara use the
            // same x=55 and width 180, so they line up in one column, at y=0 and y=200.
            btn_Load.Width = 180;
            btn_Load.Height = 50;
            btn_Load.Text = "同步参数";
            btn_Load.BackColor = Color.YellowGreen;
            btn_Load.Click += new EventHandler(btn_Load_Click);
            btn_Load.Location = new Point(55, 0);

            btn_Debug.Width = 50;
            btn_Debug.Height = 30;
            btn_Debug.Text = "";
            btn_Debug.BackColor = Color.White;
            btn_Debug.BackgroundImage = Image.FromFile("picture/debug.png");
            btn_Debug.Click += new EventHandler(btn_Debug_Click);
            btn_Debug.Location = new Point(70, 0);
            btn_Debug.MouseEnter += new EventHandler(Btn_MouseEnter);

            btn_start.Width = 50;
            btn_start.Height = 30;
            btn_start.Text = "";
            btn_start.BackColor = Color.White;
            btn_start.BackgroundImage = Image.FromFile("picture/start.png");
            btn_start.Click += new EventHandler(Btn_Start_Click);
            btn_start.Location = new Point(130, 0);
            btn_start.MouseEnter += new EventHandler(Btn_MouseEnter);

            btn_end.Width = 50;
            btn_end.Height = 30;
            btn_end.Text = "";
            btn_end.Enabled = true;
            btn_end.BackgroundImage = Image.FromFile("picture/stop.png");
            btn_end.BackColor = Color.White;
            // Margin is honoured only by layout containers such as FlowLayoutPanel and
            // TableLayoutPanel. With an absolute Location it has no effect on placement.
            btn_end.Margin = new Padding(0, 0, 0, 0);
            btn_end.Click += new EventHandler(Btn_End_Click);
            btn_end.Location = new Point(190, 0);
            btn_end.MouseEnter += new EventHandler(Btn_MouseEnter);

            btn_loadpara.Width = 180;
            btn_loadpara.Width = 180;
            btn_loadpara.Height = 50;
            btn_loadpara.Text = "负载参数";
            // btn_loadpara ("负载参数", load parameters) is fully configured and wired but starts
            // invisible. Its Click handler can only be triggered once something sets Visible to
            // true.
            btn_loadpara.Enabled = true;
            btn_loadpara.BackColor = Color.Gray;
            btn_loadpara.Click += new EventHandler(btn_loadpara_Click);
            btn_loadpara.Visible = false;
            btn_loadpara.Location = new Point(55, 200);

            // "运行日志" means "run log" and "查看信号表" means "view signal table". The IO button at
            // y=255, 30 high, occupies y 255–285 beside the label at y=260.
            RunlogName.Text = "运行日志";
            RunlogName.Location = new Point(0, 260);
            Btn_IO.Text = "查看信号表";
            Btn_IO.Width = 120;
            Btn_IO.Height = 30;
            Btn_IO.Click += new EventHandler(Btn_IO_Click);
            Btn_IO.Location = new Point(160, 255);


            btn_MannulControl.Width = 50;
            btn_MannulControl.Height = 30;
            btn_MannulControl.Text = "移动";
            btn_MannulControl.Enabled = true;
            btn_MannulControl.BackColor = Color.Red;
            btn_MannulControl.Click += new EventHandler(Btn_End_Click);
            btn_MannulControl.Location = new Point(1300, 0);

            // The toolbar items at the far right sit at fixed x positions. The label is at 1340,
            // the slider spans 1470–1640, the auto-align button spans 1690–1740 and the scaling
            // combo spans 1760–1840. They assume a container at least about 1840 pixels wide.
            GlobalSpeedName.Text = "Speed(%)";
            GlobalSpeedName.Width = 90;
            GlobalSpeedName.ForeColor = Color.White;
            GlobalSpeedName.BackColor = Color.Transparent;
            GlobalSpeedName.Location = new Point(1340, 0);
            // Maximum and Minimum are set before Value, so 100 falls inside the 1–100 range when
            // it is assigned. Because ValueChanged is hooked only afterwards, the initial value
            // does not run GlobalSpeed_ValueChanged. A Minimum of 1 means the global speed
            // percentage can never be reported as 0.
            GlobalSpeed.Maximum = 100;
            GlobalSpeed.Minimum = 1;
            GlobalSpeed.Value = 100;
            GlobalSpeed.Orientation = Orientation.Horizontal;
            GlobalSpeed.Width = 170;
            GlobalSpeed.BackColor = Color.DimGray;
            GlobalSpeed.Location = new Point(1470, 0);
            GlobalSpeed.ValueChanged += new EventHandler(GlobalSpeed_ValueChanged);

            btn_Autoalign.Width = 50;
            btn_Autoalign.Height = 30;
            btn_Autoalign.Text = "";
            // Autoalign uses an image like the toolbar buttons, but it is the only one here with
            // no MouseEnter handler.
            btn_Autoalign.BackgroundImage = Image.FromFile("picture/autoalignment.png");
            btn_Autoalign.BackColor = Color.White;
            btn_Autoalign.Click += new EventHandler(btn_Autoalign_Click);
            btn_Autoalign.Location = new Point(1690, 0);

            Com_AutomaticScaling.Width = 80;
            Com_AutomaticScaling.Height = 30;
            Com_AutomaticScaling.BackColor = Color.Orange;
            // Items are cleared before adding "100%", "75%" and "50%", so the list holds exactly
            // these three at indexes 0–2. No selection is set, so SelectedIndex stays at -1 and
            // Com_AutomaticScaling_SelectedIndexChanged first runs when a user or code picks an
            // entry.
            Com_AutomaticScaling.Items.Clear();
            Com_AutomaticScaling.Items.Add("100%");
            Com_AutomaticScaling.Items.Add("75%");
            Com_AutomaticScaling.Items.Add("50%");
            Com_AutomaticScaling.SelectedIndexChanged += new EventHandler(Com_AutomaticScaling_SelectedIndexChanged);
            Com_AutomaticScaling.Location = new Point(1760, 0);

            // Runlogtext is a RichTextBox, as its RichTextBoxScrollBars setting shows.
            Runlogtext.Multiline = true;
            Runlogtext.ScrollBars = RichTextBoxScrollBars.Vertical;//添加滚动条  
            Runlogtext.Width = 285;
            Runlogtext.Height = 260;
            // Dock = Fill makes the box fill its parent's client area, so the Width 285, Height
            // 260 and Location set around it are overridden once it is parented.
            Runlogtext.Dock = DockStyle.Fill;
            // ReadOnly stops the user from typing, but code can still set or append text, which is
            // how a log view is filled.
            Runlogtext.ReadOnly = true;
            // "微软雅黑" is the Chinese family name of Microsoft YaHei, the same font named in English
            // for Realtimecoordinates. If a requested family is not installed, System.Drawing's
            // Font substitutes a default family instead of throwing.
            Runlogtext.Font = new Font("微软雅黑", 8, FontStyle.Bold);
            Runlogtext.Location = new Point(0, 0);

            //服务端属性
            TCPServer_IP.Width = 180;
            // The IP box, the port box and the enable checkbox all feed TCPServer_TextChanged. Any
            // edit to the address, port change or toggle therefore runs the same handler, which
            // must handle all three senders. The IP and port start disabled, and the listen button
            // starts both disabled and hidden. Nothing in this method enables them.
            TCPServer_IP.Enabled = false;
            TCPServer_IP.Location = new Point(15, 480);
            TCPServer_IP.TextChanged += new EventHandler(TCPServer_TextChanged);
            TCPServer_Port.Width = 70;
            TCPServer_Port.Enabled = false;
            // Maximum caps the port at 20000 and no Minimum is set here. The port value is set
            // before ValueChanged is hooked on the next line but one.
            TCPServer_Port.Maximum = 20000;
            TCPServer_Port.Location = new Point(210, 480);
            TCPServer_Port.ValueChanged += new EventHandler(TCPServer_TextChanged);
            // The text "启用变量服务器" means "enable variable server".
            TCPServer_Enable.Text = "启用变量服务器";
            TCPServer_Enable.Width = 150;
            TCPServer_Enable.CheckedChanged += new EventHandler(TCPServer_TextChanged);
            TCPServer_Enable.Location = new Point(15, 520);
            TCPServer_Listen.Text = "开始监听";
            TCPServer_Listen.Enabled = false;
            TCPServer_Listen.Visible = false;
            TCPServer_Listen.Width = 115;
            TCPServer_Listen.Height = 30;
            TCPServer_Listen.Click += new EventHandler(TCPServer_Listen_Click);
            TCPServer_Listen.Location = new Point(170, 520);

            // The expansion IO card block ("启用扩展IO板卡", enable expansion IO board) follows the
            // TCP-server pattern. One checkbox has its own handler, and the connect button, IP and
            // port all start disabled. The IP and port boxes get no handlers here, so their values
            // matter only when another handler reads them.
            Extendcard.Text = "启用扩展IO板卡";
            Extendcard.Width = 150;
            Extendcard.CheckedChanged += new EventHandler(Extendcard_TextChanged);
            Extendcard.Location = new Point(15, 560);
            ExtendcardConnect.Text = "连接服务器";
            ExtendcardConnect.Enabled = false;
            ExtendcardConnect.Width = 115;
            ExtendcardConnect.Height = 30;
            ExtendcardConnect.Click += new EventHandler(ExtendcardConnect_Click);
            ExtendcardConnect.Location = new Point(170, 560);
            ExtendcardIP.Width = 180;
            ExtendcardIP.Enabled = false;
            ExtendcardIP.Location = new Point(15, 595);
            ExtendcardPort.Width = 70;
            ExtendcardPort.Enabled = false;
            ExtendcardPort.Maximum = 20000;
            ExtendcardPort.Location = new Point(210, 598);


            // Mode offers "MoveJ" and "MoveL" and is given "MoveJ" as text. No event handler is
            // attached to Mode in this method, so changing it triggers nothing from here.
            ModeName.Text = "运动模式：";
            ModeName.Width = 110;
            ModeName.Location = new Point(10, 0);
            Mode.Items.Clear();
            Mode.Items.Add("MoveJ");
            Mode.Items.Add("MoveL");
            Mode.Text = "MoveJ";
            Mode.Location = new Point(120, 0);


            StepName.Text = "ST";
            StepName.Width = 30;
            StepName.Location = new Point(0, 10);
            // The range is widened to 100 before Value is set to 20 and narrowed to a Minimum of 1
            // afterwards, so 20 is always inside the range when assigned. Step_ValueChanged is
            // hooked only after the initial value, so setup does not call it.
            Step.Maximum = 100;
            Step.Value = 20;
            Step.Minimum = 1;
            Step.Orientation = Orientation.Horizontal;
            Step.Width = 170;
            Step.Location = new Point(30, 10);
            Step.ValueChanged += new EventHandler(Step_ValueChanged);
            // NumStepValue runs from 0 to 50 in steps of 0.1 with one decimal place, so its
            // initial value 2 displays as "2.0". It is ReadOnly against typing and is wired
            // through Click, not ValueChanged.
            NumStepValue.Maximum = 50;
            NumStepValue.Minimum = 0;
            NumStepValue.DecimalPlaces = 1;
            NumStepValue.Increment = (decimal)0.1;
            NumStepValue.ReadOnly = true;
            NumStepValue.Width = 80;
            NumStepValue.Value = 2;
            NumStepValue.Location = new Point(200, 10);
            NumStepValue.Click += new EventHandler(NumStepValue_Click);


            SpeedName.Text = "SP";
            SpeedName.Width = 31;
            SpeedName.Location = new Point(0, 70);
            // Speed follows the same slider pattern, with a range of 1–100 and a start of 50 set
            // before Speed_ValueChanged is hooked, so a speed of 0 can never be selected.
            Speed.Maximum = 100;
            Speed.Minimum = 1;
            Speed.Value = 50;
            Speed.Orientation = Orientation.Horizontal;
            Speed.Width = 170;
            Speed.Location = new Point(31, 70);
            Speed.ValueChanged += new EventHandler(Speed_ValueChanged);
            // The displayed speed uses 0–100 with one decimal, so 50 shows as "50.0". Its
            // ValueChanged is routed to NumSpeedValue_Click and is attached after Value is set, so
            // the initial 50 does not invoke it.
            NumSpeedValue.Maximum = 100;
            NumSpeedValue.Minimum = 0;
            NumSpeedValue.ReadOnly = true;
            NumSpeedValue.DecimalPlaces = 1;
            NumSpeedValue.Width = 80;
            NumSpeedValue.Value = 50;
            NumSpeedValue.Location = new Point(200, 70);
            NumSpeedValue.ValueChanged += new EventHandler(NumSpeedValue_Click);

            // A new RobotControl is built with this module passed in. Each run of this method
            // replaces whatever instance the field held before.
            robotControl = new RobotControl(this);
            robotControl.Location = new Point(0, 0);
            // The coordinate readout starts empty with white bold text on a transparent
            // background. The Name is set to match the field name, so lookups by control name find
            // it.
            Realtimecoordinates.Font = new Font("Microsoft YaHei", 10, FontStyle.Bold);
            Realtimecoordinates.Name = "Realtimecoordinates";
            Realtimecoordinates.Text = string.Empty;
            Realtimecoordinates.ForeColor = Color.White;
            Realtimecoordinates.BackColor = Color.Transparent;
            // The 3D panel occupies x 450–720 and y 6–196 in its container.
            Panel_3D.Width = 270;
            Panel_3D.Height = 190;
            Panel_3D.Location = new Point(450, 6);

            // "点位选择" means "point selection" and "高度偏移" means "height offset". The height offset
            // accepts -200 to 200, starts at 0 and is ReadOnly against typing.
            PositionselectionName.Text = "点位选择";
            PositionselectionName.Width = 60;
            PositionselectionName.Location = new Point(5, 480);
            Positionselection.Width = 140;
            Positionselection.Click += new EventHandler(Positionselection_Click);
            Positionselection.Location = new Point(70, 480);
            HeightOffsetName.Text = "高度偏移";
            HeightOffsetName.Width = 60;
            HeightOffsetName.Location = new Point(5, 510);
            HeightOffset.Minimum = -200;
            HeightOffset.Maximum = 200;
            HeightOffset.Value = 0;
            HeightOffset.ReadOnly = true;
            HeightOffset.Width = 140;
            HeightOffset.Location = new Point(70, 510);

            // Btn_Positionperform, Btn_OutputClear and Btn_Palletperform all share
            // Btn_RobotOpearate_Click, so that handler must tell them apart by the sender it
            // receives. The caption "执行" means "execute".
            Btn_Positionperform.Text = "执行";
            Btn_Positionperform.Width = 50;
            Btn_Positionperform.Height = 50;
            Btn_Positionperform.Click += new EventHandler(Btn_RobotOpearate_Click);
            Btn_Positionperform.Location = new Point(220, 480);

            //机器人动作按键
            Btn_OutputClear.Text = "一键输出清零";
            Btn_OutputClear.BackColor = Color.Red;
            // The location expression evaluates to (40, 80). The text "一键输出清零" means "clear all
            // outputs in one step".
            Btn_OutputClear.Location = new Point(40 + 0, 0 + 80);
            Btn_OutputClear.Width = 180;
            Btn_OutputClear.Height = 50;
            Btn_OutputClear.Click += new EventHandler(Btn_RobotOpearate_Click);

            //托盘
            PalletselectionName.Text = "托盘选择";
            PalletselectionName.Width = 100;
            PalletselectionName.Location = new Point(5, 50);
            Palletselection.Location = new Point(110, 45);
            Palletselection.Width = 140;
            Palletselection.Click += new EventHandler(Palletselection_Click);

            PalletPositionIDName.Text = "阵列ID";
            PalletPositionIDName.Width = 100;
            PalletPositionIDName.Location = new Point(5, 80);
            PalletPositionID.Width = 140;
            PalletPositionID.Click += new EventHandler(PalletPositionID_Click);
            PalletPositionID.Location = new Point(110, 75);

            PalletHeightOffsetName.Text = "高度偏移";
            PalletHeightOffsetName.Width = 100;
            PalletHeightOffsetName.Location = new Point(5, 110);
            PalletHeightOffset.Minimum = -200;
            PalletHeightOffset.Maximum = 200;
            PalletHeightOffset.Value = 0;
            PalletHeightOffset.Width = 140;
            PalletHeightOffset.ReadOnly = true;
            PalletHeightOffset.Location = new Point(110, 105);

            Btn_Palletperform.Text = "执行";
            Btn_Palletperform.Width = 120;
            Btn_Palletperform.Height = 50;
            Btn_Palletperform.BackColor = Color.Green;
            Btn_Palletperform.Click += new EventHandler(Btn_RobotOpearate_Click);
            Btn_Palletperform.Location = new Point(80, 150);

            //安全区域
            SafeArea_Name.Text = "安全区域";
            SafeArea_Name.Width = 100;
            SafeArea_Name.Location = new Point(5, 10);
            SafeArea_Enble.Text = "启用";
            SafeArea_Enble.CheckedChanged += new EventHandler(SafeArea_Changed);
            SafeArea_Enble.Location = new Point(240, 10);

            // Each axis row reads as "X[" min max "]". The label covers x 5–35, the min box
            // 40–140, the max box 150–250 and the closing bracket starts at 260. The Y, Z and R
            // rows repeat this horizontal layout at their own heights.
            SafeArea_X_Name.Text = "X[";
            SafeArea_X_Name.Width = 30;
            SafeArea_X_Name.Location = new Point(5, 40);
            // The X bounds accept -200 to 500 with four decimal places. The Min and Max boxes
            // share the same limits, so either can hold any value in that range.
            SafeArea_X_Min.DecimalPlaces = 4;
            SafeArea_X_Min.Width = 100;
            SafeArea_X_Min.Minimum = -200;
            SafeArea_X_Min.Maximum = 500;
            SafeArea_X_Min.ValueChanged += new EventHandler(SafeArea_Changed);
            SafeArea_X_Min.Location = new Point(40, 40);
            SafeArea_X_Max.DecimalPlaces = 4;
            SafeArea_X_Max.Width = 100;
            SafeArea_X_Max.Minimum = -200;
            SafeArea_X_Max.Maximum = 500;
            SafeArea_X_Max.ValueChanged += new EventHandler(SafeArea_Changed);
            SafeArea_X_Max.Location = new Point(150, 40);
            SafeArea_X_Name_toil.Text = "]";
            SafeArea_X_Name_toil.Width = 30;
            SafeArea_X_Name_toil.Location = new Point(260, 40);

            SafeArea_Y_Name.Text = "Y[";
            SafeArea_Y_Name.Width = 30;
            SafeArea_Y_Name.Location = new Point(5, 70);
            // The Y bounds accept -500 to 500, symmetric about zero, with four decimal places.
            SafeArea_Y_Min.DecimalPlaces = 4;
            SafeArea_Y_Min.Width = 100;
            SafeArea_Y_Min.Minimum = -500;
            SafeArea_Y_Min.Maximum = 500;
            SafeArea_Y_Min.ValueChanged += new EventHandler(SafeArea_Changed);
            SafeArea_Y_Min.Location = new Point(40, 70);
            SafeArea_Y_Max.DecimalPlaces = 4;
            SafeArea_Y_Max.Width = 100;
            SafeArea_Y_Max.Minimum = -500;
            SafeArea_Y_Max.Maximum = 500;
            SafeArea_Y_Max.ValueChanged += new EventHandler(SafeArea_Changed);
            SafeArea_Y_Max.Location = new Point(150, 70);
            SafeArea_Y_Name_toil.Text = "]";
            SafeArea_Y_Name_toil.Width = 30;
            SafeArea_Y_Name_toil.Location = new Point(260, 70);

            SafeArea_Z_Name.Text = "Z[";
            SafeArea_Z_Name.Width = 30;
            SafeArea_Z_Name.Location = new Point(5, 100);
            SafeArea_Z_Min.DecimalPlaces = 4;
            SafeArea_Z_Min.Width = 100;
            // The Z bounds accept only -1000 to 0, so both Z limits are zero or negative.
            SafeArea_Z_Min.Minimum = -1000;
            SafeArea_Z_Min.Maximum = 0;
            SafeArea_Z_Min.ValueChanged += new EventHandler(SafeArea_Changed);
            SafeArea_Z_Min.Location = new Point(40, 100);
            SafeArea_Z_Max.DecimalPlaces = 4;
            SafeArea_Z_Max.Width = 100;
            SafeArea_Z_Max.Minimum = -1000;
            SafeArea_Z_Max.Maximum = 0;
            SafeArea_Z_Max.ValueChanged += new EventHandler(SafeArea_Changed);
            SafeArea_Z_Max.Location = new Point(150, 100);
            SafeArea_Z_Name_toil.Text = "]";
            SafeArea_Z_Name_toil.Width = 30;
            SafeArea_Z_Name_toil.Location = new Point(260, 100);

            SafeArea_R_Name.Text = "R[";
            SafeArea_R_Name.Width = 30;
            SafeArea_R_Name.Location = new Point(5, 120);
            SafeArea_R_Min.DecimalPlaces = 4;
            SafeArea_R_Min.Width = 100;
            // The R bounds accept -1080 to 1080 with four decimal places.
            SafeArea_R_Min.Minimum = -1080;
            SafeArea_R_Min.Maximum = 1080;
            SafeArea_R_Min.ValueChanged += new EventHandler(SafeArea_Changed);
            SafeArea_R_Min.Location = new Point(40, 120);
            SafeArea_R_Max.DecimalPlaces = 4;
            SafeArea_R_Max.Width = 100;
            SafeArea_R_Max.Minimum = -1080;
            SafeArea_R_Max.Maximum = 1080;
            SafeArea_R_Max.ValueChanged += new EventHandler(SafeArea_Changed);
            SafeArea_R_Max.Location = new Point(150, 120);
            SafeArea_R_Name_toil.Text = "]";
            SafeArea_R_Name_toil.Width = 30;
            SafeArea_R_Name_toil.Location = new Point(260, 120);

            SafeArea_Hand_Name.Text = "Hand";
            SafeArea_Hand_Name.Width = 60;
            SafeArea_Hand_Name.Location = new Point(5, 150);
            // The list is cleared before SelectedIndexChanged is hooked. AddRange leaves
            // SelectedIndex at -1, so filling "Unlimited" (0), "Right" (1) and "Left" (2) does not
            // raise the event during setup.
            SafeArea_hand.Items.Clear();
            SafeArea_hand.Width = 150;
            SafeArea_hand.SelectedIndexChanged += new EventHandler(SafeArea_Changed);
            SafeArea_hand.Items.AddRange(new object[] { "Unlimited", "Right", "Left" });
            SafeArea_hand.Location = new Point(70, 150);
            // The red checkbox text "超出范围立即停止" means "stop immediately when out of range".
            SafeArea_Stop_Enble.Text = "超出范围立即停止";
            SafeArea_Stop_Enble.ForeColor = Color.Red;
            SafeArea_Stop_Enble.Width = 280;
            SafeArea_Stop_Enble.CheckedChanged += new EventHandler(SafeArea_Changed);
            SafeArea_Stop_Enble.Location = new Point(5, 180);

            //第二坐标系
            Second_Coordinate_System_Offset.Text = "与第二坐标系偏移量";
            Second_Coordinate_System_Offset.Width = 180;
            Second_Coordinate_System_Offset.Location = new Point(5, 240);
            Second_Coordinate_System_Offset_Enble.Text = "启用";
            Second_Coordinate_System_Offset_Enble.Location = new Point(240, 240);
            Second_Coordinate_System_Offset_Enble.CheckedChanged += new EventHandler(Second_Coordinate_System_Offset_Changed);
            Robot_Reference_Point_Name.Text = "机械臂参考点";
            Robot_Reference_Point_Name.Width = 150;
            Robot_Reference_Point_Name.Location = new Point(5, 270);
            Robot_Coordinate.Location = new Point(5, 300);
            Robot_Coordinate.xyzEvent += new EventHandler(Second_Coordinate_System_Offset_Changed);
            // The green "拾取" ("pick up") button sits between the arm reference editor at y=300 and
            // the second-system label at y=360.
            PickUp_Point.Text = "拾取";
            PickUp_Point.Width = 100;
            PickUp_Point.Height = 30;
            PickUp_Point.BackColor = Color.Green;
            PickUp_Point.Click += new EventHandler(PickUp_Point_Click);
            PickUp_Point.Location = new Point(100, 330);
            Second_Coordinate_System_Reference_Point_Name.Text = "第二坐标系参考点";
            Second_Coordinate_System_Reference_Point_Name.Width = 150;
            Second_Coordinate_System_Reference_Point_Name.Location = new Point(5, 360);
            Second_Coordinate_System_Coordinate.Location = new Point(5, 390);
            Second_Coordinate_System_Coordinate.xyzEvent += new EventHandler(Second_Coordinate_System_Offset_Changed);
            // Offset_Show starts blank and is sized 300×55 for a multi-line result.
            Offset_Show.Text = "";
            Offset_Show.Width = 300;
            Offset_Show.Height = 55;
            Offset_Show.Location = new Point(5, 420);

            //点位属性
            PositionName.Width = 250;
            PositionName.Height = 30;
            PositionName.ForeColor = Color.Green;
            PositionName.Location = new Point(10, 10);
            MoveModeName.Text = "运动模式:";
            MoveModeName.Location = new Point(10, 50);
            MoveMode.Items.Clear();
            MoveMode.Items.Add("MoveJ");
            MoveMode.Items.Add("MoveL");
            // SelectedIndex is set to 0 ("MoveJ") before TextChanged is attached, so the initial
            // selection does not call Positionproperty_TextChanged.
            MoveMode.SelectedIndex = 0;
            MoveMode.TextChanged += new EventHandler(Positionproperty_TextChanged);
            MoveMode.Location = new Point(150, 50);
            TargetpositionName.Text = "点位:";
            TargetpositionName.Location = new Point(10, 90);
            TargetpositionName.Width = 55;
            // Targetposition has a Click handler alongside its TextChanged handler, so a click and
            // a text change each reach a different handler.
            Targetposition.Click += new EventHandler(Targetposition_Click);
            Targetposition.TextChanged += new EventHandler(Positionproperty_TextChanged);
            Targetposition.Location = new Point(90, 90);
            Targetposition.Width = 180;
            MovePara.Text = "运动参数";
            MovePara.Width = 240;
            MovePara.Height = 30;
            MovePara.BackColor = Color.LightBlue;
            MovePara.Location = new Point(20, 130);
            MovePara.Click += new EventHandler(MovePara_Click);
            Rough.Location = new Point(10, 160);
            Rough.Text = "粗暴模式";
            Rough.Width = 250;
            Rough.CheckedChanged += new EventHandler(Positionproperty_TextChanged);
            // The red warning text says: rough mode passes quickly through transition points
            // without blocking, must not be ticked on working points, and at least one point per
            // cycle must leave it unticked. The label is 280×75 so the wrapped text fits.
            RoughName.Text = "温馨提示，勾选粗暴模式可快速通过过渡点，无阻塞，但是在作业点位请不要勾选粗暴模式,每次循环流程中至少有一个点位不勾选粗暴模式。";
            RoughName.Width = 280;
            RoughName.Height = 75;
            RoughName.Font = new Font("宋体", 8, FontStyle.Bold);
            RoughName.ForeColor = Color.Red;
            RoughName.Location = new Point(5, 185);
            CheckPoint.Location = new Point(10, 255);
            CheckPoint.Text = "校验点位";
            CheckPoint.Width = 130;
            CheckPoint.CheckedChanged += new EventHandler(Positionproperty_TextChanged);
            RedressPoint.Text = "点位补偿";
            RedressPoint.Width = 130;
            RedressPoint.Location = new Point(190, 255);
            RedressPoint.CheckedChanged += new EventHandler(RedressPoint_CheckedChanged);
            IsolationsName.Text = "分解动作：";
            IsolationsName.Location = new Point(10, 290);
            // The six decomposition options match ClientIsolations in text and order, so a given
            // index means the same option in both lists. No initial selection is set here.
            Isolations.Items.Clear();
            Isolations.Items.Add("XYZ");
            Isolations.Items.Add("XY-Z");
            Isolations.Items.Add("Z-XY");
            Isolations.Items.Add("XY");
            Isolations.Items.Add("Z");
            Isolations.Items.Add("XYZ-R");
            Isolations.TextChanged += new EventHandler(Positionproperty_TextChanged);
            Isolations.Location = new Point(150, 285);
            PositionVarAssignmentName.Text = "变量赋值";
            PositionVarAssignmentName.Location = new Point(120, 320);
            // The variable-assignment area spans y 350–600 (350 + 250), and the save button
            // ("保存变量值", save variable values) starts right at y=600 below it.
            PositionVarAssignment.Width = 275;
            PositionVarAssignment.Height = 250;
            PositionVarAssignment.Location = new Point(5, 350);
            SavePositionVarAssignment.Text = "保存变量值";
            SavePositionVarAssignment.Height = 30;
            SavePositionVarAssignment.Width = 120;
            SavePositionVarAssignment.Location = new Point(85, 600);
            SavePositionVarAssignment.Click += new EventHandler(SavePositionVarAssignment_Click);

            //点位客户端
            PositionClientNme.Text = "客户端属性";
            PositionClientNme.Location = new Point(10, 10);
            PositionClientNme.Width = 180;
            PositionClientNme.Height = 30;
            PositionClientNme.ForeColor = Color.Green;
            PositionClientIP.Width = 180;
            PositionClientIP.Enabled = true;
            PositionClientIP.Location = new Point(10, 40);
            PositionClientPort.Width = 70;
            PositionClientPort.Enabled = true;
            PositionClientPort.Maximum = 20000;
            PositionClientPort.ValueChanged += new EventHandler(PositionClient_TextChanged);
            PositionClientPort.Location = new Point(200, 40);
            PositionSaveIPandPort.Text = "保存";
            PositionSaveIPandPort.Width = 100;
            PositionSaveIPandPort.Height = 30;
            PositionSaveIPandPort.Click += new EventHandler(PositionClient_TextChanged);
            PositionSaveIPandPort.Location = new Point(10, 80);
            PositionClientConnect.Text = "连接服务器";
            PositionClientConnect.Width = 115;
            PositionClientConnect.Height = 30;
            PositionClientConnect.Click += new EventHandler(PositionClientConnect_Click);
            PositionClientConnect.Location = new Point(160, 80);
            PositionClientDataFlow.Location = new Point(10, 120);
            PositionClientDataFlow.Width = 270;
            PositionClientDataFlow.Height = 200;
            PositionClientDataFlow.ForeColor = Color.Green;
            PositionClientDataFlow.Font = new Font("微软雅黑", 8);
            // "手动请求补偿" means "manually request compensation". The red explanation label below is
            // 280×200 with 12-point bold text.
            PositionClientManualDebugging_PositionRedress.Location = new Point(85, 330);
            PositionClientManualDebugging_PositionRedress.Text = "手动请求补偿";
            PositionClientManualDebugging_PositionRedress.Width = 130;
            PositionClientManualDebugging_PositionRedress.Height = 30;
            PositionClientManualDebugging_PositionRedress.Click += new EventHandler(PositionClientManualDebugging_Click);
            PositionRedressExplain.Text = "说明";
            PositionRedressExplain.Font = new Font("宋体", 12, FontStyle.Bold);
            PositionRedressExplain.ForeColor = Color.Red;
            PositionRedressExplain.Width = 280;
            PositionRedressExplain.Height = 200;
            PositionRedressExplain.Location = new Point(10, 370);

            //输出属性
            OutputName.Width = 250;
            OutputName.Height = 30;
            OutputName.ForeColor = Color.Green;
            OutputName.Location = new Point(10, 10);
            OutputContent.Width = 270;
            OutputContent.Height = 50;
            OutputContent.ReadOnly = true;
            OutputContent.TextChanged += new EventHandler(Outputproperty_TextChanged);
            OutputContent.Location = new Point(10, 60);
            OutputDelayName.Text = "延时(毫秒):";
            OutputDelayName.Location = new Point(10, 120);
            // The output delay ("延时(毫秒)", delay in milliseconds) runs from 0 to 10000 ms.
            OutputDelay.Maximum = 10000;
            OutputDelay.Minimum = 0;
            OutputDelay.Location = new Point(160, 120);
            OutputDelay.ValueChanged += new EventHandler(Outputproperty_TextChanged);
            OutputSelectName.Text = "信号选择:";
            OutputSelectName.Width = 100;
            OutputSelectName.Location = new Point(10, 160);
            OutputSelect.Width = 150;
            OutputSelect.Items.Clear();
            // OutputSelect_Click is shared with PalletOutputSelect and TrackOutputSelect, so one
            // handler serves all three signal pickers and must act on the sender. The lists start
            // empty.
            OutputSelect.Click += new EventHandler(OutputSelect_Click);
            OutputSelect.Location = new Point(130, 160);
            btn_AddOutput.Width = 120;
            btn_AddOutput.Height = 50;
            // "增加信号" means "add signal" and "删除信号" means "delete signal". The two buttons are 120
            // wide at x=10 and x=160, with a 30-pixel gap between them.
            btn_AddOutput.Text = "增加信号";
            btn_AddOutput.Click += new EventHandler(but_Output_Click);
            btn_AddOutput.Location = new Point(10, 210);
            btn_DeleteOutput.Width = 120;
            btn_DeleteOutput.Height = 50;
            btn_DeleteOutput.Text = "删除信号";
            btn_DeleteOutput.BackColor = Color.Red;
            btn_DeleteOutput.Click += new EventHandler(but_deleteOutput_Click);
            btn_DeleteOutput.Location = new Point(160, 210);
            Outputcheckbox_Mes.Location = new Point(90, 290);
            Outputcheckbox_Mes.Width = 200;
            Outputcheckbox_Mes.Text = "消息框启用";
            Outputcheckbox_Mes.CheckedChanged += new EventHandler(Outputproperty_TextChanged);
            OutputVarAssignmentName.Text = "变量赋值";
            OutputVarAssignmentName.Location = new Point(120, 330);
            // The output variable area spans y 360–580 (360 + 220), and the save button sits at
            // y=595 below it.
            OutputVarAssignment.Width = 275;
            OutputVarAssignment.Height = 220;
            OutputVarAssignment.Location = new Point(5, 360);
            SaveOutputVarAssignment.Text = "保存变量值";
            SaveOutputVarAssignment.Height = 30;
            SaveOutputVarAssignment.Width = 120;
            SaveOutputVarAssignment.Location = new Point(90, 595);
            SaveOutputVarAssignment.Click += new EventHandler(SaveOutputVarAssignment_Click);

            //托盘属性
            PalletName.Width = 180;
            PalletName.Height = 30;
            PalletName.ForeColor = Color.Green;
            PalletName.Location = new Point(10, 10);
            PalletArrayDrawing.Width = 70;
            PalletArrayDrawing.Height = 30;
            PalletArrayDrawing.Text = "Map";
            PalletArrayDrawing.Location = new Point(210, 10);
            PalletArrayDrawing.Click += new EventHandler(PalletArrayDrawing_Click);
            PalletSelectName.Text = "托盘:";
            PalletSelectName.Width = 65;
            PalletSelectName.Location = new Point(10, 50);
            PalletSelect.Items.Clear();
            PalletSelect.Click += new EventHandler(PalletSelect_Click);
            PalletSelect.TextChanged += new EventHandler(Palletproperty_TextChanged);
            PalletSelect.Location = new Point(100, 50);
            PalletSelect.Width = 180;
            PalletMoveModeName.Text = "运动模式:";
            PalletMoveModeName.Location = new Point(10, 90);
            PalletMoveMode.Items.Clear();
            PalletMoveMode.Items.Add("MoveJ");
            PalletMoveMode.Items.Add("MoveL");
            // The move mode is preset to index 0 ("MoveJ") before its TextChanged is hooked, so
            // setup does not call Palletproperty_TextChanged.
            PalletMoveMode.SelectedIndex = 0;
            PalletMoveMode.TextChanged += new EventHandler(Palletproperty_TextChanged);
            PalletMoveMode.Location = new Point(160, 90);
            PalletMovePara.Text = "运动参数";
            PalletMovePara.Width = 250;
            PalletMovePara.Height = 30;
            PalletMovePara.BackColor = Color.LightBlue;
            PalletMovePara.Location = new Point(20, 130);
            PalletMovePara.Click += new EventHandler(PalletMovePara_Click);
            liftHeightName.Text = "抬起高度：";
            liftHeightName.Location = new Point(10, 170);
            liftHeight.Location = new Point(170, 170);
            // liftHeight ("抬起高度", lift height) shows "Setting" and works through its Click
            // handler, not through a value event.
            liftHeight.Text = "Setting";
            liftHeight.Width = 100;
            liftHeight.Height = 20;
            liftHeight.Click += new EventHandler(liftHeight_Click);
            PerformlogicalName.Text = "执行逻辑：";
            PerformlogicalName.Location = new Point(10, 210);
            Performlogical.Items.Clear();
            // The options mean "periodic increment" (index 0, preselected) and "execute once"
            // (index 1). The selection is made before the handler is attached.
            Performlogical.Items.Add("周期性递增");
            Performlogical.Items.Add("一次性执行");
            Performlogical.SelectedIndex = 0;
            Performlogical.TextChanged += new EventHandler(Palletproperty_TextChanged);
            Performlogical.Location = new Point(155, 210);
            PalletStartIDName.Text = "起始ID：";
            PalletStartIDName.Location = new Point(10, 240);
            PalletStartID.TextChanged += new EventHandler(Palletproperty_TextChanged);
            PalletStartID.Location = new Point(140, 240);
            PalletDownratioName.Text = "下降比率(%)";
            PalletDownratioName.Width = 80;
            PalletDownratioName.Location = new Point(10, 240);
            // The down and up ratios ("下降比率"/"上升比率", descend/rise ratio in percent) accept 1–100
            // and are ReadOnly against typing. ValueChanged is hooked after the range is set, so
            // any clamping caused by raising Minimum to 1 does not reach the handler.
            PalletDownratio.ReadOnly = true;
            PalletDownratio.Maximum = 100;
            PalletDownratio.Minimum = 1;
            PalletDownratio.Width = 40;
            PalletDownratio.Location = new Point(90, 240);
            PalletDownratio.ValueChanged += new EventHandler(Palletproperty_TextChanged);
            PalletUpratioName.Text = "上升比率(%)";
            PalletUpratioName.Width = 80;
            PalletUpratioName.Location = new Point(150, 240);
            PalletUpratio.ReadOnly = true;
            PalletUpratio.Maximum = 100;
            PalletUpratio.Minimum = 1;
            PalletUpratio.Width = 40;
            PalletUpratio.Location = new Point(230, 240);
            PalletUpratio.ValueChanged += new EventHandler(Palletproperty_TextChanged);
            // "托盘补偿" means "pallet compensation". This checkbox has its own handler,
            // PalletRedress_CK_Checked.
            PalletRedress_CK.Text = "托盘补偿";
            PalletRedress_CK.Location = new Point(190, 265);
            PalletRedress_CK.CheckedChanged += new EventHandler(PalletRedress_CK_Checked);
            PalletOutputName.Width = 100;
            PalletOutputName.Height = 30;
            PalletOutputName.Location = new Point(100, 270);

            PalletOutputContent.Width = 250;
            PalletOutputContent.Height = 50;
            PalletOutputContent.ReadOnly = true;
            PalletOutputContent.TextChanged += new EventHandler(Palletproperty_TextChanged);
            PalletOutputContent.Location = new Point(0, 0);
            PalletOutputDelayName.Text = "延时(毫秒)";
            PalletOutputDelayName.Width = 105;
            PalletOutputDelayName.Location = new Point(0, 60);
            PalletOutputDelay.Maximum = 10000;
            PalletOutputDelay.Minimum = 0;
            PalletOutputDelay.Location = new Point(115, 60);
            PalletOutputDelay.ValueChanged += new EventHandler(Palletproperty_TextChanged);
            PalletOutputSelectName.Text = "信号选择:";
            PalletOutputSelectName.Width = 100;
            PalletOutputSelectName.Location = new Point(0, 90);
            PalletOutputSelect.Width = 150;
            PalletOutputSelect.Items.Clear();
            PalletOutputSelect.Click += new EventHandler(OutputSelect_Click);
            PalletOutputSelect.Location = new Point(100, 90);
            btn_AddPalletOutput.Width = 120;
            btn_AddPalletOutput.Height = 50;
            btn_AddPalletOutput.Text = "增加信号";
            btn_AddPalletOutput.Click += new EventHandler(but_PalletOutput_Click);
            btn_AddPalletOutput.Location = new Point(0, 120);
            btn_DeletePalletOutput.Width = 120;
            btn_DeletePalletOutput.Height = 50;
            btn_DeletePalletOutput.Text = "删除信号";
            btn_DeletePalletOutput.BackColor = Color.Red;
            btn_DeletePalletOutput.Click += new EventHandler(but_deletePalletOutput_Click);
            btn_DeletePalletOutput.Location = new Point(150, 120);
            // The page is cleared first so it holds exactly these seven children in this order.
            // Their positions are relative to the page, with the content box at (0,0). AutoScroll
            // adds scroll bars if the children extend past the page's 270×260 client area.
            Tabpage_output.Controls.Clear();
            Tabpage_output.AutoScroll = true;
            Tabpage_output.Controls.Add(PalletOutputContent);
            Tabpage_output.Controls.Add(PalletOutputDelayName);
            Tabpage_output.Controls.Add(PalletOutputDelay);
            Tabpage_output.Controls.Add(PalletOutputSelectName);
            Tabpage_output.Controls.Add(PalletOutputSelect);
            Tabpage_output.Controls.Add(btn_AddPalletOutput);
            Tabpage_output.Controls.Add(btn_DeletePalletOutput);
            Tabpage_output.Location = new Point(0, 0);
            Tabpage_output.Name = "tabPageoutput";
            Tabpage_output.Padding = new Padding(3);
            Tabpage_output.Size = new Size(270, 260);
            Tabpage_output.TabIndex = 1;
            // The tab caption "输出信号" means "output signals".
            Tabpage_output.Text = "输出信号";

            PalletEFGtypeSelect.Text = "夹爪类型";
            PalletEFGtypeSelect.Location = new Point(10, 20);
            PalletEFGtype.Items.Clear();
            // The gripper type list ("夹爪类型", gripper type) holds "EFG-8" and "EFG-20", the same
            // two entries as EFGtype in the gripper panel. The stroke list ("夹爪行程", gripper
            // stroke) starts empty and has a Click handler, PalletcomboBox_Click.
            PalletEFGtype.Items.Add("EFG-8");
            PalletEFGtype.Items.Add("EFG-20");
            PalletEFGtype.TextChanged += new EventHandler(Palletproperty_TextChanged);
            PalletEFGtype.Location = new Point(120, 20);
            PalletEFGtripSelect.Text = "夹爪行程";
            PalletEFGtripSelect.Location = new Point(10, 60);
            PalletEFGtrip.Items.Clear();
            PalletEFGtrip.Click += new EventHandler(PalletcomboBox_Click);
            PalletEFGtrip.TextChanged += new EventHandler(Palletproperty_TextChanged);
            PalletEFGtrip.Location = new Point(120, 60);
            PalletEFGDelayName.Text = "延时(毫秒)";
            PalletEFGDelayName.Width = 105;
            PalletEFGDelayName.Location = new Point(10, 100);
            PalletEFGDelay.Maximum = 10000;
            PalletEFGDelay.Minimum = 0;
            PalletEFGDelay.Location = new Point(120, 95);
            PalletEFGDelay.ValueChanged += new EventHandler(Palletproperty_TextChanged);
            // Like the output page, the gripper page is cleared and then given its six children.
            // Its caption "电动夹爪" means "electric gripper".
            Tabpage_EFG.Controls.Clear();
            Tabpage_EFG.AutoScroll = true;
            Tabpage_EFG.Controls.Add(PalletEFGtypeSelect);
            Tabpage_EFG.Controls.Add(PalletEFGtype);
            Tabpage_EFG.Controls.Add(PalletEFGtripSelect);
            Tabpage_EFG.Controls.Add(PalletEFGtrip);
            Tabpage_EFG.Controls.Add(PalletEFGDelayName);
            Tabpage_EFG.Controls.Add(PalletEFGDelay);
            Tabpage_EFG.Location = new Point(0, 0);
            Tabpage_EFG.Name = "tabPageEFG";
            Tabpage_EFG.Padding = new Padding(3);
            Tabpage_EFG.Size = new Size(270, 260);
            Tabpage_EFG.TabIndex = 1;
            Tabpage_EFG.Text = "电动夹爪";
            Tabpage_EFG.UseVisualStyleBackColor = true;
            // ExternalControl spans 285×200 at (0,270) and receives the output page first and the
            // gripper page second, which sets their order among its children.
            ExternalControl.Width = 285;
            ExternalControl.Height = 200;
            ExternalControl.Location = new Point(0, 270);
            ExternalControl.Controls.Add(Tabpage_output);
            ExternalControl.Controls.Add(Tabpage_EFG);

            PalletVarAssignmentName.Text = "变量赋值";
            PalletVarAssignmentName.Location = new Point(120, 470);
            // The pallet variable area spans y 500–600 (500 + 100), and its save button sits at
            // y=610.
            PalletVarAssignment.Width = 275;
            PalletVarAssignment.Height = 100;
            PalletVarAssignment.Location = new Point(5, 500);
            SavePalletVarAssignment.Text = "保存变量值";
            SavePalletVarAssignment.Height = 30;
            SavePalletVarAssignment.Width = 120;
            SavePalletVarAssignment.Location = new Point(90, 610);
            SavePalletVarAssignment.Click += new EventHandler(SavePalletVarAssignment_Click);

            //托盘客户端
            PalletClientNme.Text = "客户端属性";
            PalletClientNme.Location = new Point(10, 10);
            PalletClientNme.Width = 180;
            PalletClientNme.Height = 30;
            PalletClientNme.ForeColor = Color.Green;
            PalletClientIP.Width = 180;
            PalletClientIP.Enabled = true;
            PalletClientIP.Location = new Point(10, 40);
            PalletClientPort.Width = 70;
            PalletClientPort.Enabled = true;
            PalletClientPort.Maximum = 20000;
            PalletClientPort.Location = new Point(200, 40);
            PalletClientPort.ValueChanged += new EventHandler(PalletClient_TextChanged);
            PalletSaveIPandPort.Text = "保存";
            PalletSaveIPandPort.Width = 100;
            PalletSaveIPandPort.Height = 30;
            PalletSaveIPandPort.Click += new EventHandler(PalletClient_TextChanged);
            PalletSaveIPandPort.Location = new Point(10, 80);
            PalletClientConnect.Text = "连接服务器";
            PalletClientConnect.Width = 115;
            PalletClientConnect.Height = 30;
            PalletClientConnect.Click += new EventHandler(PalletClientConnect_Click);
            PalletClientConnect.Location = new Point(165, 80);
            PalletRedress_Enable.Location = new Point(30, 120);
            PalletRedress_Enable.Text = "托盘补偿";
            PalletRedress_Enable.CheckedChanged += new EventHandler(PalletClient_TextChanged);
            PalletArrayID_Enable.Location = new Point(200, 120);
            PalletArrayID_Enable.Text = "托盘ID";
            PalletArrayID_Enable.CheckedChanged += new EventHandler(PalletClient_TextChanged);
            PalletClientDataFlow.Location = new Point(10, 150);
            PalletClientDataFlow.Width = 270;
            PalletClientDataFlow.Height = 200;
            PalletClientDataFlow.ForeColor = Color.Green;
            PalletClientDataFlow.Font = new Font("微软雅黑", 8);
            // The two manual-request buttons (compensation and "手动请求ID", request ID) share
            // PalletClientManualDebugging_Click. The handler receives the clicked button as sender
            // to choose which request to make.
            PalletClientManualDebugging_PalletRedress.Location = new Point(5, 360);
            PalletClientManualDebugging_PalletRedress.Text = "手动请求补偿";
            PalletClientManualDebugging_PalletRedress.Width = 130;
            PalletClientManualDebugging_PalletRedress.Height = 30;
            PalletClientManualDebugging_PalletRedress.Click += new EventHandler(PalletClientManualDebugging_Click);
            PalletClientManualDebugging_PalletArrayID.Location = new Point(150, 360);
            PalletClientManualDebugging_PalletArrayID.Text = "手动请求ID";
            PalletClientManualDebugging_PalletArrayID.Width = 130;
            PalletClientManualDebugging_PalletArrayID.Height = 30;
            PalletClientManualDebugging_PalletArrayID.Click += new EventHandler(PalletClientManualDebugging_Click);
            PalletRedressExplain.Text = "说明";
            PalletRedressExplain.Font = new Font("宋体", 12, FontStyle.Bold);
            PalletRedressExplain.Width = 280;
            PalletRedressExplain.Height = 200;
            PalletRedressExplain.ForeColor = Color.Red;
            PalletRedressExplain.Location = new Point(10, 400);

            //电动夹爪属性
            EFGName.Width = 250;
            EFGName.Height = 30;
            EFGName.ForeColor = Color.Green;
            EFGName.Location = new Point(10, 10);
            EFGtypeSelect.Text = "夹爪类型";
            EFGtypeSelect.Location = new Point(10, 50);
            EFGtype.Items.Clear();
            EFGtype.Items.Add("EFG-8");
            EFGtype.Items.Add("EFG-20");
            EFGtype.TextChanged += new EventHandler(EFGproperty_TextChanged);
            EFGtype.Location = new Point(150, 50);
            EFGtripSelect.Text = "夹爪行程";
            EFGtripSelect.Location = new Point(10, 90);
            EFGtrip.Items.Clear();
            EFGtrip.Click += new EventHandler(comboBox_Click);
            EFGtrip.TextChanged += new EventHandler(EFGproperty_TextChanged);
            EFGtrip.Location = new Point(150, 90);
            EFGDelayName.Text = "延时(毫秒)";
            EFGDelayName.Width = 95;
            EFGDelayName.Location = new Point(10, 130);
            EFGDelay.Maximum = 10000;
            EFGDelay.Minimum = 0;
            EFGDelay.Location = new Point(150, 130);
            EFGDelay.ValueChanged += new EventHandler(EFGproperty_TextChanged);
            EFGVarAssignmentName.Text = "变量赋值";
            EFGVarAssignmentName.Location = new Point(120, 170);
            // The gripper variable area spans y 200–580 (200 + 380), and its save button sits at
            // y=595.
            EFGVarAssignment.Width = 275;
            EFGVarAssignment.Height = 380;
            EFGVarAssignment.Location = new Point(5, 200);
            SaveEFGVarAssignment.Text = "保存变量值";
            SaveEFGVarAssignment.Height = 30;
            SaveEFGVarAssignment.Width = 120;
            SaveEFGVarAssignment.Location = new Point(85, 595);
            SaveEFGVarAssignment.Click += new EventHandler(SaveEFGVarAssignment_Click);

            //轨迹属性
            TrackSelect.Text = "轨迹选择：";
            TrackSelect.Location = new Point(10, 20);
            Tracktype.Click += new EventHandler(Tracktype_Click);
            Tracktype.TextChanged += new EventHandler(Tracktype_TextChanged);
            Tracktype.Location = new Point(120, 20);
            SafeHeightName.Text = "安全高度：";
            SafeHeightName.Location = new Point(10, 60);
            // Safe height ("安全高度") and draw height ("绘画高度") accept -200 to 0 with two decimals.
            // Maximum is set to 0 before Minimum drops to -200, so the start value 0 sits at the
            // top of the range.
            SafeHeight.DecimalPlaces = 2;
            SafeHeight.Maximum = 0;
            SafeHeight.Minimum = -200;
            SafeHeight.Location = new Point(120, 60);
            SafeHeight.ValueChanged += new EventHandler(Trackproperty_TextChanged);
            DrawHeightName.Text = "绘画高度：";
            DrawHeightName.Location = new Point(10, 100);
            DrawHeight.Maximum = 0;
            DrawHeight.Minimum = -200;
            DrawHeight.DecimalPlaces = 2;
            DrawHeight.ValueChanged += new EventHandler(Trackproperty_TextChanged);
            DrawHeight.Location = new Point(120, 100);
            DrawSpeedName.Text = "绘画速度：";
            DrawSpeedName.Location = new Point(10, 140);
            // The draw speed ("绘画速度") accepts 1 to 400, so a zero speed cannot be entered.
            DrawSpeed.Maximum = 400;
            DrawSpeed.Minimum = 1;
            DrawSpeed.Location = new Point(120, 140);
            DrawSpeed.ValueChanged += new EventHandler(Trackproperty_TextChanged);
            TrackOutputName.Width = 100;
            TrackOutputName.Height = 30;
            TrackOutputName.TextChanged += new EventHandler(Trackproperty_TextChanged);
            TrackOutputName.Location = new Point(100, 170);
            TrackOutputContent.Width = 250;
            TrackOutputContent.Height = 50;
            TrackOutputContent.ReadOnly = true;
            TrackOutputContent.TextChanged += new EventHandler(Trackproperty_TextChanged);
            TrackOutputContent.Location = new Point(20, 200);
            TrackOutputDelayName.Text = "输出延时";
            TrackOutputDelayName.Location = new Point(10, 260);
            // The track output delay ("输出延时") shares the 0–10000 range used by the other delay
            // fields.
            TrackOutputDelay.Maximum = 10000;
            TrackOutputDelay.Minimum = 0;
            TrackOutputDelay.Location = new Point(120, 260);
            TrackOutputDelay.ValueChanged += new EventHandler(Trackproperty_TextChanged);
            TrackOutputSelectName.Text = "信号选择:";
            TrackOutputSelectName.Width = 100;
            TrackOutputSelectName.Location = new Point(10, 290);
            TrackOutputSelect.Width = 150;
            TrackOutputSelect.Items.Clear();
            TrackOutputSelect.Click += new EventHandler(OutputSelect_Click);
            TrackOutputSelect.Location = new Point(120, 290);
            btn_AddTrackOutput.Width = 100;
            btn_AddTrackOutput.Height = 50;
            btn_AddTrackOutput.Text = "增加信号";
            btn_AddTrackOutput.Click += new EventHandler(but_TrackOutput_Click);
            btn_AddTrackOutput.Location = new Point(20, 320);
            btn_DeleteTrackOutput.Width = 100;
            btn_DeleteTrackOutput.Height = 50;
            btn_DeleteTrackOutput.Text = "删除信号";
            btn_DeleteTrackOutput.BackColor = Color.Red;
            btn_DeleteTrackOutput.Click += new EventHandler(but_deleteTrackOutput_Click);
            btn_DeleteTrackOutput.Location = new Point(170, 320);
            TrackVarAssignmentName.Text = "变量赋值";
            TrackVarAssignmentName.Location = new Point(120, 370);
            // The track variable area spans y 390–590 (390 + 200), and its save button sits at
            // y=595.
            TrackVarAssignment.Width = 275;
            TrackVarAssignment.Height = 200;
            TrackVarAssignment.Location = new Point(5, 390);
            SaveTrackVarAssignment.Text = "保存变量值";
            SaveTrackVarAssignment.Height = 30;
            SaveTrackVarAssignment.Width = 120;
            SaveTrackVarAssignment.Location = new Point(90, 595);
            SaveTrackVarAssignment.Click += new EventHandler(SaveTrackVarAssignment_Click);

            //延时与变量
            DelayorVarName.Width = 250;
            DelayorVarName.Height = 30;
            DelayorVarName.ForeColor = Color.Green;
            DelayorVarName.Location = new Point(10, 10);
            DelayorVarDelayName.Text = "延时(毫秒)";
            DelayorVarDelayName.Width = 110;
            DelayorVarDelayName.Location = new Point(10, 50);
            DelayorVarDelay.Maximum = 10000;
            DelayorVarDelay.Minimum = 0;
            DelayorVarDelay.Location = new Point(145, 50);
            DelayorVarDelay.ValueChanged += new EventHandler(DelayorVarproperty_TextChanged);
            DelayorVarVarAssignmentName.Text = "变量赋值";
            DelayorVarVarAssignmentName.Location = new Point(120, 90);
            DelayorVarVarAssignment.Width = 275;
            DelayorVarVarAssignment.Height = 490;
            DelayorVarVarAssignment.Location = new Point(5, 110);
            SaveDelayorVarVarAssignment.Text = "保存变量值";
            SaveDelayorVarVarAssignment.Height = 30;
            SaveDelayorVarVarAssignment.Width = 120;
            SaveDelayorVarVarAssignment.Location = new Point(90, 610);
            SaveDelayorVarVarAssignment.Click += new EventHandler(SaveDelayorVarVarAssignment_Click);

            //判断条件
            ArrowName.Width = 250;
            ArrowName.Height = 30;
            ArrowName.ForeColor = Color.Green;
            ArrowName.Location = new Point(10, 10);
            iflab.Text = "if";
            iflab.Width = 25;
            iflab.Height = 30;
            iflab.Location = new Point(10, 50);
            ConditionsContent.Width = 240;
            ConditionsContent.Height = 100;
            ConditionsContent.ReadOnly = true;
            ConditionsContent.Location = new Point(40, 50);
            ConditionsContent.TextChanged += new EventHandler(Arrowproperty_TextChanged);
            CoordinativeRelation.Width = 130;
            elselab.Text = "else";
            elselab.Width = 50;
            elselab.Height = 30;
            elselab.Location = new Point(10, 165);
            Else.CheckedChanged += new EventHandler(Arrowproperty_TextChanged);
            Else.Location = new Point(80, 160);
            // JudgeVar has separate Click and TextChanged handlers, and Judgesymbol has only a
            // Click handler. All three lists start empty here.
            JudgeVar.Width = 280;
            JudgeVar.Items.Clear();
            JudgeVar.Click += new EventHandler(JudgeVar_Click);
            JudgeVar.TextChanged += new EventHandler(JudgeVar_TextChanged);
            JudgeVar.Location = new Point(5, 200);
            Judgesymbol.Width = 85;
            Judgesymbol.Items.Clear();
            Judgesymbol.Click += new EventHandler(Judgesymbol_Click);
            Judgesymbol.Location = new Point(5, 230);
            // ComJudgeValue at x=95 and NumJudgeValue at x=100 occupy the same slot beside the
            // operator and both start hidden. The numeric one accepts -10000 to 10000 with two
            // decimals.
            ComJudgeValue.Width = 80;
            ComJudgeValue.Items.Clear();
            ComJudgeValue.Click += new EventHandler(ComJudgeValue_Click);
            ComJudgeValue.Visible = false;
            ComJudgeValue.Location = new Point(95, 230);
            NumJudgeValue.Width = 90;
            NumJudgeValue.DecimalPlaces = 2;
            NumJudgeValue.Visible = false;
            NumJudgeValue.Minimum = -10000;
            NumJudgeValue.Maximum = 10000;
            NumJudgeValue.Location = new Point(100, 230);
            CoordinativeRelation.Width = 95;
            CoordinativeRelation.Items.Clear();
            // The relation list holds "与" (and) and "或" (or), with "与" set as the starting text.
            CoordinativeRelation.Items.Add("与");
            CoordinativeRelation.Items.Add("或");
            CoordinativeRelation.Text = "与";
            CoordinativeRelation.Location = new Point(190, 230);
            // "增加判断条件" means "add condition" and "增加并列关系" means "add relation". The bracket
            // buttons ("增加【"/"增加 】") are wired but start invisible. "清空条件内容" means "clear
            // condition content" and "从左往右删除" means "delete from left to right".
            btn_addJudgeCondition.Width = 140;
            btn_addJudgeCondition.Height = 60;
            btn_addJudgeCondition.Text = "增加判断条件";
            btn_addJudgeCondition.Click += new EventHandler(but_addcondition_Click);
            btn_addJudgeCondition.Location = new Point(5, 260);
            btn_addCoordinativeRelation.Width = 130;
            btn_addCoordinativeRelation.Height = 60;
            btn_addCoordinativeRelation.Text = "增加并列关系";
            btn_addCoordinativeRelation.Click += new EventHandler(but_addcondition_Relation_Click);
            btn_addCoordinativeRelation.Location = new Point(150, 260);
            btn_addleftparentheses.Width = 100;
            btn_addleftparentheses.Height = 50;
            btn_addleftparentheses.Visible = false;
            btn_addleftparentheses.Text = "增加【";
            btn_addleftparentheses.Click += new EventHandler(but_addleftparentheses_Click);
            btn_addleftparentheses.Location = new Point(40, 320);
            btn_addrightparentheses.Width = 100;
            btn_addrightparentheses.Height = 50;
            btn_addrightparentheses.Visible = false;
            btn_addrightparentheses.Text = "增加 】";
            btn_addrightparentheses.Click += new EventHandler(but_addrihtparentheses_Click);
            btn_addrightparentheses.Location = new Point(160, 320);
            btn_clear_righttoleft.Width = 150;
            btn_clear_righttoleft.Height = 50;
            btn_clear_righttoleft.Text = "从左往右删除";
            btn_clear_righttoleft.Click += new EventHandler(but_delete_righttoleft_Click);
            btn_clear_righttoleft.Location = new Point(70, 330);
            btn_clear.Width = 150;
            btn_clear.Height = 50;
            btn_clear.Text = "清空条件内容";
            btn_clear.BackColor = Color.Red;
            btn_clear.Click += new EventHandler(but_clearcondition_Click);
            btn_clear.Location = new Point(70, 390);
            checkbox_Mes.Location = new Point(105, 450);
            checkbox_Mes.Width = 200;
            checkbox_Mes.Text = "消息框启用";
            checkbox_Mes.CheckedChanged += new EventHandler(Arrowproperty_TextChanged);

            //客户端属性
            ClientNme.Text = "客户端属性";
            ClientNme.Location = new Point(10, 10);
            ClientNme.Width = 180;
            ClientNme.Height = 30;
            ClientNme.ForeColor = Color.Green;
            ClientEnble.Text = "启用";
            ClientEnble.CheckedChanged += new EventHandler(Client_TextChanged);
            ClientEnble.Location = new Point(230, 10);
            ClientIP.Width = 180;
            ClientIP.Enabled = true;
            ClientIP.Location = new Point(10, 40);
            ClientPort.Width = 70;
            ClientPort.Enabled = true;
            ClientPort.Maximum = 20000;
            ClientPort.Location = new Point(200, 40);
            SaveIPandPort.Text = "保存";
            SaveIPandPort.Width = 100;
            SaveIPandPort.Height = 30;
            SaveIPandPort.Click += new EventHandler(Client_TextChanged);
            SaveIPandPort.Location = new Point(10, 80);
            ClientConnect.Text = "连接服务器";
            ClientConnect.Width = 115;
            ClientConnect.Height = 30;
            ClientConnect.Click += new EventHandler(Client_Click);
            ClientConnect.Location = new Point(160, 80);
            RequestTypeName.Text = "类型选择";
            RequestTypeName.Width = 130;
            RequestTypeName.Location = new Point(10, 130);
            // The request types mean "point coordinates" (index 0) and "global variable" (index
            // 1). No initial selection is set, so RequestType_TextChanged first runs when an entry
            // is chosen.
            RequestType.Items.Clear();
            RequestType.Items.Add("点位坐标");
            RequestType.Items.Add("全局变量");
            RequestType.TextChanged += new EventHandler(RequestType_TextChanged);
            RequestType.Location = new Point(150, 130);
            ClientMoveModeName.Text = "运动模式:";
            ClientMoveModeName.Width = 130;
            ClientMoveModeName.Location = new Point(10, 170);
            ClientMoveMode.Items.Clear();
            ClientMoveMode.Items.Add("MoveJ");
            ClientMoveMode.Items.Add("MoveL");
            // The move mode, hand ("Right") and decomposition ("XYZ") defaults are all set before
            // their TextChanged subscriptions, so none of them calls Client_TextChanged during
            // setup.
            ClientMoveMode.SelectedIndex = 0;
            ClientMoveMode.TextChanged += new EventHandler(Client_TextChanged);
            ClientMoveMode.Location = new Point(150, 170);
            ClientMovePara.Text = "运动参数";
            ClientMovePara.Width = 240;
            ClientMovePara.Height = 30;
            ClientMovePara.BackColor = Color.LightBlue;
            ClientMovePara.Location = new Point(20, 210);
            ClientMovePara.Click += new EventHandler(ClientMovePara_Click);
            ClientMoveHandName.Text = "手系";
            ClientMoveHandName.Width = 130;
            ClientMoveHandName.Location = new Point(10, 250);
            ClientMoveHand.Items.Clear();
            ClientMoveHand.Items.Add("Right");
            ClientMoveHand.Items.Add("Left");
            ClientMoveHand.Text = "Right";
            ClientMoveHand.TextChanged += new EventHandler(Client_TextChanged);
            ClientMoveHand.Location = new Point(150, 250);
            ClientIsolationsName.Text = "分解";
            ClientIsolationsName.Width = 130;
            ClientIsolationsName.Location = new Point(10, 290);
            ClientIsolations.Items.Clear();
            ClientIsolations.Items.Add("XYZ");
            ClientIsolations.Items.Add("XY-Z");
            ClientIsolations.Items.Add("Z-XY");
            ClientIsolations.Items.Add("XY");
            ClientIsolations.Items.Add("Z");
            ClientIsolations.Items.Add("XYZ-R");
            ClientIsolations.Text = "XYZ";
            ClientIsolations.TextChanged += new EventHandler(Client_TextChanged);
            ClientIsolations.Location = new Point(150, 290);
            ClientMoveSpeedExplain.Text = "说明";
            ClientMoveSpeedExplain.Font = new Font("宋体", 12, FontStyle.Bold);
            ClientMoveSpeedExplain.Width = 280;
            ClientMoveSpeedExplain.Height = 200;
            ClientMoveSpeedExplain.ForeColor = Color.Red;
            ClientMoveSpeedExplain.Location = new Point(10, 460);
            // ClientDataFlow and ClientManualDebugging_Position get size, colour and handler here
            // but no Location, so they keep whatever position they already had.
            ClientDataFlow.Width = 270;
            ClientDataFlow.Height = 100;
            ClientDataFlow.ForeColor = Color.Green;
            ClientDataFlow.Font = new Font("微软雅黑", 8);
            ClientManualDebugging_Position.Width = 115;
            ClientManualDebugging_Position.Height = 30;
            ClientManualDebugging_Position.Text = "手动请求";
            ClientManualDebugging_Position.Click += new EventHandler(ClientManualDebugging_Position_Click);
            // ClientVarPanel spans y 170–320 (170 + 150) at x=0, and the save button ("保存设置", save
            // settings) sits below it at y=330.
            ClientVarPanel.Width = 275;
            ClientVarPanel.Height = 150;
            ClientVarPanel.Location = new Point(0, 170);
            SaveClientVarVarAssignment.Text = "保存设置";
            SaveClientVarVarAssignment.Height = 30;
            SaveClientVarVarAssignment.Width = 120;
            SaveClientVarVarAssignment.Location = new Point(90, 330);
            SaveClientVarVarAssignment.Click += new EventHandler(SaveClientVarVarAssignment_Click);
            ClientVarPanelExplain.Text = "说明";
            ClientVarPanelExplain.Font = new Font("宋体", 12, FontStyle.Bold);
            ClientVarPanelExplain.Width = 280;
            ClientVarPanelExplain.Height = 200;
            ClientVarPanelExplain.ForeColor = Color.Red;
            ClientVarPanelExplain.Location = new Point(10, 500);

            //子流程
            RecombineName.Location = new Point(10, 5);
            RecombineName.Width = 55;
            RecombineName.Text = "名称";
            RecombineNameText.Location = new Point(70, 3);
            RecombineNameText.Text = "子流程";
            RecombineNameText.Width = 195;
            // MaxLength 8 limits what a user can type. The default name "子流程" is 3 characters, so
            // up to 5 more can be added.
            RecombineNameText.MaxLength = 8;
            RecombineNameText.TextChanged += new EventHandler(Recombine_TextChanged);
            Recombine_Back.BackColor = Color.White;
            Recombine_Back.Size = new Size(690, 600);
            Recombine_Back.Margin = new Padding(2, 2, 2, 2);
            Recombine_Back.BorderStyle = BorderStyle.FixedSingle;
            Recombine_Back.Location = new Point(2, 40);
            Recombine_Back.MouseDown += new MouseEventHandler(Recombine_Back_MouseDown);
            Recombine_Back.MouseUp += new MouseEventHandler(Recombine_Back_MouseUp);
            Recombine_Back.MouseUp += new MouseEventHandler(Recombine_Back_MouseUp);
            // The Paint handler runs whenever the canvas needs redrawing, for example after
            // Invalidate or when it is uncovered.
            Recombine_Back.Paint += new PaintEventHandler(Recombine_Back_Paint);

            //复位流程
            ResetName.Location = new Point(10, 10);
            ResetName.Width = 65;
            ResetName.Text = "名称";
            ResetNameText.Location = new Point(80, 10);
            ResetNameText.Text = "复位流程";
            ResetNameText.Width = 195;
            ResetNameText.MaxLength = 8;
            ResetNameText.TextChanged += new EventHandler(ResetNameText_TextChanged);
            ResetContent.Location = new Point(10, 40);
            ResetContent.Width = 270;
            ResetContent.Height = 300;
            ResetContent.TextChanged += new EventHandler(Reset_TextChanged);
            Recombine_object.Location = new Point(10, 360);
            Recombine_object.Width = 270;
            Recombine_object.Click += new EventHandler(Recombine_object_Click);
            AddResetContent.Location = new Point(20, 400);
            AddResetContent.Text = "增加子流程";
            AddResetContent.Width = 100;
            AddResetContent.Height = 50;
            AddResetContent.BackColor = Color.Green;
            AddResetContent.Click += new EventHandler(AddResetContent_Click);
            ClearResetContent.Location = new Point(170, 400);
            ClearResetContent.Text = "清空子流程";
            ClearResetContent.Width = 100;
            ClearResetContent.Height = 50;
            ClearResetContent.BackColor = Color.Red;
            ClearResetContent.Click += new EventHandler(ClearResetContent_Click);
            ResetLogic.Location = new Point(10, 460);
            ResetLogic.Width = 270;
            ResetLogic.Height = 200;
            ResetLogic.Text = "规则说明";

            //串口通讯
            SerialName.Text = "名称";
            SerialName.Width = 65;
            SerialName.Location = new Point(10, 10);
            SerialNameText.Location = new Point(80, 10);
            SerialNameText.Text = "串口通讯";
            SerialNameText.Width = 195;
            SerialNameText.MaxLength = 8;
            SerialNameText.TextChanged += new EventHandler(Serial_click);
            SerialPort_Name.Text = "串口号";
            SerialPort_Name.Width = 100;
            SerialPort_Name.Location = new Point(10, 50);
            SerialPort_N.Location = new Point(150, 50);
            // DropDownList lets the user pick only existing entries, with no free typing. The
            // port-number list gets no items in this method.
            SerialPort_N.DropDownStyle = ComboBoxStyle.DropDownList;
            // Serial_click acts only on MouseEventArgs; under Mono a ComboBox raises no MouseClick.
            SerialPort_N.MouseDown += new MouseEventHandler(Serial_click);
            SerialPort_N.SelectedIndexChanged += new EventHandler(Serial_click);
            SerialPortBuadName.Text = "波特率";
            SerialPortBuadName.Width = 100;
            SerialPortBuadName.Location = new Point(10, 90);
            SerialPortBuad.Location = new Point(150, 90);
            SerialPortBuad.DropDownStyle = ComboBoxStyle.DropDownList;
            SerialPortBuad.SelectedIndexChanged += new EventHandler(Serial_click);
            SerialPortBuad.Items.Clear();
            // The baud rates are stored as strings from "4800" to "1000000". Any numeric use
            // requires parsing the selected text.
            SerialPortBuad.Items.AddRange(new object[] { "4800", "9600", "19200", "115200", "1000000" });
            SerialPortDataBitName.Text = "数据位";
            SerialPortDataBitName.Width = 100;
            SerialPortDataBitName.Location = new Point(10, 130);
            SerialPortDataBit.Location = new Point(150, 130);
            SerialPortDataBit.SelectedIndexChanged += new EventHandler(Serial_click);
            SerialPortDataBit.DropDownStyle = ComboBoxStyle.DropDownList;
            SerialPortDataBit.Items.Clear();
            // Only "8" is offered for data bits.
            SerialPortDataBit.Items.AddRange(new object[] { "8" });
            SerialPortParityName.Text = "校验位";
            SerialPortParityName.Width = 100;
            SerialPortParityName.Location = new Point(10, 170);
            SerialPortParity.Location = new Point(150, 170);
            SerialPortParity.SelectedIndexChanged += new EventHandler(Serial_click);
            SerialPortParity.DropDownStyle = ComboBoxStyle.DropDownList;
            SerialPortParity.Items.Clear();
            // These strings are spelled exactly like the members of System.IO.Ports.Parity and
            // listed in their numeric order (None=0 through Space=4). Both the text and the index
            // therefore map onto that enum.
            SerialPortParity.Items.AddRange(new object[] { "None", "Odd", "Even", "Mark", "Space" });
            SerialPortStopBitName.Text = "停止位";
            SerialPortStopBitName.Width = 100;
            SerialPortStopBitName.Location = new Point(10, 210);
            SerialPortStopBit.Location = new Point(150, 210);
            SerialPortStopBit.SelectedIndexChanged += new EventHandler(Serial_click);
            SerialPortStopBit.DropDownStyle = ComboBoxStyle.DropDownList;
            SerialPortStopBit.Items.Clear();
            // These match System.IO.Ports.StopBits member names in numeric order: None=0, One=1,
            // Two=2 and OnePointFive=3.
            SerialPortStopBit.Items.AddRange(new object[] { "None", "One", "Two", "OnePointFive" });
            SerialPortCycletimeName.Text = "周期";
            SerialPortCycletimeName.Width = 100;
            SerialPortCycletimeName.Location = new Point(10, 250);
            SerialPortCycletime.Location = new Point(150, 250);
            SerialPortCycletime.ValueChanged += new EventHandler(Serial_click);
            // The cycle ("周期") value is bounded to 5–20000.
            SerialPortCycletime.Maximum = 20000;
            SerialPortCycletime.Minimum = 5;
            Open_SerialPort.Text = "打开串口";
            Open_SerialPort.Width = 100;
            Open_SerialPort.Height = 30;
            // The open button ("打开串口", open serial port) and the manual-debug button use
            // MouseClick rather than Click. They respond only to mouse clicks, because keyboard
            // activation with Space or Enter raises Click but not MouseClick.
            Open_SerialPort.MouseClick += new MouseEventHandler(Serial_click);
            Open_SerialPort.Location = new Point(100, 280);
            SendContentName.Text = "发送内容";
            SendContentName.Width = 150;
            SendContentName.Location = new Point(10, 310);
            SendContent.Width = 270;
            SendContent.Height = 70;
            SendContent.Location = new Point(10, 340);
            // The send text ("发送内容") and the expected-reply text ("回复内容验证", reply verification)
            // call Serial_click on every keystroke, because TextChanged fires for each edit.
            SendContent.TextChanged += new EventHandler(Serial_click);
            CheckRevContentName.Text = "回复内容验证";
            CheckRevContentName.Width = 150;
            CheckRevContentName.Location = new Point(10, 420);
            CheckRevContent.Width = 270;
            CheckRevContent.Height = 40;
            CheckRevContent.Location = new Point(10, 450);
            CheckRevContent.TextChanged += new EventHandler(Serial_click);
            LogContentName.Text = "调试日志";
            LogContentName.Width = 150;
            LogContentName.Location = new Point(10, 480);
            LogContent.Width = 270;
            LogContent.Height = 70;
            LogContent.Location = new Point(10, 510);
            MannulDebug.Text = "手动调试";
            MannulDebug.Width = 100;
            MannulDebug.Height = 30;
            MannulDebug.BackColor = Color.Green;
            MannulDebug.MouseClick += new MouseEventHandler(Serial_click);
            MannulDebug.Location = new Point(90, 590);

            //python脚本
            PythonScriptName.Text = "名称";
            PythonScriptName.Width = 65;
            PythonScriptName.Location = new Point(10, 10);
            // "python脚本" is exactly 8 characters, six Latin letters plus two CJK ones, so it fills
            // MaxLength 8 and leaves no room for typing more.
            PythonScriptNameText.Location = new Point(80, 10);
            PythonScriptNameText.Text = "python脚本";
            PythonScriptNameText.Width = 195;
            PythonScriptNameText.MaxLength = 8;
            PythonScriptNameText.TextChanged += new EventHandler(PythonScript_TextChanged);
            PythonScriptContentName.Text = "脚本内容";
            PythonScriptContentName.Width = 150;
            PythonScriptContentName.Location = new Point(10, 50);
            PythonScriptContent.Width = 270;
            // The script view is ReadOnly with WhiteSmoke 6-point text on FromArgb(50,50,50), a
            // fully opaque dark gray. Changes come through the green "编辑" (edit) button, and code
            // that sets its Text still raises PythonScript_TextChanged.
            PythonScriptContent.ForeColor = Color.WhiteSmoke;
            PythonScriptContent.Font = new Font("微软雅黑", 6);
            PythonScriptContent.Height = 500;
            PythonScriptContent.Location = new Point(10, 80);
            PythonScriptContent.TextChanged += new EventHandler(PythonScript_TextChanged);
            PythonScriptContent.ReadOnly = true;
            PythonScriptContent.BackColor = Color.FromArgb(50, 50, 50);
            PythonScriptEdit.Text = "编辑";
            PythonScriptEdit.Width = 100;
            PythonScriptEdit.Height = 30;
            PythonScriptEdit.BackColor = Color.Green;
            PythonScriptEdit.Click += new EventHandler(PythonScriptEdit_click);
            PythonScriptEdit.Location = new Point(100, 590);
        }
    }
}
