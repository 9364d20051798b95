/*
 * Gives module labels rounded corners: each label Paint handler builds a path with DrawRoundRect
 * from the label's current size and sets it as the label's Region, so anything outside the corners
 * is cut off.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {

        #region 显示为label的模块显示设置

        private void label_Module_Paint_Part(object sender, PaintEventArgs e)
        {
            //设置控件的圆角区域
            Label control_h = (Label)sender;
            Pen objPen = new Pen(Color.OrangeRed, 4);
            GraphicsPath buttonPath = DrawRoundRect(0, 0, control_h.Width, control_h.Height, 14);
            // The Region is rebuilt on every paint, so a resized label gets corners that fit its
            // new size.
            control_h.Region = new Region(buttonPath);
        }

        private void label_Module_Paint(object sender, PaintEventArgs e)
        {
            //设置控件的圆角区域
            Label control_h = (Label)sender;
            Pen objPen = new Pen(Color.Black, 4);
            GraphicsPath buttonPath = DrawRoundRect(0, 0, control_h.Width, control_h.Height, 14);
            control_h.Region = new Region(buttonPath);
        }


        //GraphicsPath相对位置
        public static GraphicsPath DrawRoundRect(int x, int y, int width, int height, int radius)
        {
            GraphicsPath buttonPath = new GraphicsPath();
            // Each arc sits in a box radius pixels square, so the corner curve radius is half of
            // radius; for a 100x40 label the boxes sit at (0,0), (86,0), (86,26) and (0,26).
            buttonPath.AddArc(x, y, radius, radius, 180, 90);
            buttonPath.AddArc(width - radius, y, radius, radius, 270, 90);
            buttonPath.AddArc(width - radius, height - radius, radius, radius, 0, 90);
            buttonPath.AddArc(x, height - radius, radius, radius, 90, 90);
            // Closing the figure draws the left edge from the last arc back to the first.
            buttonPath.CloseAllFigures();
            return buttonPath;
        }

        #endregion
    }
}
