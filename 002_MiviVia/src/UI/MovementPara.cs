/*
 * Shows a borderless dialog for editing one motion command's speed and four per-joint acceleration
 * ratios, and hands the edited values back through a public result object. The caller passes the
 * current values into the constructor, shows the form, and reads returnvalue only after the dialog
 * result is OK, because that object is built only when the OK button is clicked. The joint fields
 * are editable only for the "MoveJ" type. ReturnParaValue is a plain holder whose defaults match
 * the designer defaults of the spin boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MiviVia.ControlModule;
using MiviVia.BaseClass;
using System.Drawing;
using MiviVia.Lang;

namespace MiviVia.UI
{
    public class MovementPara : Form
    {
        
        /// <summary>
        /// Stays null until Btn_Ok_Click runs, so a caller that reads it after any other way of
        /// closing gets null.
        /// </summary>
        public ReturnParaValue returnvalue;
        
        private NumericUpDown SpeedValue;
        private Label SpeedName;
        private Label J1_acc_ratio_Name;
        private NumericUpDown J1_acc_ratio_Value;
        private Label Lab_Tip;
        private Label J3_acc_ratio_Name;
        private Label J4_acc_ratio_Name;
        private Button Btn_Ok;
        private Button Btn_Cancel;
        private Label J2_acc_ratio_Name;
        private NumericUpDown J2_acc_ratio_Value;
        private NumericUpDown J3_acc_ratio_Value;
        private NumericUpDown J4_acc_ratio_Value;

        /// <summary>
        /// The incoming values must lie inside the spin-box ranges set in InitializeComponent
        /// (speed 1 to 1500, each ratio 30 to 220), because NumericUpDown.Value throws
        /// ArgumentOutOfRangeException otherwise; for example a ratio of 25 or a speed of 0 fails
        /// here.
        /// </summary>
        public MovementPara(String type,float Speed,int J1_acc_ratio, int J2_acc_ratio, int J3_acc_ratio, int J4_acc_ratio)
        {
            // Must run first, since every control used below is created inside
            // InitializeComponent.
            InitializeComponent();
            backgroundImage(Btn_Ok, @"picture/close.png");
            backgroundImage(this, @"picture/property-3.png");
            // Replaces the designer caption texts with strings looked up for the default language.
            this.SpeedName.Text = String.Format(MultiLanguage.LoadSingle("MovementParaForms", "SpeedName", MultiLanguage.GetDefaultLanguage()));
            this.J1_acc_ratio_Name.Text = String.Format(MultiLanguage.LoadSingle("MovementParaForms", "J1_acc_ratio_Name", MultiLanguage.GetDefaultLanguage()));
            this.J2_acc_ratio_Name.Text = String.Format(MultiLanguage.LoadSingle("MovementParaForms", "J2_acc_ratio_Name", MultiLanguage.GetDefaultLanguage()));
            this.J3_acc_ratio_Name.Text = String.Format(MultiLanguage.LoadSingle("MovementParaForms", "J3_acc_ratio_Name", MultiLanguage.GetDefaultLanguage()));
            this.J4_acc_ratio_Name.Text = String.Format(MultiLanguage.LoadSingle("MovementParaForms", "J4_acc_ratio_Name", MultiLanguage.GetDefaultLanguage()));
            this.Lab_Tip.Text = String.Format(MultiLanguage.LoadSingle("MovementParaForms", "Lab_Tip", MultiLanguage.GetDefaultLanguage()));

            SpeedValue.Value = (decimal)Speed;
            J1_acc_ratio_Value.Value = (decimal)J1_acc_ratio;
            J2_acc_ratio_Value.Value = (decimal)J2_acc_ratio;
            J3_acc_ratio_Value.Value = (decimal)J3_acc_ratio;
            J4_acc_ratio_Value.Value = (decimal)J4_acc_ratio;

            // For any type other than "MoveJ" the ratio fields are only greyed out, not cleared,
            // so their passed-in values still come back unchanged in returnvalue.
            if (type != "MoveJ")
            {
                J1_acc_ratio_Value.Enabled = false;
                J2_acc_ratio_Value.Enabled = false;
                J3_acc_ratio_Value.Enabled = false;
                J4_acc_ratio_Value.Enabled = false;
            }
        }
         
        /// <summary>
        /// Loads the image from a path relative to the working directory, copies it into a bitmap
        /// of the same size and passes both the control and the bitmap to
        /// BitmapRegion.CreateControlRegion.
        /// </summary>
        private void backgroundImage(Control obj, string Path)
        {
            Image InputImage = System.Drawing.Image.FromFile(Path);
            Bitmap bitmap = new Bitmap(InputImage, InputImage.Width, InputImage.Height);
            MiviVia.ControlModule.MyControl.BitmapRegion.CreateControlRegion(obj, bitmap);
        }

        private void LiftHeight_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The speed keeps its two decimal places through the float cast, while the ratio boxes
        /// have no decimal places, so the int casts lose nothing. Setting DialogResult closes a
        /// modal form.
        /// </summary>
        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            returnvalue = new ReturnParaValue();
            returnvalue.SpeedValue = (float)SpeedValue.Value;
            returnvalue.J1_acc_ratio_Value = (int)J1_acc_ratio_Value.Value;
            returnvalue.J2_acc_ratio_Value = (int)J2_acc_ratio_Value.Value;
            returnvalue.J3_acc_ratio_Value = (int)J3_acc_ratio_Value.Value;
            returnvalue.J4_acc_ratio_Value = (int)J4_acc_ratio_Value.Value;
            this.DialogResult = DialogResult.OK;
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SpeedValue = new System.Windows.Forms.NumericUpDown();
            this.SpeedName = new System.Windows.Forms.Label();
            this.J1_acc_ratio_Name = new System.Windows.Forms.Label();
            this.J1_acc_ratio_Value = new System.Windows.Forms.NumericUpDown();
            this.Lab_Tip = new System.Windows.Forms.Label();
            this.J3_acc_ratio_Name = new System.Windows.Forms.Label();
            this.J4_acc_ratio_Name = new System.Windows.Forms.Label();
            this.Btn_Ok = new System.Windows.Forms.Button();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.J2_acc_ratio_Name = new System.Windows.Forms.Label();
            this.J2_acc_ratio_Value = new System.Windows.Forms.NumericUpDown();
            this.J3_acc_ratio_Value = new System.Windows.Forms.NumericUpDown();
            this.J4_acc_ratio_Value = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.SpeedValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.J1_acc_ratio_Value)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.J2_acc_ratio_Value)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.J3_acc_ratio_Value)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.J4_acc_ratio_Value)).BeginInit();
            this.SuspendLayout();
            // 
            // SpeedValue
            // 
            this.SpeedValue.DecimalPlaces = 2;
            this.SpeedValue.Location = new System.Drawing.Point(195, 37);
            this.SpeedValue.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.SpeedValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SpeedValue.Name = "SpeedValue";
            this.SpeedValue.Size = new System.Drawing.Size(133, 21);
            this.SpeedValue.TabIndex = 1;
            this.SpeedValue.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // SpeedName
            // 
            this.SpeedName.AutoSize = true;
            this.SpeedName.BackColor = System.Drawing.Color.Transparent;
            this.SpeedName.Location = new System.Drawing.Point(12, 37);
            this.SpeedName.Name = "SpeedName";
            this.SpeedName.Size = new System.Drawing.Size(35, 12);
            this.SpeedName.TabIndex = 2;
            this.SpeedName.Text = "速度:";
            // 
            // J1_acc_ratio_Name
            // 
            this.J1_acc_ratio_Name.AutoSize = true;
            this.J1_acc_ratio_Name.BackColor = System.Drawing.Color.Transparent;
            this.J1_acc_ratio_Name.Location = new System.Drawing.Point(12, 76);
            this.J1_acc_ratio_Name.Name = "J1_acc_ratio_Name";
            this.J1_acc_ratio_Name.Size = new System.Drawing.Size(89, 12);
            this.J1_acc_ratio_Name.TabIndex = 5;
            this.J1_acc_ratio_Name.Text = "轴1加速度(%)：";
            // 
            // J1_acc_ratio_Value
            // 
            this.J1_acc_ratio_Value.Location = new System.Drawing.Point(195, 76);
            this.J1_acc_ratio_Value.Maximum = new decimal(new int[] {
            220,
            0,
            0,
            0});
            this.J1_acc_ratio_Value.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.J1_acc_ratio_Value.Name = "J1_acc_ratio_Value";
            this.J1_acc_ratio_Value.Size = new System.Drawing.Size(133, 21);
            this.J1_acc_ratio_Value.TabIndex = 4;
            this.J1_acc_ratio_Value.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // Lab_Tip
            // 
            this.Lab_Tip.BackColor = System.Drawing.Color.Transparent;
            this.Lab_Tip.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lab_Tip.ForeColor = System.Drawing.Color.Black;
            this.Lab_Tip.Location = new System.Drawing.Point(11, 239);
            this.Lab_Tip.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lab_Tip.Name = "Lab_Tip";
            this.Lab_Tip.Size = new System.Drawing.Size(318, 147);
            this.Lab_Tip.TabIndex = 6;
            this.Lab_Tip.Text = "温馨提示：机械臂根据抬高高度值\r\n(相对于托盘4端点的Z轴坐标)和\r\n所需要的层数，再根据方向来执行多" +
    "\r\n层托盘放量逻辑。\r\n";
            // 
            // J3_acc_ratio_Name
            // 
            this.J3_acc_ratio_Name.AutoSize = true;
            this.J3_acc_ratio_Name.BackColor = System.Drawing.Color.Transparent;
            this.J3_acc_ratio_Name.Location = new System.Drawing.Point(12, 163);
            this.J3_acc_ratio_Name.Name = "J3_acc_ratio_Name";
            this.J3_acc_ratio_Name.Size = new System.Drawing.Size(89, 12);
            this.J3_acc_ratio_Name.TabIndex = 7;
            this.J3_acc_ratio_Name.Text = "轴3加速度(%)：";
            // 
            // J4_acc_ratio_Name
            // 
            this.J4_acc_ratio_Name.AutoSize = true;
            this.J4_acc_ratio_Name.BackColor = System.Drawing.Color.Transparent;
            this.J4_acc_ratio_Name.Location = new System.Drawing.Point(12, 206);
            this.J4_acc_ratio_Name.Name = "J4_acc_ratio_Name";
            this.J4_acc_ratio_Name.Size = new System.Drawing.Size(89, 12);
            this.J4_acc_ratio_Name.TabIndex = 9;
            this.J4_acc_ratio_Name.Text = "轴4加速度(%)：";
            // 
            // Btn_Ok
            // 
            this.Btn_Ok.BackColor = System.Drawing.Color.Chartreuse;
            this.Btn_Ok.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Ok.Location = new System.Drawing.Point(307, 0);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(40, 31);
            this.Btn_Ok.TabIndex = 11;
            this.Btn_Ok.UseVisualStyleBackColor = false;
            this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.BackColor = System.Drawing.Color.Red;
            this.Btn_Cancel.Location = new System.Drawing.Point(12, 389);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 31);
            this.Btn_Cancel.TabIndex = 12;
            this.Btn_Cancel.Text = "取消";
            this.Btn_Cancel.UseVisualStyleBackColor = false;
            this.Btn_Cancel.Visible = false;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // J2_acc_ratio_Name
            // 
            this.J2_acc_ratio_Name.AutoSize = true;
            this.J2_acc_ratio_Name.BackColor = System.Drawing.Color.Transparent;
            this.J2_acc_ratio_Name.Location = new System.Drawing.Point(12, 118);
            this.J2_acc_ratio_Name.Name = "J2_acc_ratio_Name";
            this.J2_acc_ratio_Name.Size = new System.Drawing.Size(89, 12);
            this.J2_acc_ratio_Name.TabIndex = 14;
            this.J2_acc_ratio_Name.Text = "轴2加速度(%)：";
            // 
            // J2_acc_ratio_Value
            // 
            this.J2_acc_ratio_Value.Location = new System.Drawing.Point(195, 116);
            this.J2_acc_ratio_Value.Maximum = new decimal(new int[] {
            220,
            0,
            0,
            0});
            this.J2_acc_ratio_Value.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.J2_acc_ratio_Value.Name = "J2_acc_ratio_Value";
            this.J2_acc_ratio_Value.Size = new System.Drawing.Size(133, 21);
            this.J2_acc_ratio_Value.TabIndex = 15;
            this.J2_acc_ratio_Value.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // J3_acc_ratio_Value
            // 
            this.J3_acc_ratio_Value.Location = new System.Drawing.Point(195, 154);
            this.J3_acc_ratio_Value.Maximum = new decimal(new int[] {
            220,
            0,
            0,
            0});
            this.J3_acc_ratio_Value.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.J3_acc_ratio_Value.Name = "J3_acc_ratio_Value";
            this.J3_acc_ratio_Value.Size = new System.Drawing.Size(133, 21);
            this.J3_acc_ratio_Value.TabIndex = 16;
            this.J3_acc_ratio_Value.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // J4_acc_ratio_Value
            // 
            this.J4_acc_ratio_Value.Location = new System.Drawing.Point(195, 197);
            this.J4_acc_ratio_Value.Maximum = new decimal(new int[] {
            220,
            0,
            0,
            0});
            this.J4_acc_ratio_Value.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.J4_acc_ratio_Value.Name = "J4_acc_ratio_Value";
            this.J4_acc_ratio_Value.Size = new System.Drawing.Size(133, 21);
            this.J4_acc_ratio_Value.TabIndex = 17;
            this.J4_acc_ratio_Value.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // MovementPara
            // 
            this.AcceptButton = this.Btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Silver;
            this.CancelButton = this.Btn_Ok;
            this.ClientSize = new System.Drawing.Size(347, 432);
            this.Controls.Add(this.J4_acc_ratio_Value);
            this.Controls.Add(this.J3_acc_ratio_Value);
            this.Controls.Add(this.J2_acc_ratio_Value);
            this.Controls.Add(this.Lab_Tip);
            this.Controls.Add(this.J2_acc_ratio_Name);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_Ok);
            this.Controls.Add(this.J4_acc_ratio_Name);
            this.Controls.Add(this.J3_acc_ratio_Name);
            this.Controls.Add(this.J1_acc_ratio_Name);
            this.Controls.Add(this.J1_acc_ratio_Value);
            this.Controls.Add(this.SpeedName);
            this.Controls.Add(this.SpeedValue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MovementPara";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LiftHeight";
            this.Load += new System.EventHandler(this.LiftHeight_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SpeedValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.J1_acc_ratio_Value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.J2_acc_ratio_Value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.J3_acc_ratio_Value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.J4_acc_ratio_Value)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The cancel button is created hidden, so this handler runs only if that button is made
        /// visible.
        /// </summary>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
           this.Close();
        }

        #endregion
    }

    /// <summary>
    /// Defaults of 100 for speed and 50 for each ratio equal the spin-box defaults in
    /// InitializeComponent.
    /// </summary>
    public class ReturnParaValue
    {
        float _SpeedValue = 100;
        public float SpeedValue
        {
            get { return _SpeedValue; }
            set { _SpeedValue = value; }
        }
        int _J1_acc_ratio_Value = 50;
        public int J1_acc_ratio_Value
        {
            get { return _J1_acc_ratio_Value; }
            set { _J1_acc_ratio_Value = value; }
        }
        int _J2_acc_ratio_Value = 50;
        public int J2_acc_ratio_Value
        {
            get { return _J2_acc_ratio_Value; }
            set { _J2_acc_ratio_Value = value; }
        }
        int _J3_acc_ratio_Value = 50;
        public int J3_acc_ratio_Value
        {
            get { return _J3_acc_ratio_Value; }
            set { _J3_acc_ratio_Value = value; }
        }
        int _J4_acc_ratio_Value = 50;
        public int J4_acc_ratio_Value
        {
            get { return _J4_acc_ratio_Value; }
            set { _J4_acc_ratio_Value = value; }
        }
    }

}
