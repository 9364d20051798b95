/*
 * Shows one load's four parameters as label and up-down pairs in a group box and writes each edit
 * straight back into its LoadPara. Row i reads para_value[i]. Row 1 is shown times 10000 and
 * stored back times 0.0001, so 0.005 appears as 50.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiviVia.ControlModule.ModuleProperty;

namespace MiviVia.UI
{
    public partial class LoadComponent : UserControl
    {
        public LoadComponent(LoadPara loadPara)
        {
            InitializeComponent();
            this.loadPara = loadPara; 
        }
        public LoadPara loadPara;

        private string[] _ControlName = new string[] { "质量（kg）", "以质心为坐标系的转动惯量（(10^-4)*Izz/kg*mm^2）", "质心到R轴法兰盘中心水平距离(mm)", "关节回零时，法兰盘中心到质心射线的角度（deg）" };
        public string[] ControlName
        {
            get { return _ControlName; }
            set
            {
                _ControlName = value;
            }
        }
        /// <summary>
        /// Runs when the control is first shown, so para_value needs four entries by then. The
        /// up-downs keep the default 0–100 range, so a larger value, after any scaling, throws on
        /// assignment.
        /// </summary>
        private void LoadComponent_Load(object sender, EventArgs e)
        {
            groupBox1.Text = loadPara.name;
            groupBox1.Controls.Clear();
            for (int i = 0; i < 4; i++)
            {
                Label lab = new Label();
                lab.Text = _ControlName[i];
                lab.Name = "label" + 1;
                lab.Width = 275;
                lab.Location = new Point(40, 50 + i * 40);
                groupBox1.Controls.Add(lab);
                NumericUpDown num = new NumericUpDown();
                num.DecimalPlaces = 4;
                num.MouseWheel += new MouseEventHandler(Num_DiscountAmount_MouseWheel);
                // The trailing digit of this name is the only link back to the para_value index in
                // numericUpDown_ValueChanged.
                num.Name = "numericUpDown" + i;
                if (i == 1)
                {
                    num.Value = (decimal)loadPara.para_value[i] * 10000; ;
                }
                else
                {
                    num.Value = (decimal)loadPara.para_value[i];
                }
                num.Location = new Point(320, 45 + i * 40);
                // Subscribed after Value is set, so the initial fill does not write back.
                num.ValueChanged += numericUpDown_ValueChanged;

                groupBox1.Controls.Add(num);
            }
        }
        /// <summary>
        /// "numericUpDown1" cut to its last character gives index 1, so an entry of 50 stores 50 *
        /// 0.0001 = 0.005.
        /// </summary>
        void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown number = (NumericUpDown)sender;
            if (int.Parse(number.Name.Remove(0, number.Name.Length - 1)) == 1)
            {
                loadPara.para_value[int.Parse(number.Name.Remove(0, number.Name.Length - 1))] = (float)number.Value*0.0001f;
            }
            else
            {
                loadPara.para_value[int.Parse(number.Name.Remove(0, number.Name.Length - 1))] = (float)number.Value;
            }

        }
        /// <summary>
        /// Marking the wheel event handled stops scrolling from changing the value.
        /// </summary>
        void Num_DiscountAmount_MouseWheel(object sender, MouseEventArgs e)
        {
            HandledMouseEventArgs h = e as HandledMouseEventArgs;
            if (h != null)
            {
                h.Handled = true;
            }
        }
           
    }
}
