/*
 * Start-up dialog offering two radio panels, one to create a new project and one to open an
 * existing one through a recent-file view. The caller sets OpenType and RecentFiles before showing
 * it, and Load checks the matching panel. Clicking a panel checks it; Continue copies the checked
 * choice into OpenType and ProjectToOpen before its OK result closes the form, and picking a
 * recent file does the same at once. F1 raises OnlineHelpRequested.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BRASATEC.Forms.Controls;

namespace BRASATEC.Forms
{
	/// <summary>
	/// A form used to guide the user when starting a project. The form will show recently 
	/// selected projects and ask the user to either select one of them or browse to a project
	/// or data file to open it.
	/// </summary>
	public class ProjectWizard : System.Windows.Forms.Form
	{
		#region Properties
		public enum OpenTypes
		{
			CreateNew,
			OpenExisting
		}

		public string HeaderText
		{
			get { return lblHeader.Text; } set { lblHeader.Text = value; }
		}

		public OpenTypes OpenType
		{
			get { return enumOpenType; }
			set { enumOpenType = value; }
		}

		public string CreateNewText
		{
			get { return rdpCreateNew.Text; }
			set { rdpCreateNew.Text = value; }
		}

		public string OpenExistingText
		{
			get { return rdpOpenExisting.Text; }
			set { rdpOpenExisting.Text = value; }
		}

		public string ShowOnStartupText
		{
			get { return ckShowOnStart.Text; }
			set { ckShowOnStart.Text = value; }
		}

		public bool ShowOnStartup
		{
			get { return ckShowOnStart.Checked; }
			set { ckShowOnStart.Checked = value; }
		}

		public string[] RecentFiles
		{
			set { viewRecentFiles.RecentFiles = value; }
		}
		/// <summary>
		/// Set only on the open-existing path; after a create-new result it keeps whatever it held
		/// before.
		/// </summary>
		public string ProjectToOpen { get; protected set; }
		#endregion

		private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.CheckBox ckShowOnStart;
        protected System.Windows.Forms.Button btCancel;
        protected System.Windows.Forms.Button btContinue;
        protected System.Windows.Forms.Label lblHeader;
        protected RadioPanel rdpCreateNew;
        protected RadioPanel rdpOpenExisting;
        protected RecentFileView viewRecentFiles;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.ckShowOnStart = new System.Windows.Forms.CheckBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.btContinue = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.rdpOpenExisting = new BRASATEC.Forms.Controls.RadioPanel();
            this.viewRecentFiles = new BRASATEC.Forms.Controls.RecentFileView();
            this.rdpCreateNew = new BRASATEC.Forms.Controls.RadioPanel();
            this.rdpOpenExisting.SuspendLayout();
            this.SuspendLayout();
            // 
            // ckShowOnStart
            // 
            this.ckShowOnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckShowOnStart.AutoSize = true;
            this.ckShowOnStart.Location = new System.Drawing.Point(12, 415);
            this.ckShowOnStart.Name = "ckShowOnStart";
            this.ckShowOnStart.Size = new System.Drawing.Size(138, 17);
            this.ckShowOnStart.TabIndex = 0;
            this.ckShowOnStart.Text = "Show this when starting";
            this.ckShowOnStart.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(445, 411);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btContinue
            // 
            this.btContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btContinue.Location = new System.Drawing.Point(526, 411);
            this.btContinue.Name = "btContinue";
            this.btContinue.Size = new System.Drawing.Size(75, 23);
            this.btContinue.TabIndex = 2;
            this.btContinue.Text = "Continue";
            this.btContinue.UseVisualStyleBackColor = true;
            this.btContinue.Click += new System.EventHandler(this.btContinue_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeader.Location = new System.Drawing.Point(9, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(603, 28);
            this.lblHeader.TabIndex = 4;
            this.lblHeader.Text = "To begin using the software, please choose from the following:";
            // 
            // rdpOpenExisting
            // 
            this.rdpOpenExisting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rdpOpenExisting.BackColor = System.Drawing.SystemColors.Window;
            this.rdpOpenExisting.Controls.Add(this.viewRecentFiles);
            this.rdpOpenExisting.HeaderEndColor = System.Drawing.SystemColors.ControlLightLight;
            this.rdpOpenExisting.HeaderStartColor = System.Drawing.SystemColors.Control;
            this.rdpOpenExisting.Location = new System.Drawing.Point(9, 165);
            this.rdpOpenExisting.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.rdpOpenExisting.Name = "rdpOpenExisting";
            this.rdpOpenExisting.ShowClose = false;
            this.rdpOpenExisting.Size = new System.Drawing.Size(606, 240);
            this.rdpOpenExisting.Style = BRASATEC.Forms.Controls.RadioPanelStyle.Header;
            this.rdpOpenExisting.TabIndex = 7;
            this.rdpOpenExisting.TabStop = false;
            this.rdpOpenExisting.Text = "Open an existing project";
            this.rdpOpenExisting.MouseClick += new System.Windows.Forms.MouseEventHandler(this.groupOpenExisting_MouseClick);
            // 
            // viewRecentFiles
            // 
            this.viewRecentFiles.BrowseDialogTitle = "Browse...";
            this.viewRecentFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewRecentFiles.FileFilter = "";
            this.viewRecentFiles.FileName = "";
            this.viewRecentFiles.HeaderText = "Browse to a recent project or select one from below";
            this.viewRecentFiles.Location = new System.Drawing.Point(0, 20);
            this.viewRecentFiles.Margin = new System.Windows.Forms.Padding(0);
            this.viewRecentFiles.Name = "viewRecentFiles";
            this.viewRecentFiles.Padding = new System.Windows.Forms.Padding(3);
            this.viewRecentFiles.Size = new System.Drawing.Size(606, 220);
            this.viewRecentFiles.TabIndex = 0;
            this.viewRecentFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.groupOpenExisting_MouseClick);
            this.viewRecentFiles.RecentFileSelected += new BRASATEC.Forms.Controls.RecentFileView.RecentFileSelectedHandler(this.viewRecentFiles_RecentFileSelected);
            // 
            // rdpCreateNew
            // 
            this.rdpCreateNew.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rdpCreateNew.BackColor = System.Drawing.SystemColors.Window;
            this.rdpCreateNew.HeaderEndColor = System.Drawing.SystemColors.ControlLightLight;
            this.rdpCreateNew.HeaderStartColor = System.Drawing.SystemColors.Control;
            this.rdpCreateNew.Location = new System.Drawing.Point(9, 37);
            this.rdpCreateNew.Margin = new System.Windows.Forms.Padding(0);
            this.rdpCreateNew.Name = "rdpCreateNew";
            this.rdpCreateNew.ShowClose = false;
            this.rdpCreateNew.Size = new System.Drawing.Size(606, 123);
            this.rdpCreateNew.Style = BRASATEC.Forms.Controls.RadioPanelStyle.Header;
            this.rdpCreateNew.TabIndex = 6;
            this.rdpCreateNew.TabStop = false;
            this.rdpCreateNew.Text = "Create a new project from a data file";
            this.rdpCreateNew.MouseClick += new System.Windows.Forms.MouseEventHandler(this.groupCreateNew_MouseClick);
            // 
            // ProjectWizard
            // 
            this.AcceptButton = this.btContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(624, 446);
            this.Controls.Add(this.rdpOpenExisting);
            this.Controls.Add(this.rdpCreateNew);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btContinue);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.ckShowOnStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "ProjectWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Wizard";
            this.Load += new System.EventHandler(this.ProjectWizard_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ProjectWizard_KeyUp);
            this.rdpOpenExisting.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private OpenTypes enumOpenType = OpenTypes.CreateNew;

		#region Constructor
		public ProjectWizard()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reads OpenType once, so changing it after the form has loaded no longer moves the
		/// selection.
		/// </summary>
		private void ProjectWizard_Load( object sender, EventArgs e )
		{
			// initialize workspace state
			switch( enumOpenType )
			{
				case OpenTypes.CreateNew:
					rdpCreateNew.Checked = true;
					break;
				case OpenTypes.OpenExisting:
					rdpOpenExisting.Checked = true;
					break;
			}
		} // ProjectWizard_Load
		#endregion

		#region File Selection
		/// <summary>
		/// Skips the Continue button: the result is set to OK and the form closes with the chosen
		/// file.
		/// </summary>
		private void viewRecentFiles_RecentFileSelected( string strFile )
		{
			OpenType = OpenTypes.OpenExisting;
			ProjectToOpen = strFile;
			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion

		/// <summary>
		/// The button's DialogResult is OK, so the form closes after this handler; if neither panel
		/// is checked, both results stay unchanged.
		/// </summary>
		private void btContinue_Click( object sender, EventArgs e )
		{
			// set result property
			if( rdpCreateNew.Checked )
			{
				OpenType = OpenTypes.CreateNew;
			}
			else
			{
				if( rdpOpenExisting.Checked )
				{
					OpenType = OpenTypes.OpenExisting;
					ProjectToOpen = viewRecentFiles.FileName;
				}
			}
		} // btContinue_Click

		/// <summary>
		/// Also wired to the recent-file view, so clicking inside the list selects this panel.
		/// </summary>
		private void groupOpenExisting_MouseClick( object sender, MouseEventArgs e )
		{
			rdpOpenExisting.Checked = true;
		}

		protected void groupCreateNew_MouseClick( object sender, MouseEventArgs e )
		{
			rdpCreateNew.Checked = true;
		}

		#region Online Help
		public event EventHandler OnlineHelpRequested;

		protected void ProjectWizard_KeyUp( object sender, KeyEventArgs e )
		{
			if( ( e.KeyCode==Keys.F1 ) )
			{
				if ( OnlineHelpRequested != null )
				{
					OnlineHelpRequested.Invoke( this, EventArgs.Empty );
				}
				e.Handled = true;
			}
		}
		#endregion
	}
} // ProjectWizard
