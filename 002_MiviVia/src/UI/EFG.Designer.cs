namespace MiviVia.UI
{
    partial class EFG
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EFG));
            this.comboBox_EFGtype = new System.Windows.Forms.ComboBox();
            this.comboBox_EFGstate = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_Mark = new System.Windows.Forms.Label();
            this.but_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBox_EFGtype
            // 
            this.comboBox_EFGtype.FormattingEnabled = true;
            this.comboBox_EFGtype.Items.AddRange(new object[] {
            "EFG-8",
            "EFG-20"});
            this.comboBox_EFGtype.Location = new System.Drawing.Point(153, 60);
            this.comboBox_EFGtype.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.comboBox_EFGtype.Name = "comboBox_EFGtype";
            this.comboBox_EFGtype.Size = new System.Drawing.Size(102, 27);
            this.comboBox_EFGtype.TabIndex = 0;
            // 
            // comboBox_EFGstate
            // 
            this.comboBox_EFGstate.FormattingEnabled = true;
            this.comboBox_EFGstate.Location = new System.Drawing.Point(153, 123);
            this.comboBox_EFGstate.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.comboBox_EFGstate.Name = "comboBox_EFGstate";
            this.comboBox_EFGstate.Size = new System.Drawing.Size(102, 27);
            this.comboBox_EFGstate.TabIndex = 1;
            this.comboBox_EFGstate.SelectedIndexChanged += new System.EventHandler(this.comboBox_EFGstate_SelectedIndexChanged);
            this.comboBox_EFGstate.Click += new System.EventHandler(this.comboBox_EFGstate_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(22, 60);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "夹爪类型";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(22, 126);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "开合行程";
            // 
            // label_Mark
            // 
            this.label_Mark.AutoSize = true;
            this.label_Mark.BackColor = System.Drawing.SystemColors.Control;
            this.label_Mark.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.label_Mark.Location = new System.Drawing.Point(22, 14);
            this.label_Mark.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label_Mark.Name = "label_Mark";
            this.label_Mark.Size = new System.Drawing.Size(75, 19);
            this.label_Mark.TabIndex = 4;
            this.label_Mark.Text = "label3";
            this.label_Mark.Visible = false;
            // 
            // but_close
            // 
            this.but_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.but_close.Location = new System.Drawing.Point(255, 0);
            this.but_close.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.but_close.Name = "but_close";
            this.but_close.Size = new System.Drawing.Size(34, 28);
            this.but_close.TabIndex = 5;
            this.but_close.UseVisualStyleBackColor = false;
            this.but_close.Click += new System.EventHandler(this.but_close_Click);
            // 
            // EFG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(294, 186);
            this.Controls.Add(this.but_close);
            this.Controls.Add(this.label_Mark);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_EFGstate);
            this.Controls.Add(this.comboBox_EFGtype);
            this.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.Name = "EFG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EFG";
            this.Load += new System.EventHandler(this.EFG_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox comboBox_EFGtype;
        private System.Windows.Forms.ComboBox comboBox_EFGstate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_Mark;
        private System.Windows.Forms.Button but_close;
    }
}
