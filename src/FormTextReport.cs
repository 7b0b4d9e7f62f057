/*
 * Dialog that shows a trimmed report in a read-only rich text box, closes through its single
 * button, and raises OnlineHelpRequested when F1 is released.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using BRASATEC.Forms.Properties;

namespace BRASATEC.Forms
{
	public class FormTextReport : System.Windows.Forms.Form
	{
		public event System.EventHandler OnlineHelpRequested;
	    /// <summary>
	    /// Leading and trailing whitespace is trimmed from title and report alike; a null value
	    /// throws.
	    /// </summary>
	    public string Title {set {this.Text = value.Trim();}}
	    public string TextReport {set {richTextBoxDataFile.Text = value.Trim();}}
	    public System.Drawing.Font DataFont {set {richTextBoxDataFile.Font = value;}}

		public FormTextReport()
		{
			InitializeComponent();
		}

		private System.Windows.Forms.RichTextBox richTextBoxDataFile;
		private System.Windows.Forms.Button btClose;
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(FormTextReport));
			this.richTextBoxDataFile = new System.Windows.Forms.RichTextBox();
			this.btClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// richTextBoxDataFile
			// 
			this.richTextBoxDataFile.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.richTextBoxDataFile.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.richTextBoxDataFile.Location = new System.Drawing.Point(0, 0);
			this.richTextBoxDataFile.Name = "richTextBoxDataFile";
			this.richTextBoxDataFile.ReadOnly = true;
			this.richTextBoxDataFile.Size = new System.Drawing.Size(592, 328);
			this.richTextBoxDataFile.TabIndex = 1;
			this.richTextBoxDataFile.Text = "";
			// 
			// btClose
			// 
			this.btClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btClose.Location = new System.Drawing.Point(508, 336);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(72, 23);
			this.btClose.TabIndex = 0;
			this.btClose.Text = "Close";
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// FormTextReport
			// 
			this.AcceptButton = this.btClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btClose;
			this.ClientSize = new System.Drawing.Size(592, 366);
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.richTextBoxDataFile);
			this.Icon = Resources.Info;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormTextReport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Text Report";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormTextReport_KeyUp);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void btClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void FormTextReport_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form see F1 even while the text box has focus; the key is marked
			// handled whether or not anyone listens.
			if( (e.KeyCode==System.Windows.Forms.Keys.F1))
			{
				if ( OnlineHelpRequested != null )
				{
					OnlineHelpRequested.Invoke( this, EventArgs.Empty );
				}
				e.Handled = true;
			}

		}
	}
}
