namespace MiviVia.UI
{
    partial class LiftHeight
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
            this.LiftHeightValue = new System.Windows.Forms.NumericUpDown();
            this.LiftHeightName = new System.Windows.Forms.Label();
            this.LayerName = new System.Windows.Forms.Label();
            this.LayerCountValue = new System.Windows.Forms.NumericUpDown();
            this.Lab_Tip = new System.Windows.Forms.Label();
            this.DrectionName = new System.Windows.Forms.Label();
            this.CB_Direction = new System.Windows.Forms.ComboBox();
            this.CB_StartLayer = new System.Windows.Forms.ComboBox();
            this.StartLayerName = new System.Windows.Forms.Label();
            this.Btn_Ok = new System.Windows.Forms.Button();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.LayerDistanceName = new System.Windows.Forms.Label();
            this.LayerDistance = new System.Windows.Forms.NumericUpDown();
            this.ck_isliftheight = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.LiftHeightValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayerCountValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayerDistance)).BeginInit();
            this.SuspendLayout();
            // 
            // LiftHeightValue
            // 
            this.LiftHeightValue.Location = new System.Drawing.Point(195, 37);
            this.LiftHeightValue.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.LiftHeightValue.Name = "LiftHeightValue";
            this.LiftHeightValue.Size = new System.Drawing.Size(133, 21);
            this.LiftHeightValue.TabIndex = 1;
            // 
            // LiftHeightName
            // 
            this.LiftHeightName.AutoSize = true;
            this.LiftHeightName.BackColor = System.Drawing.Color.Transparent;
            this.LiftHeightName.Location = new System.Drawing.Point(12, 37);
            this.LiftHeightName.Name = "LiftHeightName";
            this.LiftHeightName.Size = new System.Drawing.Size(59, 12);
            this.LiftHeightName.TabIndex = 2;
            this.LiftHeightName.Text = "抬高高度:";
            // 
            // LayerName
            // 
            this.LayerName.AutoSize = true;
            this.LayerName.BackColor = System.Drawing.Color.Transparent;
            this.LayerName.Location = new System.Drawing.Point(12, 76);
            this.LayerName.Name = "LayerName";
            this.LayerName.Size = new System.Drawing.Size(41, 12);
            this.LayerName.TabIndex = 5;
            this.LayerName.Text = "层数：";
            // 
            // LayerCountValue
            // 
            this.LayerCountValue.Location = new System.Drawing.Point(195, 76);
            this.LayerCountValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LayerCountValue.Name = "LayerCountValue";
            this.LayerCountValue.Size = new System.Drawing.Size(133, 21);
            this.LayerCountValue.TabIndex = 4;
            this.LayerCountValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LayerCountValue.ValueChanged += new System.EventHandler(this.LayerCountValue_ValueChanged);
            // 
            // Lab_Tip
            // 
            this.Lab_Tip.BackColor = System.Drawing.Color.Transparent;
            this.Lab_Tip.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lab_Tip.ForeColor = System.Drawing.Color.Black;
            this.Lab_Tip.Location = new System.Drawing.Point(13, 274);
            this.Lab_Tip.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lab_Tip.Name = "Lab_Tip";
            this.Lab_Tip.Size = new System.Drawing.Size(318, 112);
            this.Lab_Tip.TabIndex = 6;
            this.Lab_Tip.Text = "温馨提示：机械臂根据抬高高度值\r\n(相对于托盘4端点的Z轴坐标)和\r\n所需要的层数，再根据方向来执行多\r\n层托盘放量逻辑。\r\n";
            // 
            // DrectionName
            // 
            this.DrectionName.AutoSize = true;
            this.DrectionName.BackColor = System.Drawing.Color.Transparent;
            this.DrectionName.Location = new System.Drawing.Point(12, 163);
            this.DrectionName.Name = "DrectionName";
            this.DrectionName.Size = new System.Drawing.Size(41, 12);
            this.DrectionName.TabIndex = 7;
            this.DrectionName.Text = "方向：";
            // 
            // CB_Direction
            // 
            this.CB_Direction.FormattingEnabled = true;
            this.CB_Direction.Items.AddRange(new object[] {
            "from_down_to_top",
            "from_top_to_down"});
            this.CB_Direction.Location = new System.Drawing.Point(195, 162);
            this.CB_Direction.Name = "CB_Direction";
            this.CB_Direction.Size = new System.Drawing.Size(134, 20);
            this.CB_Direction.TabIndex = 8;
            this.CB_Direction.Text = "from_down_to_top";
            // 
            // CB_StartLayer
            // 
            this.CB_StartLayer.FormattingEnabled = true;
            this.CB_StartLayer.Location = new System.Drawing.Point(195, 205);
            this.CB_StartLayer.Name = "CB_StartLayer";
            this.CB_StartLayer.Size = new System.Drawing.Size(134, 20);
            this.CB_StartLayer.TabIndex = 10;
            // 
            // StartLayerName
            // 
            this.StartLayerName.AutoSize = true;
            this.StartLayerName.BackColor = System.Drawing.Color.Transparent;
            this.StartLayerName.Location = new System.Drawing.Point(12, 206);
            this.StartLayerName.Name = "StartLayerName";
            this.StartLayerName.Size = new System.Drawing.Size(53, 12);
            this.StartLayerName.TabIndex = 9;
            this.StartLayerName.Text = "起始层：";
            // 
            // Btn_Ok
            // 
            this.Btn_Ok.BackColor = System.Drawing.Color.Chartreuse;
            this.Btn_Ok.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Ok.Location = new System.Drawing.Point(305, 0);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(42, 31);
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
            // LayerDistanceName
            // 
            this.LayerDistanceName.AutoSize = true;
            this.LayerDistanceName.BackColor = System.Drawing.Color.Transparent;
            this.LayerDistanceName.Location = new System.Drawing.Point(12, 118);
            this.LayerDistanceName.Name = "LayerDistanceName";
            this.LayerDistanceName.Size = new System.Drawing.Size(53, 12);
            this.LayerDistanceName.TabIndex = 14;
            this.LayerDistanceName.Text = "层间距：";
            // 
            // LayerDistance
            // 
            this.LayerDistance.DecimalPlaces = 2;
            this.LayerDistance.Location = new System.Drawing.Point(196, 118);
            this.LayerDistance.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.LayerDistance.Name = "LayerDistance";
            this.LayerDistance.Size = new System.Drawing.Size(133, 21);
            this.LayerDistance.TabIndex = 13;
            // 
            // ck_isliftheight
            // 
            this.ck_isliftheight.AutoSize = true;
            this.ck_isliftheight.Location = new System.Drawing.Point(16, 244);
            this.ck_isliftheight.Name = "ck_isliftheight";
            this.ck_isliftheight.Size = new System.Drawing.Size(144, 16);
            this.ck_isliftheight.TabIndex = 15;
            this.ck_isliftheight.Text = "是否直接到达托盘点位";
            this.ck_isliftheight.UseVisualStyleBackColor = true;
            // 
            // LiftHeight
            // 
            this.AcceptButton = this.Btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.CancelButton = this.Btn_Ok;
            this.ClientSize = new System.Drawing.Size(347, 432);
            this.Controls.Add(this.ck_isliftheight);
            this.Controls.Add(this.Lab_Tip);
            this.Controls.Add(this.LayerDistanceName);
            this.Controls.Add(this.LayerDistance);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_Ok);
            this.Controls.Add(this.CB_StartLayer);
            this.Controls.Add(this.StartLayerName);
            this.Controls.Add(this.CB_Direction);
            this.Controls.Add(this.DrectionName);
            this.Controls.Add(this.LayerName);
            this.Controls.Add(this.LayerCountValue);
            this.Controls.Add(this.LiftHeightName);
            this.Controls.Add(this.LiftHeightValue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LiftHeight";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LiftHeight";
            this.Load += new System.EventHandler(this.LiftHeight_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LiftHeightValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayerCountValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayerDistance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown LiftHeightValue;
        private System.Windows.Forms.Label LiftHeightName;
        private System.Windows.Forms.Label LayerName;
        private System.Windows.Forms.NumericUpDown LayerCountValue;
        private System.Windows.Forms.Label Lab_Tip;
        private System.Windows.Forms.Label DrectionName;
        private System.Windows.Forms.ComboBox CB_Direction;
        private System.Windows.Forms.ComboBox CB_StartLayer;
        private System.Windows.Forms.Label StartLayerName;
        private System.Windows.Forms.Button Btn_Ok;
        private System.Windows.Forms.Button Btn_Cancel;
        private System.Windows.Forms.Label LayerDistanceName;
        private System.Windows.Forms.NumericUpDown LayerDistance;
        private System.Windows.Forms.CheckBox ck_isliftheight;
    }
}
