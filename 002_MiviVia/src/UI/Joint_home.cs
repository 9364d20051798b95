/*
 * Dialog that sends a single-joint homing command to an arm chosen by numeric ID. On load it
 * checks the network port through TcpserverEx.net_port_initial and warns if that does not return
 * 1, but the form stays open. The four joint buttons share one click handler, which validates the
 * ID text, then in control-module mode fetches the arm for that ID and calls joint_home with the
 * joint number of the pressed button.
 */
using ControlBeanExDll;
using MiviVia.ControlModule.MyControl;
using MiviVia.Lang;
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TcpserverExDll;

namespace MiviVia.UI
{
    /// <summary>
    /// Joint_home:机械臂关节回零-设置界面。
    /// </summary>
    public partial class Joint_home : Form
    {
        /// <summary>
        /// Set by the constructor but replaced on each control-module click by the arm looked up
        /// from the typed ID.
        /// </summary>
        public ControlBeanEx robot; //机械臂实例化
        private String Type; //判断调用模块

        //初始化语言显示。
        public Joint_home(ControlBeanEx ROBOT, String type)
        {
            InitializeComponent();

            this.robot = ROBOT;
            this.Type = type;

            backgroundImage(this, @"picture/property-3.png");
            backgroundImage(this.but_close, @"picture/close.png");
            
            this.label1.Text = MultiLanguage.LoadSingle("Joint_homeforms", "RobotID", MultiLanguage.GetDefaultLanguage());
            this.label2.Text = MultiLanguage.LoadSingle("Joint_homeforms", "Tip", MultiLanguage.GetDefaultLanguage());
            // The localized Joint text is used as a format string with the joint number as its
            // first argument.
            this.but_joint_home_one.Text = String.Format(MultiLanguage.LoadSingle("Joint_homeforms", "Joint", MultiLanguage.GetDefaultLanguage()), 1);
            this.but_joint_home_two.Text = String.Format(MultiLanguage.LoadSingle("Joint_homeforms", "Joint", MultiLanguage.GetDefaultLanguage()), 2);
            this.but_joint_home_three.Text = String.Format(MultiLanguage.LoadSingle("Joint_homeforms", "Joint", MultiLanguage.GetDefaultLanguage()), 3);
            this.but_joint_home_four.Text = String.Format(MultiLanguage.LoadSingle("Joint_homeforms", "Joint", MultiLanguage.GetDefaultLanguage()), 4);
            
        }
        //图片的选择以及圆角设置。
        private void backgroundImage(Control obj, string Path)
        {
            Image Img;
            Bitmap myImageB;

            Img = Image.FromFile(Path);
            myImageB = new Bitmap(Img, Img.Width, Img.Height);
            BitmapRegion.CreateControlRegion(obj, myImageB);
        }
        /// <summary>
        /// 设置关节回零，根据机械臂ID进行判断。
        /// </summary>
        private void but_joint_home_Click(object sender, EventArgs e)
        {
            // The pattern also matches an empty string, so the trimmed-empty check before it is
            // what rejects blank input; text with spaces, such as " 3", fails the pattern.
            Regex r = new Regex("^[0-9]*$");
            if (this.textBox_id.Text.Trim() == String.Empty)
            {
                MessageBox.Show(MultiLanguage.LoadSingle("Joint_homeforms", "Messageone", MultiLanguage.GetDefaultLanguage()));
            }
            else if (!r.IsMatch(this.textBox_id.Text))
            {
                MessageBox.Show(MultiLanguage.LoadSingle("Joint_homeforms", "Messagetwo", MultiLanguage.GetDefaultLanguage()));
            }
            //控制模块
            else if (this.Type == "controlmodule")
            {
                // Only digits reach here, but a value too large for int makes int.Parse throw.
                this.robot = TcpserverEx.get_robot(int.Parse(this.textBox_id.Text));
                Button s = (Button)sender;
                // The joint number comes from the pressed button's designer name, e.g.
                // but_joint_home_three gives joint 3; a name not listed sends nothing.
                switch (s.Name.ToString())
                {
                    case "but_joint_home_one":
                        this.robot.joint_home(1);
                        break;
                    case "but_joint_home_two":
                        this.robot.joint_home(2);
                        break;
                    case "but_joint_home_three":
                        this.robot.joint_home(3);
                        break;
                    case "but_joint_home_four":
                        this.robot.joint_home(4);
                        break;
                }
            }
            // 编程模块
            else if (this.Type == "programmingmodule")
            {

            }
        }

        private void Joint_home_Load(object sender, EventArgs e)
        {
            if (TcpserverEx.net_port_initial() != 1)
            {
                MessageBox.Show(MultiLanguage.LoadSingle("Joint_homeforms", "Messagethree", MultiLanguage.GetDefaultLanguage()));
            }

        }
        //关闭该界面
        private void but_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
