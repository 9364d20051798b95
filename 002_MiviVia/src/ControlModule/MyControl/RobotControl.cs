/*
 * Lets an operator move a robot arm from a panel of direction buttons and a step slider. The
 * slider value divided by ten is the step. Below 20 (under 2.0) a click makes one relative move
 * through move_to_target_by_offset_of_left_robot. From 20 up, pressing a button starts a
 * background thread that keeps calling jog_move until MouseUp clears jog_switch, and then it stops
 * the robot. Before any motion, handlers read the robot's state from parent.robot and check that
 * it is connected, initialized and not in collision. Hover handlers swap button images and
 * tooltips, and a 50 ms timer callback builds a status string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiviVia.ControlModule.Module;
using System.Threading;
using MiviVia.UI;
using System.Drawing.Drawing2D;
using System.Timers;


namespace MiviVia.ControlModule.MyControl
{
	/// <summary>
	/// Description of RobotControl.
	/// </summary>
	public partial class RobotControl : UserControl
	{
		/// <summary>
		/// Owning module that supplies the robot, its state flags and the text tables looked up by
		/// key; it is stored by the constructor and read by every handler.
		/// </summary>
		public ControlModuleClass parent;
		private System.Threading.Thread Jog_Move_Thread;
		/// <summary>
		/// Written on the UI thread by MouseUp and read in a loop by the jog thread; setting it
		/// false ends the jog.
		/// </summary>
		private bool jog_switch=false;
		private System.Timers.Timer t;  
		private DragTip dt;
		/// <summary>
		/// Per-axis jog amounts, all reset to 0 in MouseDown before one axis gets +jog_step or
		/// -jog_step, so each jog moves along a single axis.
		/// </summary>
		private float jog_x_step=0;//jog形式运动时，x轴步长
		private float jog_y_step=0;//y轴
		private float jog_z_step=0;//z轴
		private float jog_r_step=0;
		/// <summary>
		/// Overwritten in MouseDown with slider value / 10 before each jog.
		/// </summary>
		private float jog_step=2;
		ToolTip ttpSettings = new ToolTip();
		/// <summary>
		/// Rebuilt by timeout on each timer tick.
		/// </summary>
		private string robot_state=string.Empty;//机械手状态
		public RobotControl(ControlModuleClass PARENT)
		{

			
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Handlers read parent.robot and its text tables, so this must be set before any event
			// can fire.
			parent=PARENT;
		}
		void Btn_RobotOpearate_Click(object sender, EventArgs e)
		{
			Button bt=(Button)sender;//参考鼠标按下的对象
			if (bt==null) return;
			// Slider value 15 gives 1.5; the axis branches below only act when this is under 2, so
			// at 20 or more a click on an axis button moves nothing.
			float step=NumStepValue.Value/10f;
			// Joint-home opens its own dialog without the connection checks; every other button
			// must pass them first.
			if(bt!=Btn_JointHome)
			{
				if(parent.robot==null) {MessageBox.Show((string)parent.MyHashMessageText["RobotNull"]);return;}
				// Refreshes the robot parameters before the connection, initialization and
				// collision flags are read.
				parent.robot.get_scara_param();
				if(!parent.robot.is_connected()){MessageBox.Show((string)parent.MyHashMessageText["Notconnected"]);return;}
				if(!parent.robot.initial_finish){MessageBox.Show((string)parent.MyHashMessageText["Notinit"]);return;}
				if(parent.robot.is_collision()){MessageBox.Show((string)parent.MyHashMessageText["RobotCollision"]);return;}
			}
			if(bt==Btn_X_Plus&&step<2)
			{
				step*=1;
				move_to_target_by_offset_of_left_robot(step,0,0,0);
			}
			else if(bt==Btn_Y_Plus&&step<2)
			{
				step*=1;
				move_to_target_by_offset_of_left_robot(0,step,0,0);
			}
			else if(bt==Btn_Z_Plus&&step<2)
			{
				step*=1;
				move_to_target_by_offset_of_left_robot(0,0,step,0);
			}
			else if(bt==Btn_R_Plus&&step<2)
			{
				step*=1;
				move_to_target_by_offset_of_left_robot(0,0,0,step);
			}
			else if(bt==Btn_X_minus&&step<2)
			{
				// Negates the step for minus buttons: step 1.5 on X minus gives an offset of -1.5
				// on x only.
				step*=(-1);
				move_to_target_by_offset_of_left_robot(step,0,0,0);
			}
			else if(bt==Btn_Y_minus&&step<2)
			{
				step*=(-1);
				move_to_target_by_offset_of_left_robot(0,step,0,0);
			}
			else if(bt==Btn_Z_minus&&step<2)
			{
				step*=(-1);
				move_to_target_by_offset_of_left_robot(0,0,step,0);
			}
			else if(bt==Btn_R_minus&&step<2)
			{
				step*=(-1);
				move_to_target_by_offset_of_left_robot(0,0,0,step);
			}
			else if(bt==Btn_change_attitude)
			{
				// Sends 100 to change_attitude; the return value is not checked.
				int ret=parent.robot.change_attitude(100);
			}
			else if(bt==Btn_EFG)
			{
				// Opens modally, so the control waits until the dialog closes.
				EFG form_efg=new EFG(parent.robot,true,"controlmodule");
				form_efg.ShowDialog();					
			}
			else if(bt==Btn_JointHome)
			{
				Joint_home FormJoinmove=new Joint_home(parent.robot,"controlmodule");
				FormJoinmove.ShowDialog();			
			}
		}
		/// <summary>
		/// 连续移动到按钮设定的方向
		/// </summary>
		void Jog_move()
		{ 
		  int ret=0;
		  // The flag is raised inside the worker, and MouseUp lowering it is the only way out of
		  // the loop.
		  jog_switch=true;
		  while(jog_switch)
		  {
			// Sends the same per-axis amounts every 20 ms for as long as the button is held.
			ret=parent.robot.jog_move(jog_x_step,jog_y_step,jog_z_step,jog_r_step);
			Console.WriteLine("ret = "+ret.ToString());
			Thread.Sleep(20);
		  }
		  // Runs once after the loop exits, so releasing the button stops the motion.
		  parent.robot.stop_move();
		}
		void Btn_RobotOpearate_MouseDown(object sender, MouseEventArgs e)
		{
			// Values under 20 are handled by Click as single steps, so holding the button does
			// nothing here.
			if(NumStepValue.Value<20) return;
			Button bt=(Button)sender;//参考鼠标按下的对象
			if (bt==null) return;
			if(parent.robot==null) 
			{
				MessageBox.Show((string)parent.MyHashMessageText["RobotNull"]);
			}
			else
			{
				parent.robot.get_scara_param();
				if(!parent.robot.is_connected()){MessageBox.Show((string)parent.MyHashMessageText["Notconnected"]);return;}
				if(!parent.robot.initial_finish){MessageBox.Show((string)parent.MyHashMessageText["Notinit"]);return;}
				if(parent.robot.is_collision()){MessageBox.Show((string)parent.MyHashMessageText["RobotCollision"]);return;}
				jog_x_step=0;
				jog_y_step=0;
				jog_z_step=0;
				jog_r_step=0;
				// Slider 35 gives a jog amount of 3.5 on the pressed axis, with the sign set by
				// the button.
				jog_step=NumStepValue.Value/10f;//线速度
				// A new thread is created on each press; IsBackground lets the process exit even
				// if the loop is still running.
				Jog_Move_Thread=new Thread(new ThreadStart(Jog_move));
				Jog_Move_Thread.IsBackground=true;
				if(bt==Btn_X_Plus)jog_x_step=jog_step;
				else if(bt==Btn_Y_Plus)jog_y_step=jog_step;
				else if(bt==Btn_Z_Plus)jog_z_step=jog_step;
				else if(bt==Btn_R_Plus)jog_r_step=jog_step;
				else if(bt==Btn_X_minus)jog_x_step=-jog_step;
				else if(bt==Btn_Y_minus)jog_y_step=-jog_step;
				else if(bt==Btn_Z_minus)jog_z_step=-jog_step;
				else if(bt==Btn_R_minus)jog_r_step=-jog_step;
				
				Jog_Move_Thread.Start();
			}
		}
		void Btn_RobotOpearate_MouseUp(object sender, MouseEventArgs e)
		{
			jog_switch=false;
		}
		/// <summary>
		/// 运动到偏移目标点
		/// </summary>
		/// <returns></returns>
		int move_to_target_by_offset_of_left_robot(float x_offset,float y_offset,float z_offset,float r_offset)
		{
			int left1_right2=1;//默认左工作区
			parent.robot.get_scara_param();
			// GetHand() equal to 1 passes 1 as the last argument of new_movej_xyz_lr, and any
			// other value passes -1.
			if(parent.GetHand()==1)//左
			{
				left1_right2=1;
			}
			else//右
			{
				left1_right2=-1;
			}
			float robot_motion_speed=30;//运动速度
			int ret=0;
			//机械手连接建立并初始化成功
			if(!parent.robot.is_connected())
			{
				MessageBox.Show((string)parent.MyHashMessageText["Notconnected"]);
				return 0;
			}
			//机械手未处于运动状态
			if(parent.robot.move_flag==false)
			{
				// Sets acceleration to 30 on all four parameters before the move.
				parent.robot.new_set_acc(30, 30, 30, 30);
				// The target is absolute: the current x, y, z and rotation plus the offsets, moved
				// at speed 30. Current x 100 with x_offset -1.5 gives a target x of 98.5.
				ret=parent.robot.new_movej_xyz_lr((parent.robot.x+x_offset), (parent.robot.y+y_offset), (parent.robot.z+z_offset), (parent.robot.rotation+r_offset), robot_motion_speed,0,left1_right2);
			}
			else
			{
				// A robot already moving (move_flag true) gets no new command and the method
				// returns 0.
				MessageBox.Show((string)parent.MyHashMessageText["NoCom"]);
			}
			return ret;
		}
		private void backgroundImage(Button obj,string Path)
		{
			
			// Relative paths such as picture/oper/... resolve against the process's current
			// directory, and a missing file throws here.
			Image image = Image.FromFile(Path);
			// Builds a bitmap of the image's own size and passes it with the button to
			// BitmapRegion.CreateControlRegion.
			Bitmap bitmap = new Bitmap(image, image.Width, image.Height);  
            BitmapRegion.CreateControlRegion(obj, bitmap); 
		}
		void RobotControl_Load(object sender, EventArgs e)
		{
			NumStepValue.Maximum= 100;
			// Value 20 is set after Maximum and before Minimum. It gives a default step of 2.0,
			// the point where a press switches from single steps to jogging.
			NumStepValue.Value=20;
			NumStepValue.Minimum= 1;  
			NumStepValue.Orientation = Orientation.Horizontal;//将TrackBar设置为横向  
			foreach (Control C in this.Controls) 
			{ 
	            if (C is Button) 
	            { 
	                Button MyButton = (Button)C; 
	                // Flat border and popup style are applied to every Button among the control's
	                // direct children before their images are set.
	                MyButton.FlatAppearance.BorderSize = 0;//设置按钮边框的大小 
	                MyButton.FlatStyle = FlatStyle.Popup;//修改按钮的样式和行为 
	            } 
	        }
			// These are the idle images; MouseLeave loads the same files to undo the hover images.
			backgroundImage(Btn_X_Plus,"picture/oper/Operation-26.png");
			backgroundImage(Btn_Y_Plus,"picture/oper/Operation-24.png");
			backgroundImage(Btn_Z_Plus,"picture/oper/Operation-12.png");
			backgroundImage(Btn_R_Plus,"picture/oper/Operation-04.png");
			backgroundImage(Btn_X_minus,"picture/oper/Operation-27.png");
			backgroundImage(Btn_Y_minus,"picture/oper/Operation-25.png");
			backgroundImage(Btn_Z_minus,"picture/oper/Operation-14.png");
			backgroundImage(Btn_R_minus,"picture/oper/Operation-10.png");
			backgroundImage(Btn_EFG,"picture/oper/Operation-18.png");
			backgroundImage(Btn_JointHome,"picture/oper/Operation-15.png");
			backgroundImage(Btn_change_attitude,"picture/oper/Operation-06.png");
			// 设定定时器  
			t = new System.Timers.Timer(50);
			// Each Elapsed callback runs timeout with a 50 ms interval.
			t.Elapsed +=new System.Timers.ElapsedEventHandler(timeout);//委托 
			
		}
		void check_teach_CheckedChanged(object sender, EventArgs e)
		{
			// Does nothing until the parent reports the robot as initialized.
			if(!parent.Robot_init)return;
			// Gets the new checked state so the dialog matches the mode being set.
			dt=new MiviVia.UI.DragTip(check_teach.Checked);
			Action act = new Action(check_teach_METHOD);//Action封装一个无参无返回值的void方法
			// Runs the mode change on a delegate worker, while ShowDialog below blocks the UI
			// until the worker closes the dialog.
			IAsyncResult result = act.BeginInvoke(CallBack5, null);
			dt.ShowDialog();
		}
		void CallBack5(IAsyncResult ar)
		{
		}
		void check_teach_METHOD()
		{
			if(parent.robot!=null&&parent.robot.initial_finish)
			{
				// Sends the checkbox state and waits one second before closing the tip dialog.
				parent.robot.set_drag_teach(check_teach.Checked);
				System.Threading.Thread.Sleep(1000);
				dt.Close();
			}
		}
		void Btn_RobotOpearate_MouseEnter(object sender, EventArgs e)
		{
			Button bt=(Button)sender;//参考鼠标按下的对象
			if (bt==null) return;
			// Tooltip timing is reset on each hover: it shows at once, stays 500 ms and appears as
			// a balloon.
			ttpSettings.InitialDelay = 0;
			ttpSettings.AutoPopDelay = 500;//提示信息的可见时间 
		    ttpSettings.ReshowDelay = 50;//设置鼠标停留多久后显示提示框
		    ttpSettings.ShowAlways = true;//总是显示提示
			ttpSettings.IsBalloon = true;
		    ttpSettings.BackColor = Color.WhiteSmoke;
		    string tip_str=string.Empty;
			if(bt==Btn_X_Plus)
			{
				backgroundImage(Btn_X_Plus,"picture/oper/Operation-20.png");
				// The tooltip text comes from parent.MyHashText, keyed by the button's field name.
				tip_str= (string)parent.MyHashText["Btn_X_Plus"];
				ttpSettings.SetToolTip(Btn_X_Plus, tip_str); //设置提示按钮和提示内容
			}
			else if(bt==Btn_Y_Plus)
			{
				backgroundImage(Btn_Y_Plus,"picture/oper/Operation-23.png");
				tip_str=(string)parent.MyHashText["Btn_Y_Plus"];
				ttpSettings.SetToolTip(Btn_Y_Plus, tip_str); //设置提示按钮和提示内容
			}
			else if(bt==Btn_Z_Plus)
			{
				backgroundImage(Btn_Z_Plus,"picture/oper/Operation-13.png");
				tip_str=(string)parent.MyHashText["Btn_Z_Plus"];
				ttpSettings.SetToolTip(Btn_Z_Plus, tip_str); //设置提示按钮和提示内容
			}
			else if(bt==Btn_R_Plus)
			{
				backgroundImage(Btn_R_Plus,"picture/oper/Operation-05.png");
				tip_str=(string)parent.MyHashText["Btn_R_Plus"];
				ttpSettings.SetToolTip(Btn_R_Plus, tip_str); //设置提示按钮和提示内容
			}
			else if(bt==Btn_X_minus)
			{
				backgroundImage(Btn_X_minus,"picture/oper/Operation-21.png");
				tip_str=(string)parent.MyHashText["Btn_X_minus"];
				ttpSettings.SetToolTip(Btn_X_minus, tip_str); //设置提示按钮和提示内容
			}
			else if(bt==Btn_Y_minus)
			{
				backgroundImage(Btn_Y_minus,"picture/oper/Operation-22.png");
				tip_str=(string)parent.MyHashText["Btn_Y_minus"];
				ttpSettings.SetToolTip(Btn_Y_minus, tip_str); //设置提示按钮和提示内容
			}
			else if(bt==Btn_Z_minus)
			{
				backgroundImage(Btn_Z_minus,"picture/oper/Operation-16.png");
				tip_str=(string)parent.MyHashText["Btn_Z_minus"];
				ttpSettings.SetToolTip(Btn_Z_minus, tip_str); //设置提示按钮和提示内容
			}
			else if(bt==Btn_R_minus)
			{
				backgroundImage(Btn_R_minus,"picture/oper/Operation-11.png");
				tip_str=(string)parent.MyHashText["Btn_R_minus"];
				ttpSettings.SetToolTip(Btn_R_minus, tip_str); //设置提示按钮和提示内容
			}
			else if(bt==Btn_change_attitude)
			{
				backgroundImage(Btn_change_attitude,"picture/oper/Operation-07.png");
				tip_str=(string)parent.MyHashText["Btn_change_attitude"];
				ttpSettings.SetToolTip(Btn_change_attitude, tip_str); //设置提示按钮和提示内容
			}
			else if(bt==Btn_EFG)
			{
				backgroundImage(Btn_EFG,"picture/oper/Operation-19.png");
				tip_str=(string)parent.MyHashText["Btn_EFG"];
				ttpSettings.SetToolTip(Btn_EFG, tip_str); //设置提示按钮和提示内容
			}
			else if(bt==Btn_JointHome)
			{
				backgroundImage(Btn_JointHome,"picture/oper/Operation-17.png");
				tip_str=(string)parent.MyHashText["Btn_JointHome"];
				ttpSettings.SetToolTip(Btn_JointHome, tip_str); //设置提示按钮和提示内容  
			}
		}
		void Btn_RobotOpearate_MouseLeave(object sender, EventArgs e)
		{
			Button bt=(Button)sender;//参考鼠标按下的对象
			if (bt==null) return;
			// Restores the idle image set in RobotControl_Load for whichever button the pointer
			// left.
			if(bt==Btn_X_Plus)backgroundImage(Btn_X_Plus,"picture/oper/Operation-26.png");
			else if(bt==Btn_Y_Plus)backgroundImage(Btn_Y_Plus,"picture/oper/Operation-24.png");
			else if(bt==Btn_Z_Plus)backgroundImage(Btn_Z_Plus,"picture/oper/Operation-12.png");
			else if(bt==Btn_R_Plus)backgroundImage(Btn_R_Plus,"picture/oper/Operation-04.png");
			else if(bt==Btn_X_minus)backgroundImage(Btn_X_minus,"picture/oper/Operation-27.png");
			else if(bt==Btn_Y_minus)backgroundImage(Btn_Y_minus,"picture/oper/Operation-25.png");
			else if(bt==Btn_Z_minus)backgroundImage(Btn_Z_minus,"picture/oper/Operation-14.png");
			else if(bt==Btn_R_minus)backgroundImage(Btn_R_minus,"picture/oper/Operation-10.png");
			else if(bt==Btn_change_attitude)backgroundImage(Btn_change_attitude,"picture/oper/Operation-06.png");
			else if(bt==Btn_EFG)backgroundImage(Btn_EFG,"picture/oper/Operation-18.png");
			else if(bt==Btn_JointHome)backgroundImage(Btn_JointHome,"picture/oper/Operation-15.png");
		}
		void Control_MouseEnter(object sender, EventArgs e)
		{
			ttpSettings.InitialDelay = 0;
			ttpSettings.AutoPopDelay = 500;//提示信息的可见时间 
		    ttpSettings.ReshowDelay = 50;//设置鼠标停留多久后显示提示框
		    ttpSettings.ShowAlways = true;//总是显示提示
			ttpSettings.IsBalloon = true;
		    ttpSettings.BackColor = Color.WhiteSmoke;
		    string tip="";
		    // Slider 20 gives the tooltip "step:2mm".
		    tip="step:"+(NumStepValue.Value/10f).ToString()+"mm";
		    ttpSettings.SetToolTip(this.NumStepValue, tip); //设置提示按钮和提示内容
		}
		void NumStepValue_MouseLeave(object sender, EventArgs e)
		{

		}
		private void timeout(object source, ElapsedEventArgs e)//timeout接受一个参数类型为TimersTimer 
		{
			// Runs on a timer thread; a null robot skips the update, and any exception while
			// building the string is discarded.
			if(parent.robot==null) return;
			try
			{
				parent.robot.get_scara_param();
				robot_state=string.Empty;
				// With the second coordinate system enabled, x, y and z are shown plus
				// Offset_Coordinate[0..2]; rotation is shown without an offset. Robot x 10 with
				// offset 5 shows "x:15".
				if(parent.StartorEndpropertylist[0].Second_Coordinate_System_Offset_Enble)
				{
					robot_state+="x:"+(parent.robot.x+parent.StartorEndpropertylist[0].Offset_Coordinate[0]).ToString()+" ";
					robot_state+="y:"+(parent.robot.y+parent.StartorEndpropertylist[0].Offset_Coordinate[1]).ToString()+" ";
					robot_state+="z:"+(parent.robot.z+parent.StartorEndpropertylist[0].Offset_Coordinate[2]).ToString()+" ";			
				}
				else 
				{
					robot_state+="x:"+(parent.robot.x).ToString()+" ";
					robot_state+="y:"+(parent.robot.y).ToString()+" ";
					robot_state+="z:"+(parent.robot.z).ToString()+" ";
				}
				robot_state+="r:"+parent.robot.rotation.ToString()+" ";
				robot_state+="j5:"+parent.robot.j5_parameter.ToString()+" ";
				// GetHand() equal to 1 is shown as "Right"; any other value is shown as "Left".
				robot_state+="hand:"+(parent.GetHand()==1?"Right":"Left")+" ";
				robot_state+="initial:"+parent.robot.initial_finish.ToString();
			}
			catch
			{ 
			}
		}

		void RobotControl_MouseEnter(object sender, EventArgs e)
		{                                   
			if(parent.robot!=null)
			{
				// Shown as a service-notification box each time the pointer enters the control:
				// not initialized takes priority over a running process.
				if(!parent.Robot_init)MessageBox.Show((string)parent.MyHashMessageText["Notinit"],"",MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
				else if(parent.runsate)MessageBox.Show("the process is running!!!","",MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
			}
		}
		void NumStepValue_ValueChanged(object sender, EventArgs e)
		{
			// The label shows the step as value / 10, so 35 becomes "3.5".
			lab_value.Text=(NumStepValue.Value/10f).ToString();
		}
	}
}
