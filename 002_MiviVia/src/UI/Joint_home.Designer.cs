namespace MiviVia.UI
{
    partial class Joint_home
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
            this.textBox_id = new System.Windows.Forms.TextBox();
            this.but_joint_home_one = new System.Windows.Forms.Button();
            this.but_joint_home_two = new System.Windows.Forms.Button();
            this.but_joint_home_three = new System.Windows.Forms.Button();
            this.but_joint_home_four = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.but_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox_id
            // 
            this.textBox_id.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_id.Location = new System.Drawing.Point(132, 55);
            this.textBox_id.Multiline = true;
            this.textBox_id.Name = "textBox_id";
            this.textBox_id.Size = new System.Drawing.Size(162, 34);
            this.textBox_id.TabIndex = 1;
            // 
            // but_joint_home_one
            // 
            this.but_joint_home_one.Location = new System.Drawing.Point(43, 104);
            this.but_joint_home_one.Name = "but_joint_home_one";
            this.but_joint_home_one.Size = new System.Drawing.Size(102, 57);
            this.but_joint_home_one.TabIndex = 2;
            this.but_joint_home_one.Text = "关节1回零";
            this.but_joint_home_one.UseVisualStyleBackColor = true;
            this.but_joint_home_one.Click += new System.EventHandler(this.but_joint_home_Click);
            // 
            // but_joint_home_two
            // 
            this.but_joint_home_two.Location = new System.Drawing.Point(202, 104);
            this.but_joint_home_two.Name = "but_joint_home_two";
            this.but_joint_home_two.Size = new System.Drawing.Size(104, 57);
            this.but_joint_home_two.TabIndex = 4;
            this.but_joint_home_two.Text = "关节2回零";
            this.but_joint_home_two.UseVisualStyleBackColor = true;
            this.but_joint_home_two.Click += new System.EventHandler(this.but_joint_home_Click);
            // 
            // but_joint_home_three
            // 
            this.but_joint_home_three.Location = new System.Drawing.Point(43, 196);
            this.but_joint_home_three.Name = "but_joint_home_three";
            this.but_joint_home_three.Size = new System.Drawing.Size(100, 56);
            this.but_joint_home_three.TabIndex = 5;
            this.but_joint_home_three.Text = "关节3回零";
            this.but_joint_home_three.UseVisualStyleBackColor = true;
            this.but_joint_home_three.Click += new System.EventHandler(this.but_joint_home_Click);
            // 
            // but_joint_home_four
            // 
            this.but_joint_home_four.Location = new System.Drawing.Point(202, 196);
            this.but_joint_home_four.Name = "but_joint_home_four";
            this.but_joint_home_four.Size = new System.Drawing.Size(104, 56);
            this.but_joint_home_four.TabIndex = 6;
            this.but_joint_home_four.Text = "关节4回零";
            this.but_joint_home_four.UseVisualStyleBackColor = true;
            this.but_joint_home_four.Click += new System.EventHandler(this.but_joint_home_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(26, 286);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(307, 112);
            this.label2.TabIndex = 7;
            this.label2.Text = "温馨提示：\r\n关节1和关节2回零，对应臂体会伸直；\r\n关节3回零，Z轴会抬到最高；\r\n关节4回零，R轴会旋转至接近0度附近，\r\n在回零过程中确保无阻碍，以免\r\n造成碰撞。\r\n\r\n";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(41, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "手臂1D输入";
            // 
            // but_close
            // 
            this.but_close.BackColor = System.Drawing.Color.Red;
            this.but_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.but_close.Location = new System.Drawing.Point(304, 1);
            this.but_close.Name = "but_close";
            this.but_close.Size = new System.Drawing.Size(40, 23);
            this.but_close.TabIndex = 9;
            this.but_close.Text = "关闭";
            this.but_close.UseVisualStyleBackColor = false;
            this.but_close.Click += new System.EventHandler(this.but_close_Click);
            // 
            // Joint_home
            // 
            this.AcceptButton = this.but_close;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.CancelButton = this.but_close;
            this.ClientSize = new System.Drawing.Size(346, 455);
            this.Controls.Add(this.but_close);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.but_joint_home_four);
            this.Controls.Add(this.but_joint_home_three);
            this.Controls.Add(this.but_joint_home_two);
            this.Controls.Add(this.but_joint_home_one);
            this.Controls.Add(this.textBox_id);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Joint_home";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Joint_home";
            this.Load += new System.EventHandler(this.Joint_home_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox textBox_id;
        private System.Windows.Forms.Button but_joint_home_one;
        private System.Windows.Forms.Button but_joint_home_two;
        private System.Windows.Forms.Button but_joint_home_three;
        private System.Windows.Forms.Button but_joint_home_four;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button but_close;
    }
}
