using System.Windows.Forms;
using MiviVia.Lang;

namespace MiviVia.UI
{
    /// <summary>
    /// The modal window that shows a block's property panel. The caller adds the panel to
    /// Controls before ShowDialog: kind "property" takes the block panel (295 by 660 at 5,40),
    /// kind "subprocess" the sub-process panel (710 by 660 at 10,40; the caller widens the
    /// window to 720). The kind is also the key of the window title.
    /// </summary>
    public class Property : Form
    {
        public Property(string kind)
        {
            this.Name = "Property";
            this.Text = MultiLanguage.LoadSingle("Propertyforms", kind, MultiLanguage.GetDefaultLanguage());
            this.ClientSize = new System.Drawing.Size(kind == "subprocess" ? 720 : 305, 705);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
