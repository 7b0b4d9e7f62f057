/*
 * Shows a modal dialog with a message and two labelled buttons, and returns which button the user
 * pressed. Both static Show overloads build a private form, which sizes itself to the wrapped
 * message text. They show the form modally and read its ChoiceResult field once ShowDialog
 * returns. Each button's click handler records its choice in that field, and because both buttons
 * carry DialogResult.OK, clicking either one also ends the modal loop.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRASATEC.Forms
{
	/// <summary>
	/// Summary description for ChoiceMessageBox.
	/// </summary>
	public class ChoiceMessageBox
	{
		private class ChoiceMessageBoxForm : System.Windows.Forms.Form
		{
			/// <summary>
			/// Holds the enum default, ChoiceA, until a button is clicked, so a dialog closed any
			/// other way reports ChoiceA.
			/// </summary>
			public ChoiceMessageBoxResult ChoiceResult;

			private System.Windows.Forms.Button btChoiceA;
			private System.Windows.Forms.Button btChoiceB;
			private System.Windows.Forms.Label lblMessageText;
			private System.Windows.Forms.PictureBox pictureBox1;
			/// <summary>
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.Container components = null;

			public ChoiceMessageBoxForm(string strText, string strCaption, string strChoiceA, string strChoiceB)
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Wraps the text at 60% of the working area, e.g. 1152 pixels on a 1920-pixel-wide
				// screen.
				int iMaxWidth = (int)(SystemInformation.WorkingArea.Width * 0.6);

				// The gap between the window and the label covers margins, borders and title bar;
				// adding it to the measured text size lets the label, anchored on all four sides,
				// fit the text exactly.
				int iDiffX = Width - lblMessageText.Width;
				int iDiffY = Height - lblMessageText.Height;

				Graphics grfx = CreateGraphics();
				SizeF szfText = grfx.MeasureString(strText, lblMessageText.Font, iMaxWidth);
				grfx.Dispose();

				Width = Convert.ToInt32(szfText.Width + iDiffX);
				Height = Convert.ToInt32(szfText.Height + iDiffY);

				lblMessageText.Text = strText;
				Text = strCaption;
				btChoiceA.Text = strChoiceA;
				btChoiceB.Text = strChoiceB;
			}

			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChoiceMessageBoxForm));
				this.btChoiceA = new System.Windows.Forms.Button();
				this.btChoiceB = new System.Windows.Forms.Button();
				this.lblMessageText = new System.Windows.Forms.Label();
				this.pictureBox1 = new System.Windows.Forms.PictureBox();
				this.SuspendLayout();
				// 
				// btChoiceA
				// 
				this.btChoiceA.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
				this.btChoiceA.Location = new System.Drawing.Point(172, 88);
				this.btChoiceA.Name = "btChoiceA";
				this.btChoiceA.Size = new System.Drawing.Size(80, 23);
				this.btChoiceA.TabIndex = 0;
				this.btChoiceA.Text = "ChoiceA";
				this.btChoiceA.Click += new System.EventHandler(this.btChoiceA_Click);
				this.btChoiceA.DialogResult = DialogResult.OK;
				// 
				// btChoiceB
				// 
				this.btChoiceB.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
				this.btChoiceB.Location = new System.Drawing.Point(260, 88);
				this.btChoiceB.Name = "btChoiceB";
				this.btChoiceB.Size = new System.Drawing.Size(80, 23);
				this.btChoiceB.TabIndex = 1;
				this.btChoiceB.Text = "ChoiceB";
				this.btChoiceB.Click += new System.EventHandler(this.btChoiceB_Click);
				this.btChoiceB.DialogResult = DialogResult.OK;
				// 
				// lblMessageText
				// 
				this.lblMessageText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | 
					((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
				this.lblMessageText.Location = new System.Drawing.Point(56, 8);
				this.lblMessageText.Name = "lblMessageText";
				this.lblMessageText.Size = new System.Drawing.Size(448, 56);
				this.lblMessageText.TabIndex = 2;
				this.lblMessageText.Text = "Message Text";
				// 
				// pictureBox1
				// 
				this.pictureBox1.Image = Properties.Resources.Question.ToBitmap();
				this.pictureBox1.Location = new System.Drawing.Point(8, 8);
				this.pictureBox1.Name = "pictureBox1";
				this.pictureBox1.Size = new System.Drawing.Size(32, 32);
				this.pictureBox1.TabIndex = 3;
				this.pictureBox1.TabStop = false;
				// 
				// ChoiceMessageBoxForm
				// 
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.ClientSize = new System.Drawing.Size(514, 120);
				this.Controls.Add(this.pictureBox1);
				this.Controls.Add(this.lblMessageText);
				this.Controls.Add(this.btChoiceB);
				this.Controls.Add(this.btChoiceA);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.ControlBox = false;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "ChoiceMessageBoxForm";
				this.ShowInTaskbar = false;
				this.Text = "ChoiceMessageBoxForm";
				this.ResumeLayout(false);

			}
			#region Windows Form Designer generated code

			#endregion

			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}

			private void btChoiceA_Click(object sender, System.EventArgs e)
			{
				ChoiceResult = ChoiceMessageBoxResult.ChoiceA;
			}

			private void btChoiceB_Click(object sender, System.EventArgs e)
			{
				ChoiceResult = ChoiceMessageBoxResult.ChoiceB;
			}
		}

		public enum ChoiceMessageBoxResult : int
		{
			ChoiceA = 0,
			ChoiceB = 1
		}

		public static ChoiceMessageBoxResult Show(string strText, string strCaption, string strChoiceA, string strChoiceB)
		{
			using (ChoiceMessageBoxForm dlg = new ChoiceMessageBoxForm(strText, strCaption, strChoiceA, strChoiceB))
			{
				// Blocks until a button closes the dialog; ChoiceResult is read before the using
				// block disposes the form.
				dlg.ShowDialog();
				return dlg.ChoiceResult;
			}
		}

		public static ChoiceMessageBoxResult Show(Form frmParent, string strText, string strCaption, string strChoiceA, string strChoiceB)
		{
			using (ChoiceMessageBoxForm dlg = new ChoiceMessageBoxForm(strText, strCaption, strChoiceA, strChoiceB))
			{
				// With CenterParent, the dialog is centred over frmParent.
				dlg.ShowDialog(frmParent);
				return dlg.ChoiceResult;
			}
		}
	}
}
