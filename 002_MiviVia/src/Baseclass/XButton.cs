using System;
using System.Windows.Forms;

namespace MiviVia.Baseclass
{
    /// <summary>
    /// A Button; its one user (btn_pause) needs nothing beyond Button.
    /// </summary>
    public class XButton : Button
    {
    }
}
