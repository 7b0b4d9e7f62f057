/*
 * Lets the user pick a file either through the embedded FileBrowser or by choosing from a list of
 * recent files, each shown with its last-write date. Most events and properties pass straight
 * through to the child controls, so callers configure and listen to the browser without reaching
 * it. FileName combines both sources, and double-clicking a list entry raises RecentFileSelected.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace BRASATEC.Forms.Controls {
  public partial class RecentFileView : UserControl {

    #region RecentFileView Events

    public delegate void RecentFileSelectedHandler(string strFile);

    public event RecentFileSelectedHandler RecentFileSelected;

		public event BRASATEC.Application.FileNameChangedHandler FileNameChanged {
			add { browserFile.FileNameChanged += value; }
			remove { browserFile.FileNameChanged -= value; }
		}

    /// <summary>
    /// Adding a handler attaches it to this control and all three children, so a click anywhere
    /// inside reaches it; remove mirrors add so the handler is detached from every one of them.
    /// </summary>
    public new event MouseEventHandler MouseClick {
      add {
        base.MouseClick += value;
        lblHeader.MouseClick += value;
        lvRecentList.MouseClick += value;
        browserFile.MouseClick += value;
      }

      remove {
        base.MouseClick -= value;
        lblHeader.MouseClick -= value;
        lvRecentList.MouseClick -= value;
        browserFile.MouseClick -= value;
      }
    }

    #endregion

    #region RecentFileView Properties

    public string FileFilter {
      get { return browserFile.FileFilter; }
      set { browserFile.FileFilter = value; }
    }

    public string BrowseDialogTitle {
      get { return browserFile.BrowseDialogTitle; }
      set { browserFile.BrowseDialogTitle = value; }
    }

    public string BrowseDefaultFolder {
      get { return browserFile.DefaultFolder; }
      set { browserFile.DefaultFolder = value; }
    }

    public string HeaderText {
      get { return lblHeader.Text; }
      set { lblHeader.Text = value; }
    }

    public string FileName {
      get {
        // Text in the browser takes precedence over the list selection; with neither, the result
        // is an empty string.
        if (browserFile.FileName.Length != 0)
          return browserFile.FileName;

        if (lvRecentList.SelectedIndices.Count > 0)
          return lvRecentList.Items[lvRecentList.SelectedIndices[0]].SubItems[0].Text;

        return string.Empty;
      }
      set {
        browserFile.FileName = value;
      }
    }

    /// <summary>
    /// Write-only: each assignment clears and refills the list, and paths missing on disk stay
    /// listed with "Not found" instead of a date.
    /// </summary>
    public string[] RecentFiles {
      set {
        lvRecentList.Items.Clear();

        String strTime;

        foreach (String strFile in value) {
          strTime = "Not found";

          if (File.Exists(strFile)) {
            strTime = File.GetLastWriteTime(strFile).ToShortDateString();
          }

          lvRecentList.Items.Add(new ListViewItem(new string[2] { strFile, strTime }));
        }
      }
    }
    #endregion

    #region RecentFileView Constructors

    public RecentFileView() {
      InitializeComponent();
    }

    #endregion

    #region RecentFileView Event Handling

    private void lvRecentList_SizeChanged(object sender, EventArgs e) {
      // Keeps Last Access fixed and gives File the remaining width less 22 pixels; for example,
      // 600 - 80 - 22 gives 498.
      columnFile.Width = lvRecentList.Width - columnLastAccess.Width - 22;
    }

    private void lvRecentList_MouseDoubleClick(object sender, MouseEventArgs e) {
      if (lvRecentList.SelectedIndices.Count > 0) {
        String strFile = lvRecentList.Items[lvRecentList.SelectedIndices[0]].SubItems[0].Text;

        // Existence is checked again because the file may have gone since the list was filled, in
        // which case nothing is raised.
        if (File.Exists(strFile) && RecentFileSelected != null)
          RecentFileSelected(strFile);
      }
    }

    #endregion

  }
}
