using System.Drawing;
using System.Windows.Forms;
using MiviVia.Lang;

namespace MiviVia.UI
{
    /// <summary>
    /// Short modal tip shown while drag teaching is switched on (true) or off (false). The caller
    /// closes it once the arm has taken the setting.
    /// </summary>
    public class DragTip : Form
    {
        private Label Lab_Tip;

        public DragTip(bool on)
        {
            this.Lab_Tip = new Label();
            this.Lab_Tip.Dock = DockStyle.Fill;
            this.Lab_Tip.Font = new Font("SimSun", 12F, FontStyle.Bold);
            this.Lab_Tip.Name = "Lab_Tip";
            this.Lab_Tip.TextAlign = ContentAlignment.MiddleCenter;
            this.Lab_Tip.Text = MultiLanguage.LoadSingle("DragTipforms", on ? "DragTeachOn" : "DragTeachOff", MultiLanguage.GetDefaultLanguage());
            this.ClientSize = new Size(300, 80);
            this.Controls.Add(this.Lab_Tip);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DragTip";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
