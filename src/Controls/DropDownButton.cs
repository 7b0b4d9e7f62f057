using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRASATEC.Forms.Controls
{
	/// <summary>
	/// Button that can show a split part with a drop-down arrow at its right edge. A left click
	/// on that part shows the ContextMenuStrip under the button instead of raising Click.
	/// </summary>
	public class DropDownButton : Button
	{
		private const int iSplitWidth = 16;
		private bool bShowSplit;
		private bool bSplitPressed;

		/// <summary>
		/// Shows the split part with its drop-down arrow. When false this is a plain button.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowSplit
		{
			get { return bShowSplit; }
			set
			{
				if (bShowSplit != value)
				{
					bShowSplit = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The split part at the right edge of the button.
		/// </summary>
		private Rectangle SplitBounds
		{
			get { return new Rectangle(Width - iSplitWidth, 0, iSplitWidth, Height); }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			bSplitPressed = ShowSplit && e.Button == MouseButtons.Left && SplitBounds.Contains(e.Location);
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			bSplitPressed = false;
		}

		/// <summary>
		/// A click that began on the split part shows the menu and raises no Click.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			if (bSplitPressed)
			{
				bSplitPressed = false;
				if (ContextMenuStrip != null)
					ContextMenuStrip.Show(this, new Point(0, Height));
				return;
			}
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!ShowSplit) return;

			Rectangle r = SplitBounds;
			e.Graphics.DrawLine(SystemPens.ControlDark, r.Left, r.Top + 4, r.Left, r.Bottom - 5);

			// A small arrow pointing down, centred in the split part.
			int x = r.Left + r.Width / 2;
			int y = r.Top + r.Height / 2;
			Point[] aptArrow = { new Point(x - 3, y - 1), new Point(x + 4, y - 1), new Point(x, y + 3) };
			e.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, aptArrow);
		}
	}
}
