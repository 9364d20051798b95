using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using MiviVia;
using MiviVia.ControlModule.ModuleProperty;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        #region The process of modular control mouse events

        /// <summary>
        /// The LocationChanged event is triggered when the control's position is changed.
        /// </summary>
        /// <param name="sender">传入的Label对象</param>
        /// <param name="e"></param>
        private void label_LocationChanged(object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// The MouseLeave event is triggered when the mouse pointer moved away from the mouse of the control.
        /// </summary>
        /// <param name="sender">传入的Label对象</param>
        /// <param name="e"></param>
        private void label_MouseLeave(object sender, EventArgs e)
        {
            // While runsate is set, leaving a module leaves it unpainted.
            if (this.runsate) return;
            //When the mouse independence control

            Label la = (Label)sender; //Convert Label controls
            // A direct cast throws on any sender that is not a Label, so this check only catches a
            // null sender.
            if (la == null) return;
            // The paint handler is called directly with null event args, so it must not read them.
            this.label_Module_Paint(sender, null); //Redraw module
        }

        /// <summary>
        /// The MouseEnter event is triggered when the mouse is moved over the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label_MouseEnter(object sender, EventArgs e)
        {
            // While runsate is set, entering a module does nothing.
            if (this.runsate) return;

            Label label = (Label)sender; //Convert Label controls

            if (label == null) return;
        }

        #endregion
    }
}
