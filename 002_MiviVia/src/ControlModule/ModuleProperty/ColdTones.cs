using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;

namespace MiviVia.ControlModule.ModuleProperty
{
    /// <summary>
    /// 设置冷色模式属性
    /// </summary>
    public class ColdTones
    {
        /// <summary>
        /// 无参构造
        /// </summary>
        public ColdTones()
        {
        }

        /// <summary>
        /// 开始模块背景色
        /// </summary>
        public static Color StartMoudleColor = System.Drawing.Color.FromArgb(106, 99, 99);
        /// <summary>
        /// 位置
        /// </summary>
        public static Color PositionMoudleColor = System.Drawing.Color.FromArgb(126, 145, 123);
        /// <summary>
        /// 料盘
        /// </summary>
        public static Color PalletMoudleColor = System.Drawing.Color.FromArgb(151, 163, 145);
        /// <summary>
        /// 输出
        /// </summary>
        public static Color OutputMoudleColor = System.Drawing.Color.FromArgb(183, 194, 186);
        /// <summary>
        /// Efg模块
        /// </summary>
        public static Color EFGMoudleColor = System.Drawing.Color.FromArgb(230, 228, 224);
        /// <summary>
        /// 延时
        /// </summary>
        public static Color DelayOrVarMoudleColor = System.Drawing.Color.FromArgb(193, 195, 193);
        /// <summary>
        /// 如果，否则
        /// </summary>
        public static Color ClientMoudleColor = System.Drawing.Color.FromArgb(146, 149, 146);
        /// <summary>
        /// 脚本
        /// </summary>
        public static Color PythonScriptMoudleColor = System.Drawing.Color.FromArgb(157, 170, 184);
        /// <summary>
        /// 串口
        /// </summary>
        public static Color SerialPortMoudleColor = System.Drawing.Color.FromArgb(138, 150, 175);
        /// <summary>
        /// 组合
        /// </summary>
        public static Color CombineMoudleColor = System.Drawing.Color.FromArgb(176, 176, 181);
        /// <summary>
        /// 重置位置
        /// </summary>
        public static Color ResetMoudleColor = System.Drawing.Color.FromArgb(127, 179, 206);
        /// <summary>
        /// 结束模块
        /// </summary>
        public static Color EndMoudleColor = System.Drawing.Color.FromArgb(89, 179, 205);
        /// <summary>
        /// 暂定一
        /// </summary>
        public static Color MoudleColor_tmp_one = System.Drawing.Color.FromArgb(77, 139, 126);
        /// <summary>
        /// 暂定二
        /// </summary>
        public static Color MoudleColor_tmp_two = System.Drawing.Color.FromArgb(137, 160, 157);
        /// <summary>
        /// 暂定三
        /// </summary>
        public static Color MoudleColor_tmp_three = System.Drawing.Color.FromArgb(152, 180,177);
    }
}
