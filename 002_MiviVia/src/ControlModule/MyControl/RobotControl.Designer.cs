namespace MiviVia.ControlModule.MyControl
{
	partial class RobotControl
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button Btn_X_Plus;
		private System.Windows.Forms.Button Btn_X_minus;
		private System.Windows.Forms.Button Btn_Y_minus;
		private System.Windows.Forms.Button Btn_Y_Plus;
		private System.Windows.Forms.Button Btn_Z_Plus;
		private System.Windows.Forms.Button Btn_R_Plus;
		private System.Windows.Forms.Button Btn_R_minus;
		private System.Windows.Forms.Button Btn_Z_minus;
		private System.Windows.Forms.Button Btn_EFG;
		private System.Windows.Forms.Button Btn_JointHome;
		private System.Windows.Forms.Button Btn_change_attitude;
		private System.Windows.Forms.TrackBar NumStepValue;
		private System.Windows.Forms.CheckBox check_teach;
		private System.Windows.Forms.Label lab_value;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RobotControl));
			this.Btn_X_Plus = new System.Windows.Forms.Button();
			this.Btn_X_minus = new System.Windows.Forms.Button();
			this.Btn_Y_minus = new System.Windows.Forms.Button();
			this.Btn_Y_Plus = new System.Windows.Forms.Button();
			this.Btn_Z_Plus = new System.Windows.Forms.Button();
			this.Btn_R_Plus = new System.Windows.Forms.Button();
			this.Btn_R_minus = new System.Windows.Forms.Button();
			this.Btn_Z_minus = new System.Windows.Forms.Button();
			this.Btn_EFG = new System.Windows.Forms.Button();
			this.Btn_JointHome = new System.Windows.Forms.Button();
			this.Btn_change_attitude = new System.Windows.Forms.Button();
			this.NumStepValue = new System.Windows.Forms.TrackBar();
			this.check_teach = new System.Windows.Forms.CheckBox();
			this.lab_value = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.NumStepValue)).BeginInit();
			this.SuspendLayout();
			// 
			// Btn_X_Plus
			// 
			this.Btn_X_Plus.Location = new System.Drawing.Point(62, 55);
			this.Btn_X_Plus.Name = "Btn_X_Plus";
			this.Btn_X_Plus.Size = new System.Drawing.Size(28, 23);
			this.Btn_X_Plus.TabIndex = 0;
			this.Btn_X_Plus.UseVisualStyleBackColor = true;
			this.Btn_X_Plus.Click += new System.EventHandler(this.Btn_RobotOpearate_Click);
			this.Btn_X_Plus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseDown);
			this.Btn_X_Plus.MouseEnter += new System.EventHandler(this.Btn_RobotOpearate_MouseEnter);
			this.Btn_X_Plus.MouseLeave += new System.EventHandler(this.Btn_RobotOpearate_MouseLeave);
			this.Btn_X_Plus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseUp);
			// 
			// Btn_X_minus
			// 
			this.Btn_X_minus.Location = new System.Drawing.Point(63, 114);
			this.Btn_X_minus.Name = "Btn_X_minus";
			this.Btn_X_minus.Size = new System.Drawing.Size(28, 23);
			this.Btn_X_minus.TabIndex = 1;
			this.Btn_X_minus.UseVisualStyleBackColor = true;
			this.Btn_X_minus.Click += new System.EventHandler(this.Btn_RobotOpearate_Click);
			this.Btn_X_minus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseDown);
			this.Btn_X_minus.MouseEnter += new System.EventHandler(this.Btn_RobotOpearate_MouseEnter);
			this.Btn_X_minus.MouseLeave += new System.EventHandler(this.Btn_RobotOpearate_MouseLeave);
			this.Btn_X_minus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseUp);
			// 
			// Btn_Y_minus
			// 
			this.Btn_Y_minus.Location = new System.Drawing.Point(108, 70);
			this.Btn_Y_minus.Name = "Btn_Y_minus";
			this.Btn_Y_minus.Size = new System.Drawing.Size(28, 23);
			this.Btn_Y_minus.TabIndex = 2;
			this.Btn_Y_minus.UseVisualStyleBackColor = true;
			this.Btn_Y_minus.Click += new System.EventHandler(this.Btn_RobotOpearate_Click);
			this.Btn_Y_minus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseDown);
			this.Btn_Y_minus.MouseEnter += new System.EventHandler(this.Btn_RobotOpearate_MouseEnter);
			this.Btn_Y_minus.MouseLeave += new System.EventHandler(this.Btn_RobotOpearate_MouseLeave);
			this.Btn_Y_minus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseUp);
			// 
			// Btn_Y_Plus
			// 
			this.Btn_Y_Plus.Location = new System.Drawing.Point(49, 70);
			this.Btn_Y_Plus.Name = "Btn_Y_Plus";
			this.Btn_Y_Plus.Size = new System.Drawing.Size(28, 23);
			this.Btn_Y_Plus.TabIndex = 3;
			this.Btn_Y_Plus.UseVisualStyleBackColor = true;
			this.Btn_Y_Plus.Click += new System.EventHandler(this.Btn_RobotOpearate_Click);
			this.Btn_Y_Plus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseDown);
			this.Btn_Y_Plus.MouseEnter += new System.EventHandler(this.Btn_RobotOpearate_MouseEnter);
			this.Btn_Y_Plus.MouseLeave += new System.EventHandler(this.Btn_RobotOpearate_MouseLeave);
			this.Btn_Y_Plus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseUp);
			// 
			// Btn_Z_Plus
			// 
			this.Btn_Z_Plus.Location = new System.Drawing.Point(353, 50);
			this.Btn_Z_Plus.Name = "Btn_Z_Plus";
			this.Btn_Z_Plus.Size = new System.Drawing.Size(28, 23);
			this.Btn_Z_Plus.TabIndex = 4;
			this.Btn_Z_Plus.UseVisualStyleBackColor = true;
			this.Btn_Z_Plus.Click += new System.EventHandler(this.Btn_RobotOpearate_Click);
			this.Btn_Z_Plus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseDown);
			this.Btn_Z_Plus.MouseEnter += new System.EventHandler(this.Btn_RobotOpearate_MouseEnter);
			this.Btn_Z_Plus.MouseLeave += new System.EventHandler(this.Btn_RobotOpearate_MouseLeave);
			this.Btn_Z_Plus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseUp);
			// 
			// Btn_R_Plus
			// 
			this.Btn_R_Plus.Location = new System.Drawing.Point(316, 84);
			this.Btn_R_Plus.Name = "Btn_R_Plus";
			this.Btn_R_Plus.Size = new System.Drawing.Size(28, 23);
			this.Btn_R_Plus.TabIndex = 5;
			this.Btn_R_Plus.UseVisualStyleBackColor = true;
			this.Btn_R_Plus.Click += new System.EventHandler(this.Btn_RobotOpearate_Click);
			this.Btn_R_Plus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseDown);
			this.Btn_R_Plus.MouseEnter += new System.EventHandler(this.Btn_RobotOpearate_MouseEnter);
			this.Btn_R_Plus.MouseLeave += new System.EventHandler(this.Btn_RobotOpearate_MouseLeave);
			this.Btn_R_Plus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseUp);
			// 
			// Btn_R_minus
			// 
			this.Btn_R_minus.Location = new System.Drawing.Point(388, 84);
			this.Btn_R_minus.Name = "Btn_R_minus";
			this.Btn_R_minus.Size = new System.Drawing.Size(28, 23);
			this.Btn_R_minus.TabIndex = 6;
			this.Btn_R_minus.UseVisualStyleBackColor = true;
			this.Btn_R_minus.Click += new System.EventHandler(this.Btn_RobotOpearate_Click);
			this.Btn_R_minus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseDown);
			this.Btn_R_minus.MouseEnter += new System.EventHandler(this.Btn_RobotOpearate_MouseEnter);
			this.Btn_R_minus.MouseLeave += new System.EventHandler(this.Btn_RobotOpearate_MouseLeave);
			this.Btn_R_minus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseUp);
			// 
			// Btn_Z_minus
			// 
			this.Btn_Z_minus.Location = new System.Drawing.Point(353, 119);
			this.Btn_Z_minus.Name = "Btn_Z_minus";
			this.Btn_Z_minus.Size = new System.Drawing.Size(28, 23);
			this.Btn_Z_minus.TabIndex = 7;
			this.Btn_Z_minus.UseVisualStyleBackColor = true;
			this.Btn_Z_minus.Click += new System.EventHandler(this.Btn_RobotOpearate_Click);
			this.Btn_Z_minus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseDown);
			this.Btn_Z_minus.MouseEnter += new System.EventHandler(this.Btn_RobotOpearate_MouseEnter);
			this.Btn_Z_minus.MouseLeave += new System.EventHandler(this.Btn_RobotOpearate_MouseLeave);
			this.Btn_Z_minus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn_RobotOpearate_MouseUp);
			// 
			// Btn_EFG
			// 
			this.Btn_EFG.Location = new System.Drawing.Point(209, 118);
			this.Btn_EFG.Name = "Btn_EFG";
			this.Btn_EFG.Size = new System.Drawing.Size(28, 23);
			this.Btn_EFG.TabIndex = 8;
			this.Btn_EFG.UseVisualStyleBackColor = true;
			this.Btn_EFG.Click += new System.EventHandler(this.Btn_RobotOpearate_Click);
			this.Btn_EFG.MouseEnter += new System.EventHandler(this.Btn_RobotOpearate_MouseEnter);
			this.Btn_EFG.MouseLeave += new System.EventHandler(this.Btn_RobotOpearate_MouseLeave);
			// 
			// Btn_JointHome
			// 
			this.Btn_JointHome.Location = new System.Drawing.Point(164, 151);
			this.Btn_JointHome.Name = "Btn_JointHome";
			this.Btn_JointHome.Size = new System.Drawing.Size(23, 23);
			this.Btn_JointHome.TabIndex = 9;
			this.Btn_JointHome.UseVisualStyleBackColor = true;
			this.Btn_JointHome.Click += new System.EventHandler(this.Btn_RobotOpearate_Click);
			this.Btn_JointHome.MouseEnter += new System.EventHandler(this.Btn_RobotOpearate_MouseEnter);
			this.Btn_JointHome.MouseLeave += new System.EventHandler(this.Btn_RobotOpearate_MouseLeave);
			// 
			// Btn_change_attitude
			// 
			this.Btn_change_attitude.Location = new System.Drawing.Point(256, 151);
			this.Btn_change_attitude.Name = "Btn_change_attitude";
			this.Btn_change_attitude.Size = new System.Drawing.Size(28, 23);
			this.Btn_change_attitude.TabIndex = 10;
			this.Btn_change_attitude.UseVisualStyleBackColor = true;
			this.Btn_change_attitude.Click += new System.EventHandler(this.Btn_RobotOpearate_Click);
			this.Btn_change_attitude.MouseEnter += new System.EventHandler(this.Btn_RobotOpearate_MouseEnter);
			this.Btn_change_attitude.MouseLeave += new System.EventHandler(this.Btn_RobotOpearate_MouseLeave);
			// 
			// NumStepValue
			// 
			this.NumStepValue.AutoSize = false;
			this.NumStepValue.BackColor = System.Drawing.SystemColors.Control;
			this.NumStepValue.Location = new System.Drawing.Point(20, 226);
			this.NumStepValue.Maximum = 100;
			this.NumStepValue.Name = "NumStepValue";
			this.NumStepValue.Size = new System.Drawing.Size(396, 22);
			this.NumStepValue.TabIndex = 11;
			this.NumStepValue.ValueChanged += new System.EventHandler(this.NumStepValue_ValueChanged);
			this.NumStepValue.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.NumStepValue.MouseLeave += new System.EventHandler(this.NumStepValue_MouseLeave);
			// 
			// check_teach
			// 
			this.check_teach.AutoSize = true;
			this.check_teach.BackColor = System.Drawing.Color.Transparent;
			this.check_teach.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.check_teach.Location = new System.Drawing.Point(192, 185);
			this.check_teach.Margin = new System.Windows.Forms.Padding(0);
			this.check_teach.Name = "check_teach";
			this.check_teach.Size = new System.Drawing.Size(115, 16);
			this.check_teach.TabIndex = 12;
			this.check_teach.Text = "Drag Teaching";
			this.check_teach.UseVisualStyleBackColor = false;
			this.check_teach.CheckedChanged += new System.EventHandler(this.check_teach_CheckedChanged);
			// 
			// lab_value
			// 
			this.lab_value.BackColor = System.Drawing.Color.Transparent;
			this.lab_value.Location = new System.Drawing.Point(422, 226);
			this.lab_value.Name = "lab_value";
			this.lab_value.Size = new System.Drawing.Size(44, 23);
			this.lab_value.TabIndex = 13;
			this.lab_value.Text = "label1";
			this.lab_value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// RobotControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lab_value);
			this.Controls.Add(this.check_teach);
			this.Controls.Add(this.NumStepValue);
			this.Controls.Add(this.Btn_change_attitude);
			this.Controls.Add(this.Btn_JointHome);
			this.Controls.Add(this.Btn_EFG);
			this.Controls.Add(this.Btn_Z_minus);
			this.Controls.Add(this.Btn_R_minus);
			this.Controls.Add(this.Btn_R_Plus);
			this.Controls.Add(this.Btn_Z_Plus);
			this.Controls.Add(this.Btn_Y_Plus);
			this.Controls.Add(this.Btn_Y_minus);
			this.Controls.Add(this.Btn_X_minus);
			this.Controls.Add(this.Btn_X_Plus);
			this.DoubleBuffered = true;
			this.Name = "RobotControl";
			this.Size = new System.Drawing.Size(470, 260);
			this.Load += new System.EventHandler(this.RobotControl_Load);
			this.MouseEnter += new System.EventHandler(this.RobotControl_MouseEnter);
			((System.ComponentModel.ISupportInitialize)(this.NumStepValue)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
