using System.Windows.Forms;

namespace MiviVia.ControlModule.Module
{
    /// <summary>
    /// A block of the main canvas, as the run colouring names it (TLPListparent).
    /// </summary>
    public class PositionLabel : Label
    {
    }

    /// <summary>
    /// A combined block or a block inside a sub-process, as the run colouring names it
    /// (RCLListparent).
    /// </summary>
    public class RecombinationLabel : Label
    {
    }

    /// <summary>
    /// A reset block, as the run colouring names it (RLListparent).
    /// </summary>
    public class ResetLogicLabel : Label
    {
    }
}
