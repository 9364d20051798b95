namespace MiviVia.UI
{
    partial class combineandsplit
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
            this.groupBox_split = new System.Windows.Forms.GroupBox();
            this.groupBox_process1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.but_savespit = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox_process3 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox_process2 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.but_savecombine = new System.Windows.Forms.Button();
            this.but_find_two = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_addr_two = new System.Windows.Forms.TextBox();
            this.but_find_one = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_addr_one = new System.Windows.Forms.TextBox();
            this.btn_close = new System.Windows.Forms.Button();
            this.groupBox_split.SuspendLayout();
            this.groupBox_process1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox_process3.SuspendLayout();
            this.groupBox_process2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_split
            // 
            this.groupBox_split.Controls.Add(this.groupBox_process1);
            this.groupBox_split.Controls.Add(this.but_savespit);
            this.groupBox_split.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox_split.Location = new System.Drawing.Point(12, 62);
            this.groupBox_split.Name = "groupBox_split";
            this.groupBox_split.Size = new System.Drawing.Size(693, 234);
            this.groupBox_split.TabIndex = 0;
            this.groupBox_split.TabStop = false;
            this.groupBox_split.Text = "拆分区(当前项目有多条流程可进行拆分成多个项目)";
            // 
            // groupBox_process1
            // 
            this.groupBox_process1.Controls.Add(this.panel1);
            this.groupBox_process1.Location = new System.Drawing.Point(6, 36);
            this.groupBox_process1.Name = "groupBox_process1";
            this.groupBox_process1.Size = new System.Drawing.Size(681, 135);
            this.groupBox_process1.TabIndex = 8;
            this.groupBox_process1.TabStop = false;
            this.groupBox_process1.Text = "流程选择";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(675, 115);
            this.panel1.TabIndex = 0;
            // 
            // but_savespit
            // 
            this.but_savespit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.but_savespit.Location = new System.Drawing.Point(311, 177);
            this.but_savespit.Name = "but_savespit";
            this.but_savespit.Size = new System.Drawing.Size(75, 23);
            this.but_savespit.TabIndex = 0;
            this.but_savespit.Text = "另存为";
            this.but_savespit.UseVisualStyleBackColor = false;
            this.but_savespit.Click += new System.EventHandler(this.but_savespit_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox_process3);
            this.groupBox2.Controls.Add(this.groupBox_process2);
            this.groupBox2.Controls.Add(this.but_savecombine);
            this.groupBox2.Controls.Add(this.but_find_two);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBox_addr_two);
            this.groupBox2.Controls.Add(this.but_find_one);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textBox_addr_one);
            this.groupBox2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.Location = new System.Drawing.Point(12, 302);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(693, 347);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "组合区(同一或不同项目文件的流程可组合成一个项目)";
            // 
            // groupBox_process3
            // 
            this.groupBox_process3.Controls.Add(this.panel3);
            this.groupBox_process3.Location = new System.Drawing.Point(6, 208);
            this.groupBox_process3.Name = "groupBox_process3";
            this.groupBox_process3.Size = new System.Drawing.Size(675, 104);
            this.groupBox_process3.TabIndex = 8;
            this.groupBox_process3.TabStop = false;
            this.groupBox_process3.Text = "流程选择";
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 17);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(669, 84);
            this.panel3.TabIndex = 1;
            // 
            // groupBox_process2
            // 
            this.groupBox_process2.Controls.Add(this.panel2);
            this.groupBox_process2.Location = new System.Drawing.Point(0, 66);
            this.groupBox_process2.Name = "groupBox_process2";
            this.groupBox_process2.Size = new System.Drawing.Size(684, 104);
            this.groupBox_process2.TabIndex = 7;
            this.groupBox_process2.TabStop = false;
            this.groupBox_process2.Text = "流程选择";
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 17);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(678, 84);
            this.panel2.TabIndex = 1;
            // 
            // but_savecombine
            // 
            this.but_savecombine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.but_savecombine.Location = new System.Drawing.Point(311, 315);
            this.but_savecombine.Name = "but_savecombine";
            this.but_savecombine.Size = new System.Drawing.Size(75, 23);
            this.but_savecombine.TabIndex = 6;
            this.but_savecombine.Text = "另存为";
            this.but_savecombine.UseVisualStyleBackColor = false;
            this.but_savecombine.Click += new System.EventHandler(this.but_savecombine_Click);
            // 
            // but_find_two
            // 
            this.but_find_two.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.but_find_two.Location = new System.Drawing.Point(501, 176);
            this.but_find_two.Name = "but_find_two";
            this.but_find_two.Size = new System.Drawing.Size(75, 23);
            this.but_find_two.TabIndex = 5;
            this.but_find_two.Text = "浏览";
            this.but_find_two.UseVisualStyleBackColor = false;
            this.but_find_two.Click += new System.EventHandler(this.but_find_two_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 181);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "项目2：";
            // 
            // textBox_addr_two
            // 
            this.textBox_addr_two.Location = new System.Drawing.Point(99, 178);
            this.textBox_addr_two.Name = "textBox_addr_two";
            this.textBox_addr_two.ReadOnly = true;
            this.textBox_addr_two.Size = new System.Drawing.Size(339, 21);
            this.textBox_addr_two.TabIndex = 3;
            // 
            // but_find_one
            // 
            this.but_find_one.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.but_find_one.Location = new System.Drawing.Point(501, 39);
            this.but_find_one.Name = "but_find_one";
            this.but_find_one.Size = new System.Drawing.Size(75, 23);
            this.but_find_one.TabIndex = 2;
            this.but_find_one.Text = "浏览";
            this.but_find_one.UseVisualStyleBackColor = false;
            this.but_find_one.Click += new System.EventHandler(this.but_find_one_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "项目1：";
            // 
            // textBox_addr_one
            // 
            this.textBox_addr_one.Location = new System.Drawing.Point(99, 37);
            this.textBox_addr_one.Name = "textBox_addr_one";
            this.textBox_addr_one.ReadOnly = true;
            this.textBox_addr_one.Size = new System.Drawing.Size(339, 21);
            this.textBox_addr_one.TabIndex = 0;
            // 
            // btn_close
            // 
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_close.FlatAppearance.BorderSize = 0;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_close.Location = new System.Drawing.Point(670, 8);
            this.btn_close.Margin = new System.Windows.Forms.Padding(0);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(35, 23);
            this.btn_close.TabIndex = 2;
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // combineandsplit
            // 
            this.AcceptButton = this.btn_close;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_close;
            this.ClientSize = new System.Drawing.Size(724, 654);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox_split);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "combineandsplit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.combineandsplit_Load);
            this.groupBox_split.ResumeLayout(false);
            this.groupBox_process1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox_process3.ResumeLayout(false);
            this.groupBox_process2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox_split;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button but_savespit;
        private System.Windows.Forms.Button but_savecombine;
        private System.Windows.Forms.Button but_find_two;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_addr_two;
        private System.Windows.Forms.Button but_find_one;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_addr_one;
        private System.Windows.Forms.GroupBox groupBox_process1;
        private System.Windows.Forms.GroupBox groupBox_process3;
        private System.Windows.Forms.GroupBox groupBox_process2;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
    }
}
