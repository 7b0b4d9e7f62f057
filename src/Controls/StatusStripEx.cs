/*
 * A status strip with a message label, a progress bar and a Cancel button, which serves as both
 * the status display and the progress meter for the IStatus and IProgressMeter interfaces. The
 * label stretches to fill the strip. The bar and button stay hidden until Begin or ShowProgress
 * shows them, and End hides them again. The SetPosition, IncrementPosition and CheckForCancel
 * methods each pump pending messages through Application.DoEvents, so work on the UI thread still
 * repaints the strip and handles a Cancel click. When DefaultIsLink is set, the label acts as a
 * link only while it holds the default message.
 */
using System;
using System.Windows.Forms;
using BRASATEC.Application;

namespace BRASATEC.Forms.Controls
{
	public class StatusStripEx : StatusStrip, IStatus, IProgressMeter
	{
		/// <summary>
		/// Backing delegates for the Canceled and LinkClicked events; their Synchronized accessors
		/// lock on this instance while adding or removing handlers.
		/// </summary>
		private        EventHandler                    canceledHandler = null;
		private        LinkClickedEventHandler         linkClickedHandler = null;


		private        ToolStripStatusLabel            lblLabel = new ToolStripStatusLabel();
		private        ToolStripProgressBar            barProgress = new ToolStripProgressBar();
		private        ToolStripButton                 btCancel = new ToolStripButton();

		/// <summary>
		/// Set by a Cancel click and cleared only by Begin, so CheckForCancel keeps returning true
		/// until the next Begin.
		/// </summary>
		private        bool                            bCanceled = false;
		private        bool                            bCancelEnabled = true;
		private        string                          strDefaultMessage = "Ready";
		private        bool                            bDefaultIsLink = false;

		[System.ComponentModel.DefaultValue("Ready")]
		public override string Text { get { return lblLabel.Text; }
			set
			{
				lblLabel.Text = value;
				// Link state is recomputed only when Text is assigned: with DefaultIsLink true and
				// default "Ready", SetMessage("Ready") makes a link and SetMessage("Saving") does
				// not.
				lblLabel.IsLink = (value == strDefaultMessage) && bDefaultIsLink;
			}
		}

		[System.ComponentModel.DefaultValue(false)]
		public bool DefaultIsLink { get { return bDefaultIsLink; }
			set
			{
				bDefaultIsLink = value;
				// Removed first, so repeated assignments leave at most one handler.
				lblLabel.Click -= new EventHandler(lblLabel_Click);
				if (bDefaultIsLink)
					lblLabel.Click += new EventHandler(lblLabel_Click);
			}
		}

		[System.ComponentModel.DefaultValue("Ready")]
		public string DefaultMessage { get { return strDefaultMessage; } set { strDefaultMessage = value; } }

		[System.ComponentModel.DefaultValue(false)]
		public bool ShowProgress { get { return barProgress.Visible; }
			set { barProgress.Visible = value;
				  // Cancel appears only while progress is shown and cancelling is enabled.
				  btCancel.Visible = value && bCancelEnabled; } }
		
		[System.ComponentModel.DefaultValue(0)]
		public int ProgressValue { get { return barProgress.Value; }
			// Goes straight to the bar, which rejects values outside Minimum..Maximum.
			set { barProgress.Value = value; }
		}

		public event EventHandler Canceled {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { canceledHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { canceledHandler -= value; }
		}

		public event LinkClickedEventHandler LinkClicked {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { linkClickedHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { linkClickedHandler -= value; }
		}

		public StatusStripEx()
		{
			lblLabel.Text = "Ready";
			lblLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			lblLabel.Spring = true;

			barProgress.Minimum = 0;
			barProgress.Maximum = 100;
			barProgress.Step = 1;
			barProgress.Value = 0;
			barProgress.Visible = false;
			barProgress.Style = ProgressBarStyle.Continuous;
			
			btCancel.Text = "Cancel";
			btCancel.Click += new EventHandler(btCancel_Click);
			btCancel.Visible = false;

			// The label comes first and springs to fill whatever width the bar and button leave.
			Items.AddRange(new ToolStripItem[] { this.lblLabel, this.barProgress, this.btCancel });
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			bCanceled = true;
			// The flag is set before handlers run, so they and later CheckForCancel calls see it.
			if (canceledHandler != null)
				canceledHandler(this, EventArgs.Empty);
		}

		private void lblLabel_Click(object sender, EventArgs e)
		{
			// Clicks on non-default text are ignored even while the handler is attached.
			if (lblLabel.IsLink && linkClickedHandler != null)
			{
				linkClickedHandler(this, new LinkClickedEventArgs(lblLabel.Text));
			}
		}

		public void SetDefaultMessage(string strMsg)
		{
			DefaultMessage = strMsg;
		}

		public void RestoreDefaultMessage()
		{
			// Goes through the Text setter, so the label's link state is restored too.
			SetMessage(strDefaultMessage);
		}

		public string GetMessage()
		{
			return Text;
		}

		public void SetMessage(string strMsg)
		{
			Text = strMsg;
		}

		public void SetMessage(string strFormat, params object[] oParams)
		{
			SetMessage(string.Format(strFormat, oParams));
		}

		public void Begin()
		{
			ShowProgress = true;
			bCanceled = false;
		}

		public void End()
		{
			ShowProgress = false;
		}

		public void EnableVisualProgress(bool bEnable)
		{
			// In Marquee style the bar animates without a position, and IncrementPosition stops
			// stepping it.
			barProgress.Style = (bEnable) ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
		}

		public bool EnableCancel(bool bEnable)
		{
			bool bPreviousState = bCancelEnabled;
			bCancelEnabled = bEnable;
			// The &= can only hide the button; re-enabling leaves it hidden until ShowProgress is
			// set again. The previous state is returned so a caller can restore it.
			btCancel.Visible &= bEnable;
			return bPreviousState;			
		}

		public void SetParameters(int iMin, int iMax)
		{
			barProgress.Minimum = iMin;
			barProgress.Maximum = iMax;
		}

		public void SetParameters(int iMin, int iMax, int iIncrement)
		{
			barProgress.Minimum = iMin;
			barProgress.Maximum = iMax;
			// The two-argument overload leaves Step unchanged, starting at 1.
			barProgress.Step = iIncrement;
		}

		public void SetPosition(int iPosition)
		{
			barProgress.Value = iPosition;
			// Pumping messages here repaints the bar and lets a Cancel click be handled mid-loop.
			System.Windows.Forms.Application.DoEvents();
		}

		public void SetPosition(int iPosition, string strMsg)
		{
			barProgress.Value = iPosition;
			Text = strMsg;
			System.Windows.Forms.Application.DoEvents();
		}

		public void IncrementPosition()
		{
			if (barProgress.Style != ProgressBarStyle.Marquee)
				barProgress.Increment(barProgress.Step);

			System.Windows.Forms.Application.DoEvents();
		}

		public void IncrementPosition(string strMsg)
		{
			if (barProgress.Style != ProgressBarStyle.Marquee)
				barProgress.Increment(barProgress.Step);
			Text = strMsg;
			System.Windows.Forms.Application.DoEvents();
		}

		public bool CheckForCancel()
		{
			// Messages are pumped first so a pending Cancel click sets the flag before it is read.
			System.Windows.Forms.Application.DoEvents();
			return bCanceled;
		}

	}	// end class
}	// end namespace
