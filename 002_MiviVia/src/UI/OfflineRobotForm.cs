/*
 * Gives remote control over a robot program over UDP: the form downloads a process file, sends
 * init, start, stop and reload commands, and switches passthrough and data-upload modes. Each
 * command goes out through set_send or get_send, which show the command in a status label, send it
 * on the shared UDPSend connection, wait 500 ms and read one reply. The init flag separates
 * startup, when the checkboxes are filled from the device's reported state, from user clicks,
 * which send commands. The socket lives for the form's lifetime and is closed when the form
 * closes.
 */
using MiviVia.BaseClass;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MiviVia.UI
{
    public class OfflineRobotForm : Form
    {
        public string FileName = "";
        public string ProcessData_json = "";
        public int Port;
        public string Ip = "";
        /// <summary>
        /// Stays false while the constructor sets the checkboxes, so those programmatic changes do
        /// not send set commands back to the device.
        /// </summary>
        public bool init = false;
        public UDPSend udpsend;

        private ProgressBar progressBar_Data;
        private CheckBox checkBox_passthough;
        private Button DownProcess;
        private GroupBox groupBox1;
        private Button but_stop;
        private Button but_start;
        private Button but_init;
        private Button but_reload;
        private Button IP_init;
        private CheckBox checkBox_upload;
        private Label label_state;

        /// <summary>
        /// The UDPSend must exist before the two state queries, and those queries run before init
        /// becomes true, so the CheckedChanged handlers they trigger only update button states and
        /// do not send commands.
        /// </summary>
        public OfflineRobotForm(string filename, string ProcessData, string ip, int port)
        {
            this.FileName = filename;
            this.ProcessData_json = ProcessData;
            this.Ip = ip;
            this.Port = port;
            udpsend = new UDPSend(this.Ip, this.Port);
            InitializeComponent();
            this.checkBox_passthough.Checked = get_send("R-getpassthroughstate", true);
            this.checkBox_upload.Checked = get_send("R-getuploadstate", true);
            System.Threading.Thread.Sleep(100);
            init = true;
        }

        /// <summary>
        /// Sends "F-start", the file name and the byte count, then the UTF-8 data in 1024-byte
        /// chunks, each of which must be answered "ok", then the remainder and "F-end". For 2500
        /// bytes: two full chunks cover offsets 0 to 2047 and the final chunk carries 452 bytes
        /// from offset 2048; for 2048 bytes the final chunk is empty but is still sent. Replies to
        /// the set_send calls do not stop the transfer.
        /// </summary>
        private void DownProcess_Click(object sender, EventArgs e)
        {
            this.progressBar_Data.Value = 0;
            string text = this.ProcessData_json;
            this.set_send("F-start");
            this.set_send(this.FileName);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
            // The progress bar is measured in bytes, so adding each chunk length brings it exactly
            // to the maximum.
            this.progressBar_Data.Maximum = bytes.Length;
            this.set_send(bytes.Length.ToString());
            for (int i = 0; i < bytes.Length / 1024; i++)
            {
                byte[] array = new byte[1024];
                for (int j = 0; j < 1024; j++)
                {
                    array[j] = bytes[i * 1024 + j];
                }
                this.udpsend.SendMessage(array);
                if (this.udpsend.ReadString() != "ok")
                {
                    System.Console.WriteLine("failure");
                    return;
                }
                this.progressBar_Data.Value += 1024;
                System.Threading.Thread.Sleep(100);
            }
            byte[] array2 = new byte[bytes.Length % 1024];
            for (int k = 0; k < array2.Length; k++)
            {
                array2[k] = bytes[bytes.Length / 1024 * 1024 + k];
            }
            this.udpsend.SendMessage(array2);
            if (this.udpsend.ReadString() != "ok")
            {
                System.Console.WriteLine("failure");
                return;
            }
            this.progressBar_Data.Value += array2.Length;
            System.Threading.Thread.Sleep(100);
            this.set_send("F-end");
            System.Threading.Thread.Sleep(1000);
            MessageBox.Show("下载文件成功！");
        }

        private void but_init_Click(object sender, EventArgs e)
        {
            this.set_send("P-init");
        }

        private void but_start_Click(object sender, EventArgs e)
        {
            this.set_send("P-start");
        }

        private void but_stop_Click(object sender, EventArgs e)
        {
            this.set_send("P-stop");
        }

        private void but_reload_Click(object sender, EventArgs e)
        {
            this.set_send("P-reloaddata");
        }

        private void OfflineRobotForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.udpsend != null)
            {
                this.udpsend.Close();
            }
        }

        private void IP_init_Click(object sender, EventArgs e)
        {
            this.set_send("R-initipaddress");
        }

        /// <summary>
        /// Passthrough mode disables init, start and stop. Turning it off while upload is checked
        /// restarts upload by closing it, waiting 3 seconds and reopening it. The states returned
        /// by get_send are not used here.
        /// </summary>
        private void checkBox_passthough_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_passthough.Checked)
            {
                this.but_init.Enabled = false;
                this.but_start.Enabled = false;
                this.but_stop.Enabled = false;
                if (!init)
                    return;
                this.set_send("R-setpassthroughopen");
                this.get_send("R-getpassthroughstate", true);
            }
            else
            {
                this.but_init.Enabled = true;
                this.but_start.Enabled = true;
                this.but_stop.Enabled = true;
                if (!init)
                    return;
                this.set_send("R-setpassthroughclose");
                this.get_send("R-getpassthroughstate", true);
                if (this.checkBox_upload.Checked == true)
                {
                    this.set_send("R-setuploadclose");
                    this.get_send("R-getuploadstate", false);
                    System.Threading.Thread.Sleep(3000);
                    this.set_send("R-setuploadopen");
                    this.get_send("R-getuploadstate", true);
                }
            }
        }

        /// <summary>
        /// Only the checkbox's new state is sent; the state that get_send returns is not compared
        /// with it.
        /// </summary>
        private void checkBox_upload_CheckedChanged(object sender, EventArgs e)
        {
            if (!init)
                return;
            if (this.checkBox_upload.Checked)
            {
                this.set_send("R-setuploadopen");
                this.get_send("R-getuploadstate", true);
            }
            else
            {
                this.set_send("R-setuploadclose");
                this.get_send("R-getuploadstate", false);
            }
        }

        /// <summary>
        /// The Refresh calls repaint the label at once, since the UI thread is blocked by the 500
        /// ms sleep and the reply read. Any reply other than "ok" shows "Set failed" in red.
        /// </summary>
        private void set_send(string com)
        {
            this.label_state.Text = com;
            this.label_state.Refresh();
            this.udpsend.SendMessage(com);
            System.Threading.Thread.Sleep(500);
            if (this.udpsend.ReadString() != "ok")
            {
                this.label_state.ForeColor = Color.Red;
                this.label_state.Text = "Set failed";
                System.Console.WriteLine("failure");
                return;
            }
            this.label_state.ForeColor = Color.Green;
            this.label_state.Text = "ok";
            this.label_state.Refresh();
        }

        /// <summary>
        /// Returns false when the reply is "receive timeout"; otherwise it returns the reply parsed
        /// as a bool whatever state was passed in, since state is flipped whenever it differs. For
        /// example, state true and reply "False" gives false. Reply text that is neither "True" nor
        /// "False" makes bool.Parse throw FormatException.
        /// </summary>
        private bool get_send(string com, bool state)
        {
            this.label_state.Text = com;
            this.label_state.Refresh();
            this.udpsend.SendMessage(com);
            System.Threading.Thread.Sleep(500);
            string text = this.udpsend.ReadString();
            if (text == "receive timeout")
            {
                this.label_state.ForeColor = Color.Red;
                this.label_state.Text = text;
                this.label_state.Refresh();
                return false;
            }
            if (bool.Parse(text) != state)
            {
                state = !state;
            }
            this.label_state.ForeColor = Color.Green;
            this.label_state.Text = "ok";
            System.Console.WriteLine("ok");
            this.label_state.Refresh();
            return state;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.progressBar_Data = new System.Windows.Forms.ProgressBar();
            this.checkBox_passthough = new System.Windows.Forms.CheckBox();
            this.DownProcess = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_upload = new System.Windows.Forms.CheckBox();
            this.but_reload = new System.Windows.Forms.Button();
            this.but_stop = new System.Windows.Forms.Button();
            this.but_start = new System.Windows.Forms.Button();
            this.but_init = new System.Windows.Forms.Button();
            this.IP_init = new System.Windows.Forms.Button();
            this.label_state = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar_Data
            // 
            this.progressBar_Data.Location = new System.Drawing.Point(2, 207);
            this.progressBar_Data.Name = "progressBar_Data";
            this.progressBar_Data.Size = new System.Drawing.Size(467, 33);
            this.progressBar_Data.TabIndex = 0;
            // 
            // checkBox_passthough
            // 
            this.checkBox_passthough.AutoSize = true;
            this.checkBox_passthough.Location = new System.Drawing.Point(335, 37);
            this.checkBox_passthough.Name = "checkBox_passthough";
            this.checkBox_passthough.Size = new System.Drawing.Size(112, 24);
            this.checkBox_passthough.TabIndex = 1;
            this.checkBox_passthough.Text = "切换透传";
            this.checkBox_passthough.UseVisualStyleBackColor = true;
            this.checkBox_passthough.CheckedChanged += new System.EventHandler(this.checkBox_passthough_CheckedChanged);
            // 
            // DownProcess
            // 
            this.DownProcess.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.DownProcess.Location = new System.Drawing.Point(2, 167);
            this.DownProcess.Name = "DownProcess";
            this.DownProcess.Size = new System.Drawing.Size(467, 34);
            this.DownProcess.TabIndex = 2;
            this.DownProcess.Text = "下载流程文件";
            this.DownProcess.UseVisualStyleBackColor = false;
            this.DownProcess.Click += new System.EventHandler(this.DownProcess_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox_upload);
            this.groupBox1.Controls.Add(this.but_reload);
            this.groupBox1.Controls.Add(this.checkBox_passthough);
            this.groupBox1.Controls.Add(this.but_stop);
            this.groupBox1.Controls.Add(this.but_start);
            this.groupBox1.Controls.Add(this.but_init);
            this.groupBox1.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(2, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(467, 149);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "脱机手臂流程远程控制";
            // 
            // checkBox_upload
            // 
            this.checkBox_upload.AutoSize = true;
            this.checkBox_upload.Location = new System.Drawing.Point(335, 91);
            this.checkBox_upload.Name = "checkBox_upload";
            this.checkBox_upload.Size = new System.Drawing.Size(112, 24);
            this.checkBox_upload.TabIndex = 4;
            this.checkBox_upload.Text = "上传数据";
            this.checkBox_upload.UseVisualStyleBackColor = true;
            this.checkBox_upload.CheckedChanged += new System.EventHandler(this.checkBox_upload_CheckedChanged);
            // 
            // but_reload
            // 
            this.but_reload.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.but_reload.Location = new System.Drawing.Point(184, 25);
            this.but_reload.Name = "but_reload";
            this.but_reload.Size = new System.Drawing.Size(113, 36);
            this.but_reload.TabIndex = 4;
            this.but_reload.Text = "重载数据";
            this.but_reload.UseVisualStyleBackColor = false;
            this.but_reload.Click += new System.EventHandler(this.but_reload_Click);
            // 
            // but_stop
            // 
            this.but_stop.BackColor = System.Drawing.Color.Red;
            this.but_stop.Location = new System.Drawing.Point(184, 91);
            this.but_stop.Name = "but_stop";
            this.but_stop.Size = new System.Drawing.Size(113, 36);
            this.but_stop.TabIndex = 2;
            this.but_stop.Text = "停止运行";
            this.but_stop.UseVisualStyleBackColor = false;
            this.but_stop.Click += new System.EventHandler(this.but_stop_Click);
            // 
            // but_start
            // 
            this.but_start.BackColor = System.Drawing.Color.Lime;
            this.but_start.Location = new System.Drawing.Point(22, 91);
            this.but_start.Name = "but_start";
            this.but_start.Size = new System.Drawing.Size(115, 36);
            this.but_start.TabIndex = 1;
            this.but_start.Text = "开始运行";
            this.but_start.UseVisualStyleBackColor = false;
            this.but_start.Click += new System.EventHandler(this.but_start_Click);
            // 
            // but_init
            // 
            this.but_init.Location = new System.Drawing.Point(22, 29);
            this.but_init.Name = "but_init";
            this.but_init.Size = new System.Drawing.Size(115, 36);
            this.but_init.TabIndex = 0;
            this.but_init.Text = "初始化";
            this.but_init.UseVisualStyleBackColor = true;
            this.but_init.Click += new System.EventHandler(this.but_init_Click);
            // 
            // IP_init
            // 
            this.IP_init.Location = new System.Drawing.Point(301, 3);
            this.IP_init.Name = "IP_init";
            this.IP_init.Size = new System.Drawing.Size(75, 36);
            this.IP_init.TabIndex = 5;
            this.IP_init.Text = "IP";
            this.IP_init.UseVisualStyleBackColor = true;
            this.IP_init.Visible = false;
            this.IP_init.Click += new System.EventHandler(this.IP_init_Click);
            // 
            // label_state
            // 
            this.label_state.AutoSize = true;
            this.label_state.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_state.Location = new System.Drawing.Point(12, 244);
            this.label_state.Name = "label_state";
            this.label_state.Size = new System.Drawing.Size(93, 20);
            this.label_state.TabIndex = 5;
            this.label_state.Text = "响应状态";
            // 
            // OfflineRobotForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(473, 273);
            this.Controls.Add(this.IP_init);
            this.Controls.Add(this.label_state);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.DownProcess);
            this.Controls.Add(this.progressBar_Data);
            this.Name = "OfflineRobotForm";
            this.Text = "OfflineRobot";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OfflineRobotForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
