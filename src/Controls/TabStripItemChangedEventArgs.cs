namespace BRASATEC.Forms.Controls
{
    /// <summary>
    /// Kinds of change reported for a tab strip item; Changed covers any alteration other than
    /// adding, removing or selection.
    /// </summary>
    public enum TabStripItemChangeTypes
    {
        // Summary:
        //     The tab was added.
        Added = 0,
        //
        // Summary:
        //     The tab was removed.
        Removed = 1,
        //
        // Summary:
        //     The tab was altered.
        Changed = 2,
        //
        // Summary:
        //     The tab's selected state was altered.
        SelectionChanged = 3
    }
    public delegate void TabStripItemChangedHandler(TabStripItemChangedEventArgs e);

    /// <summary>
    /// Event argument for a tab strip item that was added, removed or changed.
    /// </summary>
    public class TabStripItemChangedEventArgs : System.EventArgs
    {
    }
}
