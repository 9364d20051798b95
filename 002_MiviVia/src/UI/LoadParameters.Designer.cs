namespace MiviVia.UI
{
    partial class LoadParameters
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.Btn_Ok = new System.Windows.Forms.Button();
            this.checkBox_is_flange = new System.Windows.Forms.CheckBox();
            this.btn_addloadComponent = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox_open_torque_detection = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.BackColor = System.Drawing.Color.Red;
            this.Btn_Cancel.Location = new System.Drawing.Point(46, 401);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 31);
            this.Btn_Cancel.TabIndex = 15;
            this.Btn_Cancel.Text = "取消";
            this.Btn_Cancel.UseVisualStyleBackColor = false;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // Btn_Ok
            // 
            this.Btn_Ok.BackColor = System.Drawing.Color.Chartreuse;
            this.Btn_Ok.Location = new System.Drawing.Point(482, 401);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(75, 31);
            this.Btn_Ok.TabIndex = 14;
            this.Btn_Ok.Text = "确认";
            this.Btn_Ok.UseVisualStyleBackColor = false;
            this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            // 
            // checkBox_is_flange
            // 
            this.checkBox_is_flange.AutoSize = true;
            this.checkBox_is_flange.Location = new System.Drawing.Point(34, 29);
            this.checkBox_is_flange.Name = "checkBox_is_flange";
            this.checkBox_is_flange.Size = new System.Drawing.Size(168, 16);
            this.checkBox_is_flange.TabIndex = 16;
            this.checkBox_is_flange.Text = "是否装有出厂标配转接法兰";
            this.checkBox_is_flange.UseVisualStyleBackColor = true;
            this.checkBox_is_flange.CheckedChanged += new System.EventHandler(this.checkBox_is_flange_CheckedChanged);
            // 
            // btn_addloadComponent
            // 
            this.btn_addloadComponent.Location = new System.Drawing.Point(446, 18);
            this.btn_addloadComponent.Name = "btn_addloadComponent";
            this.btn_addloadComponent.Size = new System.Drawing.Size(131, 36);
            this.btn_addloadComponent.TabIndex = 17;
            this.btn_addloadComponent.Text = "添加负载组件";
            this.btn_addloadComponent.UseVisualStyleBackColor = true;
            this.btn_addloadComponent.Click += new System.EventHandler(this.btn_addloadComponent_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Location = new System.Drawing.Point(12, 75);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(590, 301);
            this.panel1.TabIndex = 18;
            // 
            // checkBox_open_torque_detection
            // 
            this.checkBox_open_torque_detection.AutoSize = true;
            this.checkBox_open_torque_detection.Location = new System.Drawing.Point(252, 29);
            this.checkBox_open_torque_detection.Name = "checkBox_open_torque_detection";
            this.checkBox_open_torque_detection.Size = new System.Drawing.Size(96, 16);
            this.checkBox_open_torque_detection.TabIndex = 19;
            this.checkBox_open_torque_detection.Text = "开启力矩检测";
            this.checkBox_open_torque_detection.UseVisualStyleBackColor = true;
            this.checkBox_open_torque_detection.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // LoadParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.PeachPuff;
            this.ClientSize = new System.Drawing.Size(614, 459);
            this.Controls.Add(this.checkBox_open_torque_detection);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btn_addloadComponent);
            this.Controls.Add(this.checkBox_is_flange);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LoadParameters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LoadParameters";
            this.Load += new System.EventHandler(this.LoadParameters_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button Btn_Cancel;
        private System.Windows.Forms.Button Btn_Ok;
        private System.Windows.Forms.CheckBox checkBox_is_flange;
        private System.Windows.Forms.Button btn_addloadComponent;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBox_open_torque_detection;
    }
}
