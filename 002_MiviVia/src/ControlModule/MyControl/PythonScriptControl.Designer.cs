namespace MiviVia.ControlModule.MyControl
{
    partial class PythonScriptControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("x");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("y");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("z");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("r");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("angle1");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("angle2");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("communicate_success");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("initial_finish");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("servo_off_flag");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("move_flag");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("change_attitude(number)");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("get_digital_in(io_in_num)");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("get_digital_out(io_out_num)");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("get_drag_teach()");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("get_efg_state()");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("get_efg_state_dji()");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("get_joint_state(joint_num)");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("get_machine_z_trail()");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("get_robot_real_coor()");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("get_robotID()");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("get_scara_param()");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("is_collision()");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("is_connected()");
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("is_robot_goto_target()");
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("is_three_joint(enable)");
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("judge_in_range(x, y, z, rotation)");
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("judge_position_gesture(x, y)");
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("movel_xyz(goal_x, goal_y, goal_z, goal_r, speed)");
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("movel_xyz_lr(goal_x, goal_y, goal_z, goal_r, speed, lr)");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("new_movej_angle(goal_angle1, goal_angle2, goal_z, goal_r, speed, roughly)");
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("new_movej_xyz_lr(goal_x, goal_y, goal_z, goal_r, speed, roughly, lr)");
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("new_set_acc(j1_max_acc, j2_max_acc, j3_max_acc, j4_max_acc)");
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("wait_stop()");
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("error(state)");
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("new_stop_move()");
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("pause_move()");
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("resume_move()");
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("set_allow_offset_at_target_position(x_distance, y_distance, z_distance, r_distance)");
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode("set_digital_out(io_number,value)");
            System.Windows.Forms.TreeNode treeNode40 = new System.Windows.Forms.TreeNode("set_drag_teach(state)");
            System.Windows.Forms.TreeNode treeNode41 = new System.Windows.Forms.TreeNode("set_efg_state(type, distance)");
            System.Windows.Forms.TreeNode treeNode42 = new System.Windows.Forms.TreeNode("set_efg_state_dji(type, distance)");
            System.Windows.Forms.TreeNode treeNode43 = new System.Windows.Forms.TreeNode("set_Tmovel_acc(acc_rate)");
            System.Windows.Forms.TreeNode treeNode44 = new System.Windows.Forms.TreeNode("set_Tmovel_maxacc(maxacc)");
            System.Windows.Forms.TreeNode treeNode45 = new System.Windows.Forms.TreeNode("Tmovel_xyz(goal_x, goal_y, goal_z, goal_r, speed)");
            System.Windows.Forms.TreeNode treeNode46 = new System.Windows.Forms.TreeNode("injector_drop_head()");
            System.Windows.Forms.TreeNode treeNode47 = new System.Windows.Forms.TreeNode("injector_zero()");
            System.Windows.Forms.TreeNode treeNode48 = new System.Windows.Forms.TreeNode("get_injector_state()");
            System.Windows.Forms.TreeNode treeNode49 = new System.Windows.Forms.TreeNode("set_injector_pos(deg, speed):");
            System.Windows.Forms.TreeNode treeNode50 = new System.Windows.Forms.TreeNode("set_injector_volume(volume)");
            System.Windows.Forms.TreeNode treeNode51 = new System.Windows.Forms.TreeNode("get_j5_positon(type)");
            System.Windows.Forms.TreeNode treeNode52 = new System.Windows.Forms.TreeNode("movej_j5(pos, speed)");
            System.Windows.Forms.TreeNode treeNode53 = new System.Windows.Forms.TreeNode("robot", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15,
            treeNode16,
            treeNode17,
            treeNode18,
            treeNode19,
            treeNode20,
            treeNode21,
            treeNode22,
            treeNode23,
            treeNode24,
            treeNode25,
            treeNode26,
            treeNode27,
            treeNode28,
            treeNode29,
            treeNode30,
            treeNode31,
            treeNode32,
            treeNode33,
            treeNode34,
            treeNode35,
            treeNode36,
            treeNode37,
            treeNode38,
            treeNode39,
            treeNode40,
            treeNode41,
            treeNode42,
            treeNode43,
            treeNode44,
            treeNode45,
            treeNode46,
            treeNode47,
            treeNode48,
            treeNode49,
            treeNode50,
            treeNode51,
            treeNode52});
            System.Windows.Forms.TreeNode treeNode54 = new System.Windows.Forms.TreeNode("writestringlog(mes)");
            System.Windows.Forms.TreeNode treeNode55 = new System.Windows.Forms.TreeNode("writenumberlog(number)");
            System.Windows.Forms.TreeNode treeNode56 = new System.Windows.Forms.TreeNode("log", new System.Windows.Forms.TreeNode[] {
            treeNode54,
            treeNode55});
            this.CustomFunction = new System.Windows.Forms.TreeView();
            this.MenuStrip_Script = new System.Windows.Forms.MenuStrip();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewFile = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveFile = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.视图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.调试ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查找ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.窗体ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.python_output = new System.Windows.Forms.TabPage();
            this.python_error = new System.Windows.Forms.TabPage();
            this.rt_error = new System.Windows.Forms.RichTextBox();
            this.PyConsole = new System.Windows.Forms.TabPage();
            this.FunctionDescription = new System.Windows.Forms.RichTextBox();
            this.P_Run = new System.Windows.Forms.Button();
            this.P_Build = new System.Windows.Forms.Button();
            this.P_Stop = new System.Windows.Forms.Button();
            this.Realtimecoordinates = new System.Windows.Forms.Label();
            this.PythonEditer = new System.Windows.Forms.WebBrowser();
            this.MenuStrip_Script.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.python_error.SuspendLayout();
            this.SuspendLayout();
            // 
            // CustomFunction
            // 
            this.CustomFunction.BackColor = System.Drawing.Color.FromArgb(220, 220, 221);
            this.CustomFunction.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CustomFunction.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CustomFunction.ForeColor = System.Drawing.Color.Black;
            this.CustomFunction.Location = new System.Drawing.Point(802, 28);
            this.CustomFunction.Name = "CustomFunction";
            treeNode1.Name = "x";
            treeNode1.Text = "x";
            treeNode2.Name = "y";
            treeNode2.Text = "y";
            treeNode3.Name = "z";
            treeNode3.Text = "z";
            treeNode4.Name = "r";
            treeNode4.Text = "r";
            treeNode5.Name = "angle1";
            treeNode5.Text = "angle1";
            treeNode6.Name = "angle2";
            treeNode6.Text = "angle2";
            treeNode7.Name = "communicate_success";
            treeNode7.Text = "communicate_success";
            treeNode8.Name = "initial_finish";
            treeNode8.Text = "initial_finish";
            treeNode9.Name = "servo_off_flag";
            treeNode9.Text = "servo_off_flag";
            treeNode10.Name = "move_flag";
            treeNode10.Text = "move_flag";
            treeNode11.Name = "change_attitude";
            treeNode11.Text = "change_attitude(number)";
            treeNode12.Name = "get_digital_in";
            treeNode12.Text = "get_digital_in(io_in_num)";
            treeNode13.Name = "get_digital_out";
            treeNode13.Text = "get_digital_out(io_out_num)";
            treeNode14.Name = "get_drag_teach";
            treeNode14.Text = "get_drag_teach()";
            treeNode15.Name = "get_efg_state";
            treeNode15.Text = "get_efg_state()";
            treeNode16.Name = "get_efg_state_dji";
            treeNode16.Text = "get_efg_state_dji()";
            treeNode17.Name = "get_joint_state";
            treeNode17.Text = "get_joint_state(joint_num)";
            treeNode18.Name = "get_machine_z_trail";
            treeNode18.Text = "get_machine_z_trail()";
            treeNode19.Name = "get_robot_real_coor";
            treeNode19.Text = "get_robot_real_coor()";
            treeNode20.Name = "get_robotID";
            treeNode20.Text = "get_robotID()";
            treeNode21.Name = "get_scara_param";
            treeNode21.Text = "get_scara_param()";
            treeNode22.Name = "is_collision";
            treeNode22.Text = "is_collision()";
            treeNode23.Name = "is_connected";
            treeNode23.Text = "is_connected()";
            treeNode24.Name = "is_robot_goto_target";
            treeNode24.Text = "is_robot_goto_target()";
            treeNode25.Name = "is_three_joint";
            treeNode25.Text = "is_three_joint(enable)";
            treeNode26.Name = "judge_in_range";
            treeNode26.Text = "judge_in_range(x, y, z, rotation)";
            treeNode27.Name = "judge_position_gesture";
            treeNode27.Text = "judge_position_gesture(x, y)";
            treeNode28.Name = "movel_xyz";
            treeNode28.Text = "movel_xyz(goal_x, goal_y, goal_z, goal_r, speed)";
            treeNode29.Name = "movel_xyz_lr";
            treeNode29.Text = "movel_xyz_lr(goal_x, goal_y, goal_z, goal_r, speed, lr)";
            treeNode30.Name = "new_movej_angle";
            treeNode30.Text = "new_movej_angle(goal_angle1, goal_angle2, goal_z, goal_r, speed, roughly)";
            treeNode31.Name = "new_movej_xyz_lr";
            treeNode31.Text = "new_movej_xyz_lr(goal_x, goal_y, goal_z, goal_r, speed, roughly, lr)";
            treeNode32.Name = "new_set_acc";
            treeNode32.Text = "new_set_acc(j1_max_acc, j2_max_acc, j3_max_acc, j4_max_acc)";
            treeNode33.Name = "wait_stop";
            treeNode33.Text = "wait_stop()";
            treeNode34.Name = "error";
            treeNode34.Text = "error(state)";
            treeNode35.Name = "new_stop_move";
            treeNode35.Text = "new_stop_move()";
            treeNode36.Name = "pause_move";
            treeNode36.Text = "pause_move()";
            treeNode37.Name = "resume_move";
            treeNode37.Text = "resume_move()";
            treeNode38.Name = "set_allow_offset_at_target_position";
            treeNode38.Text = "set_allow_offset_at_target_position(x_distance, y_distance, z_distance, r_distance)";
            treeNode39.Name = "set_digital_out";
            treeNode39.Text = "set_digital_out(io_number,value)";
            treeNode40.Name = "set_drag_teach";
            treeNode40.Text = "set_drag_teach(state)";
            treeNode41.Name = "set_efg_state";
            treeNode41.Text = "set_efg_state(type, distance)";
            treeNode42.Name = "set_efg_state_dji";
            treeNode42.Text = "set_efg_state_dji(type, distance)";
            treeNode43.Name = "set_Tmovel_acc";
            treeNode43.Text = "set_Tmovel_acc(acc_rate)";
            treeNode44.Name = "set_Tmovel_maxacc";
            treeNode44.Text = "set_Tmovel_maxacc(maxacc)";
            treeNode45.Name = "Tmovel_xyz";
            treeNode45.Text = "Tmovel_xyz(goal_x, goal_y, goal_z, goal_r, speed)";
            treeNode46.Name = "injector_drop_head";
            treeNode46.Text = "injector_drop_head()";
            treeNode47.Name = "injector_zero";
            treeNode47.Text = "injector_zero()";
            treeNode48.Name = "get_injector_state";
            treeNode48.Text = "get_injector_state()";
            treeNode49.Name = "set_injector_pos";
            treeNode49.Text = "set_injector_pos(deg, speed):";
            treeNode50.Name = "set_injector_volume";
            treeNode50.Text = "set_injector_volume(volume)";
            treeNode51.Name = "get_j5_positon";
            treeNode51.Text = "get_j5_positon(type)";
            treeNode52.Name = "movej_j5";
            treeNode52.Text = "movej_j5(pos, speed)";
            treeNode53.Name = "robot";
            treeNode53.Text = "robot";
            treeNode54.Name = "writestringlog";
            treeNode54.Text = "writestringlog(mes)";
            treeNode55.Name = "writenumberlog";
            treeNode55.Text = "writenumberlog(number)";
            treeNode56.Name = "log";
            treeNode56.Text = "log";
            this.CustomFunction.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode53,
            treeNode56});
            this.CustomFunction.Size = new System.Drawing.Size(550, 463);
            this.CustomFunction.TabIndex = 1;
            this.CustomFunction.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.CustomFunction_AfterSelect);
            this.CustomFunction.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.CustomFunction_NodeMouseClick);
            // 
            // MenuStrip_Script
            // 
            this.MenuStrip_Script.BackColor = System.Drawing.Color.FromArgb(220, 220, 221);
            this.MenuStrip_Script.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem,
            this.编辑ToolStripMenuItem,
            this.视图ToolStripMenuItem,
            this.调试ToolStripMenuItem,
            this.查找ToolStripMenuItem,
            this.工具ToolStripMenuItem,
            this.窗体ToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.MenuStrip_Script.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip_Script.Name = "MenuStrip_Script";
            this.MenuStrip_Script.Size = new System.Drawing.Size(1366, 24);
            this.MenuStrip_Script.TabIndex = 2;
            this.MenuStrip_Script.Text = "menuStrip1";
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewFile,
            this.OpenFile,
            this.SaveFile});
            this.文件ToolStripMenuItem.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.文件ToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            this.文件ToolStripMenuItem.Size = new System.Drawing.Size(50, 26);
            this.文件ToolStripMenuItem.Text = "File";
            this.文件ToolStripMenuItem.Visible = false;
            // 
            // NewFile
            // 
            this.NewFile.Name = "NewFile";
            this.NewFile.Size = new System.Drawing.Size(123, 26);
            this.NewFile.Text = "New";
            // 
            // OpenFile
            // 
            this.OpenFile.Name = "OpenFile";
            this.OpenFile.Size = new System.Drawing.Size(123, 26);
            this.OpenFile.Text = "Open";
            // 
            // SaveFile
            // 
            this.SaveFile.Name = "SaveFile";
            this.SaveFile.Size = new System.Drawing.Size(123, 26);
            this.SaveFile.Text = "Save";
            // 
            // 编辑ToolStripMenuItem
            // 
            this.编辑ToolStripMenuItem.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.编辑ToolStripMenuItem.Text = "编辑";
            this.编辑ToolStripMenuItem.Visible = false;
            // 
            // 视图ToolStripMenuItem
            // 
            this.视图ToolStripMenuItem.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.视图ToolStripMenuItem.Name = "视图ToolStripMenuItem";
            this.视图ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.视图ToolStripMenuItem.Text = "视图";
            this.视图ToolStripMenuItem.Visible = false;
            // 
            // 调试ToolStripMenuItem
            // 
            this.调试ToolStripMenuItem.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.调试ToolStripMenuItem.Name = "调试ToolStripMenuItem";
            this.调试ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.调试ToolStripMenuItem.Text = "调试";
            this.调试ToolStripMenuItem.Visible = false;
            // 
            // 查找ToolStripMenuItem
            // 
            this.查找ToolStripMenuItem.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.查找ToolStripMenuItem.Name = "查找ToolStripMenuItem";
            this.查找ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.查找ToolStripMenuItem.Text = "查找";
            this.查找ToolStripMenuItem.Visible = false;
            // 
            // 工具ToolStripMenuItem
            // 
            this.工具ToolStripMenuItem.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.工具ToolStripMenuItem.Name = "工具ToolStripMenuItem";
            this.工具ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.工具ToolStripMenuItem.Text = "工具";
            this.工具ToolStripMenuItem.Visible = false;
            // 
            // 窗体ToolStripMenuItem
            // 
            this.窗体ToolStripMenuItem.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.窗体ToolStripMenuItem.Name = "窗体ToolStripMenuItem";
            this.窗体ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.窗体ToolStripMenuItem.Text = "窗体";
            this.窗体ToolStripMenuItem.Visible = false;
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.帮助ToolStripMenuItem.Text = "帮助";
            this.帮助ToolStripMenuItem.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.python_output);
            this.tabControl1.Controls.Add(this.python_error);
            this.tabControl1.Controls.Add(this.PyConsole);
            this.tabControl1.ItemSize = new System.Drawing.Size(60, 18);
            this.tabControl1.Location = new System.Drawing.Point(64, 497);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(732, 194);
            this.tabControl1.TabIndex = 8;
            // 
            // python_output
            // 
            this.python_output.BackColor = System.Drawing.Color.FromArgb(220, 220, 221);
            this.python_output.Location = new System.Drawing.Point(4, 22);
            this.python_output.Name = "python_output";
            this.python_output.Padding = new System.Windows.Forms.Padding(3);
            this.python_output.Size = new System.Drawing.Size(724, 168);
            this.python_output.TabIndex = 0;
            this.python_output.Text = "OutPut";
            // 
            // python_error
            // 
            this.python_error.BackColor = System.Drawing.Color.FromArgb(220, 221, 221);
            this.python_error.Controls.Add(this.rt_error);
            this.python_error.Location = new System.Drawing.Point(4, 22);
            this.python_error.Name = "python_error";
            this.python_error.Padding = new System.Windows.Forms.Padding(3);
            this.python_error.Size = new System.Drawing.Size(724, 168);
            this.python_error.TabIndex = 1;
            this.python_error.Text = "Error";
            // 
            // rt_error
            // 
            this.rt_error.BackColor = System.Drawing.Color.FromArgb(220, 221, 221);
            this.rt_error.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rt_error.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rt_error.ForeColor = System.Drawing.Color.Red;
            this.rt_error.Location = new System.Drawing.Point(3, 3);
            this.rt_error.Name = "rt_error";
            this.rt_error.Size = new System.Drawing.Size(718, 162);
            this.rt_error.TabIndex = 0;
            this.rt_error.Text = "";
            // 
            // PyConsole
            // 
            this.PyConsole.BackColor = System.Drawing.Color.FromArgb(220, 221, 221);
            this.PyConsole.Location = new System.Drawing.Point(4, 22);
            this.PyConsole.Name = "PyConsole";
            this.PyConsole.Size = new System.Drawing.Size(724, 168);
            this.PyConsole.TabIndex = 2;
            this.PyConsole.Text = "Console";
            // 
            // FunctionDescription
            // 
            this.FunctionDescription.BackColor = System.Drawing.Color.FromArgb(220, 220, 221);
            this.FunctionDescription.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FunctionDescription.ForeColor = System.Drawing.Color.Black;
            this.FunctionDescription.Location = new System.Drawing.Point(802, 519);
            this.FunctionDescription.Name = "FunctionDescription";
            this.FunctionDescription.Size = new System.Drawing.Size(550, 172);
            this.FunctionDescription.TabIndex = 9;
            this.FunctionDescription.Text = "";
            // 
            // P_Run
            // 
            this.P_Run.BackColor = System.Drawing.Color.Lime;
            this.P_Run.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.P_Run.Location = new System.Drawing.Point(12, 519);
            this.P_Run.Name = "P_Run";
            this.P_Run.Size = new System.Drawing.Size(32, 29);
            this.P_Run.TabIndex = 10;
            this.P_Run.UseVisualStyleBackColor = false;
            this.P_Run.Click += new System.EventHandler(this.P_Run_Click);
            // 
            // P_Build
            // 
            this.P_Build.BackColor = System.Drawing.Color.Gray;
            this.P_Build.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.P_Build.Location = new System.Drawing.Point(12, 584);
            this.P_Build.Name = "P_Build";
            this.P_Build.Size = new System.Drawing.Size(32, 29);
            this.P_Build.TabIndex = 11;
            this.P_Build.UseVisualStyleBackColor = false;
            this.P_Build.Click += new System.EventHandler(this.P_Build_Click);
            // 
            // P_Stop
            // 
            this.P_Stop.BackColor = System.Drawing.Color.Red;
            this.P_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.P_Stop.Location = new System.Drawing.Point(12, 658);
            this.P_Stop.Name = "P_Stop";
            this.P_Stop.Size = new System.Drawing.Size(32, 29);
            this.P_Stop.TabIndex = 12;
            this.P_Stop.UseVisualStyleBackColor = false;
            this.P_Stop.Click += new System.EventHandler(this.P_Stop_Click);
            // 
            // Realtimecoordinates
            // 
            this.Realtimecoordinates.AutoSize = true;
            this.Realtimecoordinates.Location = new System.Drawing.Point(250, 497);
            this.Realtimecoordinates.Name = "Realtimecoordinates";
            this.Realtimecoordinates.Size = new System.Drawing.Size(0, 12);
            this.Realtimecoordinates.TabIndex = 14;
            // 
            // PythonEditer
            // 
            this.PythonEditer.IsWebBrowserContextMenuEnabled = false;
            this.PythonEditer.Location = new System.Drawing.Point(12, 33);
            this.PythonEditer.MinimumSize = new System.Drawing.Size(20, 20);
            this.PythonEditer.Name = "PythonEditer";
            this.PythonEditer.Size = new System.Drawing.Size(780, 458);
            this.PythonEditer.TabIndex = 15;
            this.PythonEditer.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.PythonEditer_DocumentCompleted);
            // 
            // PythonScriptControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(220, 220, 221);
            this.Controls.Add(this.PythonEditer);
            this.Controls.Add(this.Realtimecoordinates);
            this.Controls.Add(this.P_Stop);
            this.Controls.Add(this.P_Build);
            this.Controls.Add(this.P_Run);
            this.Controls.Add(this.FunctionDescription);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.CustomFunction);
            this.Controls.Add(this.MenuStrip_Script);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "PythonScriptControl";
            this.Size = new System.Drawing.Size(1366, 703);
            this.MenuStrip_Script.ResumeLayout(false);
            this.MenuStrip_Script.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.python_error.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView CustomFunction;
        private System.Windows.Forms.MenuStrip MenuStrip_Script;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 视图ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 调试ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 查找ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工具ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 窗体ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenFile;
        private System.Windows.Forms.ToolStripMenuItem SaveFile;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage python_output;
        private System.Windows.Forms.TabPage python_error;
        private System.Windows.Forms.RichTextBox rt_error;
        private System.Windows.Forms.RichTextBox FunctionDescription;
        private System.Windows.Forms.Button P_Run;
        private System.Windows.Forms.Button P_Build;
        private System.Windows.Forms.Button P_Stop;
        private System.Windows.Forms.ToolStripMenuItem NewFile;
        private System.Windows.Forms.TabPage PyConsole;
        private System.Windows.Forms.Label Realtimecoordinates;
        private System.Windows.Forms.WebBrowser PythonEditer;
    }
}
