/*
 * Pairs a text box with a drop-down browse button and an open-file dialog; a confirmed dialog
 * writes into the text box, and every text change revalidates the name. The checks run in order
 * (invalid characters, then existence when the dialog requires it, then extension against the
 * dialog's filter) and stop at the first failure. That failure's message becomes the text box
 * tooltip, the text turns the error colour and IsValid is cleared. FileNameChanged is raised after
 * every change whether or not the name is valid. The filter, title, button text and messages can
 * be replaced through ISupportGlobalization.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using BRASATEC.Application;
using BRASATEC.Application.Globalization;

namespace BRASATEC.Forms.Controls
{
	[DefaultEvent("FileNameChanged")]
	public class FileBrowser : UserControl, ISupportGlobalization
	{
		#region Constructor
		public FileBrowser()
		{
			InitializeComponent();
		}
		#endregion

		#region Event Handlers
		void btBrowse_Click(object sender, EventArgs e)
		{
			// Assigning the chosen name fires TextChanged, so a file picked in the dialog is
			// validated like typed text.
			if (dlgOpenFile.ShowDialog() == DialogResult.OK)
			{
				txtFileName.Text = dlgOpenFile.FileName;
			}
		}

		void txtFileName_TextChanged(object sender, EventArgs e)
		{
			bool bErrors = false;

			// remove the error tool tip
			toolTip.RemoveAll();

			// Empty or whitespace-only text skips every check, so it counts as valid.
			if (txtFileName.Text.Trim().Length > 0)
			{
				// check for valid filename characters
				if (!FileHelpers.IsValidFileName(txtFileName.Text))
				{
					bErrors = true;
					toolTip.SetToolTip(txtFileName, InvalidCharactersText);
				}

				// check that the file exists if this is required
				if (!bErrors && dlgOpenFile.CheckFileExists && !File.Exists(txtFileName.Text))
				{
					bErrors = true;
					toolTip.SetToolTip(txtFileName, FileNotFoundText);
				}

				// check if the selected filename matches the filter and an extension is included
				if (!bErrors && !IncludesFilter("*.*"))
				{
					string strExt = string.Format("*{0}", Path.GetExtension(txtFileName.Text));
					if (!IncludesFilter(strExt))
					{
						bErrors = true;
						toolTip.SetToolTip(txtFileName, InvalidExtensionText);
					}
				}
			}

			txtFileName.ForeColor = bErrors ? ErrorColor : TextColor;
			IsValid = !bErrors;

			if (FileNameChanged != null)
			{
				FileNameChanged(this.txtFileName.Text);
			}
		}
		#endregion
	
		#region Overridden Events
		/// <summary>
		/// Subscriptions are forwarded to the control and to both children, so a click on any part
		/// reaches the handler; remove mirrors add so handlers are detached everywhere.
		/// </summary>
		public new event MouseEventHandler MouseClick
		{
			add
			{
				base.MouseClick += value;
				txtFileName.MouseClick += value;
				btBrowse.MouseClick += value;
			}
			remove
			{
				base.MouseClick -= value;
				txtFileName.MouseClick -= value;
				btBrowse.MouseClick -= value;
			}
		}
		#endregion
		
		#region Public Properties
		public event FileNameChangedHandler FileNameChanged;
		
		public string BrowseButtonText { get { return btBrowse.Text; } set { btBrowse.Text = value; } }
		public string BrowseDialogTitle { get { return dlgOpenFile.Title; } set {dlgOpenFile.Title = value; } }
		public string FileFilter 
		{ 
			get { return dlgOpenFile.Filter; } 
			set 
			{ 
				if (dlgOpenFile.Filter != value)
				{ 
					dlgOpenFile.Filter = value; 
					// Existing text is revalidated against the new filter, but only when the
					// filter actually changes.
					if (!string.IsNullOrEmpty(txtFileName.Text)) txtFileName_TextChanged(this, EventArgs.Empty); 
				} 
			} 
		}
		/// <summary>
		/// Setting the name fires TextChanged and therefore runs validation and FileNameChanged.
		/// </summary>
		public string FileName { get { return txtFileName.Text; } set{ txtFileName.Text = value; } }
		public string DefaultFolder { get { return dlgOpenFile.InitialDirectory; } set {dlgOpenFile.InitialDirectory = value; } }
		public bool FileMustExist { get { return dlgOpenFile.CheckFileExists; } set {dlgOpenFile.CheckFileExists = value; } }

		public string FileNotFoundText { get { return strFileNotFound; } set { strFileNotFound = value; } }
		public string InvalidExtensionText { get { return strInvalidExtension; } set { strInvalidExtension = value; } }
		public string InvalidCharactersText { get { return strInvalidCharacters; } set { strInvalidCharacters = value; } }

		public Color TextColor { get { return crText; } set { crText = value; } }
		public Color ErrorColor { get { return crError; } set { crError = value; } }

		string strFileNotFound = "The file does not exist.";
		string strInvalidExtension = "The file does not have a correct extension.";
		string strInvalidCharacters = "The filename has invalid characters.";

		Color crText = SystemColors.WindowText;
		Color crError = Color.Red;

		[DefaultValue(false)]
		public bool ShowContextMenuSplit { get { return btBrowse.ShowSplit; } set { btBrowse.ShowSplit = value; } }
		/// <summary>
		/// The menu is attached to the browse button rather than to the control itself.
		/// </summary>
		public override ContextMenuStrip ContextMenuStrip { get { return btBrowse.ContextMenuStrip; } set { btBrowse.ContextMenuStrip = value; } }

		/// <summary>
		/// Stays false until the text first changes, because nothing sets the text during
		/// construction.
		/// </summary>
		public bool IsValid { get; private set; }
		#endregion

		#region Public Methods
		public void Browse()
		{
			btBrowse_Click(this, EventArgs.Empty);
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// The lower-cased filter splits on '|' into description/pattern pairs, and an odd count
		/// throws. Each pattern list, at odd indexes, splits on ';' and is compared trimmed and
		/// case-insensitively. For "Text|*.txt;*.csv" the entries are "text" and "*.txt;*.csv", so
		/// "*.CSV" matches. An empty filter accepts everything.
		/// </summary>
		bool IncludesFilter(string strExt)
		{
			string str = dlgOpenFile.Filter.ToLower();
			if (string.IsNullOrEmpty(str)) return true;

			string[] arr = str.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			if (arr.Length % 2 == 1) throw new Exception("The file filter could not be parsed correctly.");

			for (int i = 1; i < arr.Length; i += 2)
			{
				string[] arrFilter = arr[i].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string strFilter in arrFilter)
				{
					if (string.Compare(strFilter.Trim(), strExt, true) == 0) return true;
				}
			}
			return false;
		}
		#endregion

		#region ISupportGlobalization Members
		private string strGlobalizationTag = "tagFileBrowser";
		public string GlobalizationTag
		{
			get { return strGlobalizationTag; }
			set { strGlobalizationTag = value; }
		}

		/// <summary>
		/// Sets the filter, button text, title and two messages from the manager under the tag. The
		/// invalid-characters message keeps its value, and because the dialog filter is set
		/// directly, the current text is not revalidated.
		/// </summary>
		public void GetGlobalizationInfo(IGlobalizationManager IManager)
		{
			this.dlgOpenFile.Filter = IManager.GetTagText(strGlobalizationTag, "DefaultFileFilter");
			this.btBrowse.Text = IManager.GetTagText(strGlobalizationTag, "BrowseText");

			this.dlgOpenFile.Title = IManager.GetTagText(this.strGlobalizationTag, "BrowseDialogTitle");

			this.strFileNotFound = IManager.GetTagText(strGlobalizationTag, "FileNotFound");
			this.strInvalidExtension = IManager.GetTagText(strGlobalizationTag, "InvalidExtension");
		}
		#endregion

		#region Component Designer generated code
		private IContainer components = null;
		private TextBox txtFileName;
		private DropDownButton btBrowse;
		private OpenFileDialog dlgOpenFile;
		private ToolTip toolTip;

		/// <summary>
		/// The container owns the tooltip, so disposing it releases the tooltip as well.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The text box stretches with the control's width while the button stays anchored to the
		/// right edge.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.btBrowse = new DropDownButton();
			this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// txtFileName
			// 
			this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtFileName.Location = new System.Drawing.Point(0, 0);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(419, 20);
			this.txtFileName.TabIndex = 0;
			this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
			// 
			// btBrowse
			// 
			this.btBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btBrowse.Location = new System.Drawing.Point(425, 0);
			this.btBrowse.Name = "btBrowse";
			this.btBrowse.Size = new System.Drawing.Size(75, 20);
			this.btBrowse.TabIndex = 1;
			this.btBrowse.Text = "Browse...";
			this.btBrowse.UseVisualStyleBackColor = true;
			this.btBrowse.Click += new System.EventHandler(this.btBrowse_Click);
			// 
			// FileBrowser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btBrowse);
			this.Controls.Add(this.txtFileName);
			this.Name = "FileBrowser";
			this.Size = new System.Drawing.Size(500, 20);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
