/*
 * Shapes a Windows Forms control to the visible part of a bitmap. The top-left pixel's colour
 * counts as transparent, and every other pixel goes into a GraphicsPath that becomes the control's
 * Region. CreateControlRegion sizes the control to the bitmap, sets the bitmap as background image
 * and applies the region to forms, buttons, text boxes and progress bars; other control types are
 * only resized.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;

namespace MiviVia.ControlModule.MyControl
{
    public class BitmapRegion
    {
        public BitmapRegion()
        {
        }

        public static void CreateControlRegion(Control control, Bitmap bitmap)
        {
            if (control == null || bitmap == null)
                return;
            control.Width = bitmap.Width;
            control.Height = bitmap.Height;
            // A form is made 15 pixels wider and 35 taller than the bitmap and loses its border,
            // while its region still follows the bitmap's pixels.
            if (control is Form)
            {
                Form form = (Form)control;
                form.Width = form.Width + 15;
                form.Height = form.Height + 35;
                form.FormBorderStyle = FormBorderStyle.None;
                form.BackgroundImage = bitmap;
                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);
                form.Region = new Region(graphicsPath);
            }
            else if (control is Button)
            {
                Button button = (Button)control;
                // Text is cleared so only the image shows.
                button.Text = "";
                button.Cursor = Cursors.Hand;
                button.BackgroundImage = bitmap;
                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);
                button.Region = new Region(graphicsPath);
     
            }
            else if (control is TextBox)
            {
                TextBox textBox = (TextBox)control;
                textBox.Text = "";
                textBox.Cursor = Cursors.Hand;
                textBox.BackgroundImage = bitmap;
                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);
                textBox.Region = new Region(graphicsPath);
            }
            else if (control is ProgressBar)
            {
                ProgressBar progressBar = (ProgressBar)control;
                progressBar.Text = "";
                progressBar.Cursor = Cursors.Hand;
                progressBar.BackgroundImage = bitmap;
                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);
                progressBar.Region = new Region(graphicsPath);
            }

        }
        private static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            // Key colour for transparency. Each row is scanned for runs of other colours, and each
            // run becomes a one-pixel-tall rectangle. Example: a row key, key, A, B, key gives a
            // rectangle at x 2 with width 2.
            Color color = bitmap.GetPixel(0, 0);
            int curWidth = 0;
            for (int y = 0; y < bitmap.Height; ++y)
            {
                curWidth = 0;
                for (int x = 0; x < bitmap.Width; ++x)
                {
                    if (bitmap.GetPixel(x, y) != color)
                    {
                        curWidth = x;
                        int xp = x;
                        xp = curWidth;
                        while (xp < bitmap.Width)
                        {
                            if (bitmap.GetPixel(xp, y) == color)
                                break;
                            ++xp;
                        }
                        graphicsPath.AddRectangle(new Rectangle(curWidth, y, xp - curWidth, 1));
                        // Jumps to the end of the run; the loop's ++x then steps past xp, which is
                        // a key pixel or the row end.
                        x = xp;
                    }
                }
            }
            return graphicsPath;
        }
    }

}
