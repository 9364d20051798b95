using System.Windows.Forms;
using System.Drawing;
namespace MiviVia.ControlModule.ModuleProperty
{
   /// <summary>
   /// 模块样式属性设置
   /// </summary>
    public class MoudleStyle
    {
        /// <summary>
        /// 无参构造
        /// </summary>
        public MoudleStyle()
        { }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public static Color ForeColor = System.Drawing.Color.FromArgb(255,255,255);
    }
}
