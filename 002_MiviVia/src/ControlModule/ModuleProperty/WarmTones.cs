using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;

namespace MiviVia.ControlModule.ModuleProperty
{
    /// <summary>
    /// 设置暖色模块属性
    /// </summary>
    public  class WarmTones
    {
        /// <summary>
        /// 无参构造
        /// </summary>
        public WarmTones()
        { 
        }

        /// <summary>
        /// 开始模块背景色
        /// </summary>
        public static Color StartMoudleColor = System.Drawing.Color.FromArgb(234, 210, 216);
        /// <summary>
        /// 位置
        /// </summary>
        public static Color PositionMoudleColor = System.Drawing.Color.FromArgb(168, 120, 134);
        /// <summary>
        /// 料盘
        /// </summary>
        public static Color PalletMoudleColor = System.Drawing.Color.FromArgb(122, 114, 125);
        /// <summary>
        /// 输出
        /// </summary>
        public static Color OutputMoudleColor = System.Drawing.Color.FromArgb(152, 85, 92);
        /// <summary>
        /// Efg模块
        /// </summary>
        public static Color EFGMoudleColor = System.Drawing.Color.FromArgb(166, 153, 144);
        /// <summary>
        /// 延时
        /// </summary>
        public static Color DelayOrVarMoudleColor = System.Drawing.Color.FromArgb(181, 179, 166);
        /// <summary>
        /// 如果，否则
        /// </summary>
        public static Color ClientMoudleColor = System.Drawing.Color.FromArgb(215, 175, 184);
        /// <summary>
        /// 脚本
        /// </summary>
        public static Color PythonScriptMoudleColor = System.Drawing.Color.FromArgb(126, 145, 123);
        /// <summary>
        /// 串口
        /// </summary>
        public static Color SerialPortMoudleColor = System.Drawing.Color.FromArgb(102, 100, 123);
        /// <summary>
        /// 组合
        /// </summary>
        public static Color CombineMoudleColor = System.Drawing.Color.FromArgb(138, 150, 175);
        /// <summary>
        /// 重置位置
        /// </summary>
        public static Color ResetMoudleColor = System.Drawing.Color.FromArgb(165, 127, 127);
        /// <summary>
        /// 结束模块
        /// </summary>
        public static Color EndMoudleColor = System.Drawing.Color.FromArgb(105,84,89);
        /// <summary>
        /// 暂定
        /// </summary>
        public static Color PauseMoudleColor = System.Drawing.Color.FromArgb(222, 200, 183);
        /// <summary>
        /// 条件
        /// </summary>
        public static Color ConditonMoudleColor = System.Drawing.Color.FromArgb(176, 176, 181);
        /// <summary>
        /// 暂定二
        /// </summary>
        public static Color MoudleColor_tmp_two = System.Drawing.Color.FromArgb(223, 208, 225);
        /// <summary>
        /// 暂定三
        /// </summary>
        public static Color MoudleColor_tmp_three = System.Drawing.Color.FromArgb(199, 186, 167);

    }
}
