using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiviVia.Baseclass
{
    /// <summary>
    /// IP entry: four number boxes separated by dots. IpAddress is the address code gives it,
    /// shown by UpDateIpaddress; IpAddressString is what the boxes hold now. Every edit raises
    /// TextChanged with Text set to IpAddressString.
    /// </summary>
    public class IpInputBox : UserControl
    {
        private readonly TextBox[] parts = new TextBox[4];
        private readonly Label[] dots = new Label[3];

        public string IpAddress { get; set; } = "";

        public string IpAddressString
        {
            get { return parts[0].Text + "." + parts[1].Text + "." + parts[2].Text + "." + parts[3].Text; }
        }

        /// <param name="readOnly">true shows the address without letting it be edited</param>
        public IpInputBox(bool readOnly)
        {
            this.SuspendLayout();
            for (int i = 0; i < 4; i++)
            {
                parts[i] = new TextBox();
                parts[i].MaxLength = 3;
                parts[i].ReadOnly = readOnly;
                parts[i].TextAlign = HorizontalAlignment.Center;
                parts[i].KeyPress += Part_KeyPress;
                parts[i].TextChanged += Part_TextChanged;
                this.Controls.Add(parts[i]);
            }
            for (int i = 0; i < 3; i++)
            {
                dots[i] = new Label();
                dots[i].Text = ".";
                dots[i].TextAlign = ContentAlignment.BottomCenter;
                this.Controls.Add(dots[i]);
            }
            this.Height = parts[0].Height;
            this.ResumeLayout();
        }

        /// <summary>
        /// Shows IpAddress in the four boxes.
        /// </summary>
        public void UpDateIpaddress()
        {
            string[] values = (IpAddress ?? "").Split('.');
            for (int i = 0; i < 4; i++)
                parts[i].Text = i < values.Length ? values[i] : "";
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int dotWidth = 8;
            int partWidth = Math.Max(1, (this.Width - 3 * dotWidth) / 4);
            int x = 0;
            for (int i = 0; i < 4; i++)
            {
                parts[i].SetBounds(x, 0, partWidth, parts[i].Height);
                x += partWidth;
                if (i < 3)
                {
                    dots[i].SetBounds(x, 0, dotWidth, parts[i].Height);
                    x += dotWidth;
                }
            }
        }

        private void Part_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        private void Part_TextChanged(object sender, EventArgs e)
        {
            this.Text = IpAddressString;
        }
    }
}
