using System;
using System.Windows.Forms;

namespace MiviVia.Baseclass
{
    /// <summary>
    /// The panel the flow chart is drawn on, double buffered so dragging blocks does not flicker.
    /// </summary>
    public class DrawPanel : Panel
    {
        public DrawPanel()
        {
            this.DoubleBuffered = true;
        }
    }
}
