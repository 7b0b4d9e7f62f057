namespace BRASATEC.Forms.Controls {
  partial class RecentFileView {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
            this.lvRecentList = new System.Windows.Forms.ListView();
            this.columnFile = new System.Windows.Forms.ColumnHeader();
            this.columnLastAccess = new System.Windows.Forms.ColumnHeader();
            this.lblHeader = new System.Windows.Forms.Label();
            this.browserFile = new BRASATEC.Forms.Controls.FileBrowser();
            this.SuspendLayout();
            // 
            // lvRecentList
            // 
            this.lvRecentList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvRecentList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnFile,
            this.columnLastAccess});
            this.lvRecentList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvRecentList.HideSelection = false;
            this.lvRecentList.LabelWrap = false;
            this.lvRecentList.Location = new System.Drawing.Point(0, 45);
            this.lvRecentList.MultiSelect = false;
            this.lvRecentList.Name = "lvRecentList";
            this.lvRecentList.ShowGroups = false;
            this.lvRecentList.Size = new System.Drawing.Size(600, 255);
            this.lvRecentList.TabIndex = 2;
            this.lvRecentList.UseCompatibleStateImageBehavior = false;
            this.lvRecentList.View = System.Windows.Forms.View.Details;
            this.lvRecentList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvRecentList_MouseDoubleClick);
            this.lvRecentList.SizeChanged += new System.EventHandler(this.lvRecentList_SizeChanged);
            // 
            // columnFile
            // 
            this.columnFile.Text = "File";
            this.columnFile.Width = 200;
            // 
            // columnLastAccess
            // 
            this.columnLastAccess.Text = "Last Access";
            this.columnLastAccess.Width = 80;
            // 
            // lblHeader
            // 
            this.lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(600, 16);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Browse to a recent project or select one from below";
            // 
            // browserFile
            // 
            this.browserFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browserFile.BrowseButtonText = "Browse...";
            this.browserFile.BrowseDialogTitle = "";
            this.browserFile.ErrorColor = System.Drawing.Color.Red;
            this.browserFile.FileFilter = "";
            this.browserFile.FileMustExist = true;
            this.browserFile.FileName = "";
            this.browserFile.FileNotFoundText = "The file does not exist.";
            this.browserFile.GlobalizationTag = "tagFileBrowser";
            this.browserFile.DefaultFolder = "";
            this.browserFile.InvalidExtensionText = "The file does not have a correct extension.";
            this.browserFile.Location = new System.Drawing.Point(0, 19);
            this.browserFile.Name = "browserFile";
            this.browserFile.Size = new System.Drawing.Size(600, 20);
            this.browserFile.TabIndex = 1;
            this.browserFile.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // RecentFileView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browserFile);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lvRecentList);
            this.Name = "RecentFileView";
            this.Size = new System.Drawing.Size(600, 300);
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ListView lvRecentList;
    private System.Windows.Forms.Label lblHeader;
    private System.Windows.Forms.ColumnHeader columnFile;
    private System.Windows.Forms.ColumnHeader columnLastAccess;
    private BRASATEC.Forms.Controls.FileBrowser browserFile;
  }
}
