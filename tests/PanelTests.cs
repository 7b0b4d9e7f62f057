/*
 * Checks the collapsible check and radio panels, RestoreButton and SelectableGroupBox. Clicks go
 * through the window procedure with Ui.Click, and the painted result is read back as pixels. The
 * asserts expect a panel 200 pixels high that collapses to a 20-pixel header, with its glyph near
 * x = 190. Paint checks use a black background, so a glyph drawn hot shows as a colour other than
 * black.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BRASATEC.Forms.Controls;
using Xunit;

namespace BRASATEC.Forms.Tests
{
	public class PanelTests
	{
		/// <summary>
		/// Paints the control and returns the colour at x, y.
		/// </summary>
		static Color Paint(Control control, int x, int y)
		{
			// The bitmap has the control's size, so x and y must lie inside the control or
			// GetPixel throws.
			using (Bitmap bmp = new Bitmap(control.Width, control.Height))
			{
				control.DrawToBitmap(bmp, new Rectangle(Point.Empty, control.Size));
				return bmp.GetPixel(x, y);
			}
		}

		[Fact]
		public void CheckBoxPanelEnablesItsChildrenAndCollapses()
		{
			// Created outside the using blocks; once added to the panel, it is disposed along with
			// the panel.
			TextBox child = new TextBox();
			using (CheckBoxPanel panel = new CheckBoxPanel { BackColor = Color.Black })
			using (Form form = Ui.Show(panel))
			{
				panel.Controls.Add(child);
				// Checking the panel enables its children, and unchecking disables them.
				panel.Checked = true;
				Assert.True(child.Enabled);
				panel.Checked = false;
				Assert.False(child.Enabled);

				int iChange = 0;
				panel.HeightChanged += (s, i) => iChange = i;
				// (190, 8) hits the collapse glyph in the header. Collapsing from 200 to 20
				// reports a change of -180 and hides the children.
				Ui.Click(panel, 190, 8);
				Assert.Equal(20, panel.Height);
				Assert.Equal(-180, iChange);
				Assert.False(child.Visible);

				// The same click expands the panel again, reporting +180.
				Ui.Click(panel, 190, 8);
				Assert.Equal(200, panel.Height);
				Assert.Equal(180, iChange);

				// The pointer is still on the glyph, which is drawn hot over the black panel.
				Assert.NotEqual(Color.Black.ToArgb(), Paint(panel, 192, 10).ToArgb());
			}
		}

		[Fact]
		public void RadioPanelsKeepOneCheckedAndCollapse()
		{
			TextBox childA = new TextBox();
			using (RadioPanel panelA = new RadioPanel())
			using (RadioPanel panelB = new RadioPanel { Top = 210, BackColor = Color.Black })
			using (Form form = Ui.Show(panelA, panelB))
			{
				panelA.Controls.Add(childA);
				panelA.Checked = true;
				Assert.True(childA.Enabled);

				// A click at x = 172 in panelB's header checks it, and panelA on the same form is
				// unchecked, which disables its child.
				Ui.Click(panelB, 172, 8);
				Assert.True(panelB.Checked);
				Assert.False(panelA.Checked);
				Assert.False(childA.Enabled);

				int iChange = 0;
				panelB.HeightChanged += (s, i) => iChange = i;
				// Collapsing sets Closed, and HeightChanged reports the same -180 as
				// CheckBoxPanel.
				Ui.Click(panelB, 190, 8);
				Assert.True(panelB.Closed);
				Assert.Equal(20, panelB.Height);
				Assert.Equal(-180, iChange);

				// The pointer still rests on the glyph, which CloseGlyphRenderer fills with
				// ButtonHighlight when hot, so this pixel is not black.
				Assert.NotEqual(Color.Black.ToArgb(), Paint(panelB, 192, 10).ToArgb());
			}
		}

		[Fact]
		public void PanelsSwitchedToHeaderStyleCheckOnTheLeft()
		{
			using (CheckBoxPanel checkPanel = new CheckBoxPanel())
			using (RadioPanel radioPanel = new RadioPanel { Top = 210 })
			using (Form form = Ui.Show(checkPanel, radioPanel))
			{
				// In header style the check is expected at the left edge, so a click at x = 10
				// checks the panel.
				checkPanel.Style = CheckBoxPanelStyle.Header;
				radioPanel.Style = RadioPanelStyle.Header;
				Ui.Click(checkPanel, 10, 8);
				Assert.True(checkPanel.Checked);
				Ui.Click(radioPanel, 10, 8);
				Assert.True(radioPanel.Checked);
			}
		}

		[Fact]
		public void RestoreButtonKeepsToTheCornerAndClicks()
		{
			// ClipAnchor ties the button to the bottom right corner of its parent.
			RestoreButton button = new RestoreButton { ClipAnchor = AnchorStyles.Right | AnchorStyles.Bottom };
			using (Panel parent = new Panel { Size = new Size(200, 100) })
			using (Form form = Ui.Show(parent))
			{
				parent.Controls.Add(button);
				// After the parent grows to 300 by 150, the button is expected at (275, 125),
				// following the corner rather than staying at its first position.
				parent.Size = new Size(300, 150);
				Assert.Equal(new Point(275, 125), button.Location);

				int nClicks = 0;
				button.Click += (s, e) => nClicks++;
				Ui.Click(button, 5, 5);
				Assert.Equal(1, nClicks);
				// The pixel is not checked; painting with the pointer over the button only has to
				// run without throwing.
				Paint(button, 5, 5);
			}
		}

		[Fact]
		public void SelectableGroupBoxesKeepOneChecked()
		{
			using (SelectableGroupBox boxA = new SelectableGroupBox())
			using (SelectableGroupBox boxB = new SelectableGroupBox { Top = 120 })
			using (Form form = Ui.Show(boxA, boxB))
			{
				int nChanged = 0;
				boxA.CheckedChanged += (s, e) => nChanged++;
				boxB.CheckedChanged += (s, e) => nChanged++;

				// A click at (12, 5) lands on the check in the caption line.
				Ui.Click(boxA, 12, 5);
				Assert.True(boxA.Checked);
				Ui.Click(boxB, 12, 5);
				Assert.True(boxB.Checked);
				Assert.False(boxA.Checked);
				// Three state changes happen (A checked, B checked, A unchecked), and the handlers
				// are expected to count two.
				Assert.Equal(2, nChanged);
				Paint(boxB, 12, 5);
			}
		}
	}
}
