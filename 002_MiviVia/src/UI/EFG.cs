/*
 * Dialog for choosing an electric gripper model and its open/close stroke and, when opened from
 * the control module with direct control on, sending that choice straight to the arm. The
 * constructor stores the arm, the direct-control flag and the caller's module string, shapes the
 * form and close button from image files, and loads the localized label texts. Clicking the stroke
 * box refills its items for the chosen model, and picking a stroke then calls set_efg_state,
 * provided the arm is connected and initialized. The model must therefore be chosen before the
 * stroke box is clicked.
 */
using ControlBeanExDll;
using MiviVia.ControlModule.MyControl;
using MiviVia.Lang;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiviVia.UI
{
    /// <summary>
    /// EFG：电爪外部设备接口。
    /// </summary>
    public partial class EFG : Form
    {
        /// <summary>
        /// When false, picking a stroke in control-module mode only checks the arm's state and
        /// sends nothing.
        /// </summary>
        private Boolean directcontrol = false; //编程模块的直接控制
        public ControlBeanEx robot; //机械臂实例化
        /// <summary>
        /// Compared with "controlmodule" and "programmingmodule" in the selection handler; any
        /// other value makes that handler do nothing.
        /// </summary>
        private String Type; //判断调用的模块

        //界面初始化，进行语言的显示。
        public EFG(ControlBeanEx Robot, Boolean Directcontrol, String type)
        {
            InitializeComponent();
            this.robot = Robot;
            this.directcontrol = Directcontrol;
            this.Type = type;

            backgroundImage(this, @"picture/property-2.png");
            backgroundImage(this.but_close, @"picture/close.png");

            this.label1.Text = MultiLanguage.LoadSingle("EFGforms", "EFGType", MultiLanguage.GetDefaultLanguage());
            this.label2.Text = MultiLanguage.LoadSingle("EFGforms", "EFGTrip", MultiLanguage.GetDefaultLanguage());
        }

        //图片的选择以及圆角设置。
        private void backgroundImage(Control obj, string Path)
        {
            Image Img;
            Bitmap myImageB;

            // The path is relative, so Image.FromFile resolves it against the working directory
            // and throws if the file is missing, which aborts the constructor.
            Img = Image.FromFile(Path);
            myImageB = new Bitmap(Img, Img.Width, Img.Height);
            BitmapRegion.CreateControlRegion(obj, myImageB);
        }

        /// <summary>
        /// 外界设备接口加载。
        /// </summary>
        private void EFG_Load(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// 选择夹爪类型与行程确定之后进行拼接。
        /// </summary>
        /// <returns></returns>
        private String getEFG()
        {
            String value = String.Empty;
            // Both boxes must hold text; for example EFG-20 with stroke 5 gives "EFG-20,5", while
            // a blank box gives an empty string.
            if (this.comboBox_EFGtype.Text != String.Empty && this.comboBox_EFGstate.Text != String.Empty)
            {
                value = this.comboBox_EFGtype.Text + "," + this.comboBox_EFGstate.Text;
            }
            return value;
        }
        //关闭该界面。
        private void but_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 单击夹爪行程进行选择，如果选择了EFG-8,行程为0或1；如果选择的是EFG-20
        /// 行程就是0到20。
        /// </summary>
        private void comboBox_EFGstate_Click(object sender, EventArgs e)
        {
            // Items are rebuilt on each click so the list follows the model shown at that moment:
            // 2 entries for EFG-8, 21 entries (0 to 20) for EFG-20, none otherwise.
            this.comboBox_EFGstate.Items.Clear();
            if (this.comboBox_EFGtype.Text == "EFG-8")
            {
                this.comboBox_EFGstate.Items.Add(0);
                this.comboBox_EFGstate.Items.Add(1);
            }
            else if (this.comboBox_EFGtype.Text == "EFG-20")
            {
                for (int i = 0; i <= 20; i++)
                {
                    this.comboBox_EFGstate.Items.Add(i);
                }
            }
            else
            {
                MessageBox.Show(MultiLanguage.LoadSingle("EFGforms", "Messageone", MultiLanguage.GetDefaultLanguage()));
            }
        }
        /// <summary>
        /// 控制模块的状态下，选择夹爪类型和行程直接初始化电爪。
        /// </summary>
        private void comboBox_EFGstate_SelectedIndexChanged(object sender, EventArgs e)
        {
            //控制模块
            if (this.Type == "controlmodule")
            {
                // The arm check comes first, so an unconnected or uninitialized arm gets only a
                // message even when direct control is off.
                if (!(this.robot != null && this.robot.is_connected() && this.robot.initial_finish))
                {
                    MessageBox.Show(MultiLanguage.LoadSingle("EFGforms", "Messagetwo", MultiLanguage.GetDefaultLanguage()));
                    return;
                }
                if (this.directcontrol && this.comboBox_EFGtype.Text != String.Empty && this.comboBox_EFGstate.Text != String.Empty)
                {
                    if (this.comboBox_EFGtype.Text == "EFG-8")
                    {
                        // The first argument is the size in the model's name; the stroke text, an
                        // integer from the item list, is parsed as a float, e.g. "12" becomes
                        // 12.0.
                        robot.set_efg_state(8, float.Parse(this.comboBox_EFGstate.Text));
                    }
                    else if (this.comboBox_EFGtype.Text == "EFG-20")
                    {
                        robot.set_efg_state(20, float.Parse(this.comboBox_EFGstate.Text));
                    }
                }
            }
            //编程模块
            else if (this.Type == "programmingmodule")
            {
                
            }
        }
    }
}
