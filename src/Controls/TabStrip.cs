using System.Windows.Forms;

namespace BRASATEC.Forms.Controls
{
    /// <summary>
    /// Signature for handlers called while a tab strip item is closing, with details in the event
    /// argument.
    /// </summary>
    public delegate void TabStripItemClosingHandler(TabStripItemClosingEventArgs e);

    /// <summary>
    /// Event argument for a tab strip item that is closing.
    /// </summary>
    public class TabStripItemClosingEventArgs : System.EventArgs
    {
    }
}
