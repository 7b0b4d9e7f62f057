/*
 * A group box whose header draws a radio button, so sibling boxes act as one radio group. Pressing
 * the left button inside the radio area sets Checked. Checking one box unchecks every other
 * SelectableGroupBox under the same parent. Mouse movement tracks whether the pointer is over the
 * radio, and OnPaint uses that to draw the hot state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using System.Drawing;

namespace BRASATEC.Forms.Controls {
	public class SelectableGroupBox : GroupBox {
		public event EventHandler CheckedChanged;

		[Browsable(true)]
		public new event MouseEventHandler MouseClick {
			add { base.MouseClick += value; }
			remove { base.MouseClick -= value; }
		}

		private bool bChecked;
		[DefaultValue(false)]
		public bool Checked {
			get { return bChecked; }
			set {
				if (bChecked != value) {
					bChecked = value;
					if (bChecked) {
						if (Parent != null) {
							Control.ControlCollection controls = Parent.Controls;
							for (int i = 0; i < controls.Count; i++) {
								if (controls[i] != this && controls[i] is SelectableGroupBox) {
									SelectableGroupBox radioGroupbox = (SelectableGroupBox)controls[i];
									if (radioGroupbox.Checked) {
										// Goes through the sibling's own Checked setter, which
										// stores false and repaints it without raising
										// CheckedChanged.
										System.ComponentModel.TypeDescriptor.GetProperties(this)["Checked"].SetValue(radioGroupbox, false);
									}
								}
							}
						}
						// Raised only when this box becomes checked; being unchecked, including by
						// a sibling, raises nothing.
						if (CheckedChanged != null) {
							CheckedChanged(this, EventArgs.Empty);
						}
					}
					this.Invalidate();
				}
			}
		}

		public SelectableGroupBox() {
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, true);
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) {
			// OnMouseDown has usually set Checked already, so this assignment is a no-op then;
			// base handling is skipped for these clicks.
			if (e.Button == System.Windows.Forms.MouseButtons.Left && rectRadio.Contains(e.Location)) {
				Checked = true;
				return;
			}
			base.OnMouseUp(e);
		}

		/// <summary>
		/// Client-coordinate area used both to hit-test clicks and hover and to place the drawn
		/// radio button.
		/// </summary>
		readonly Rectangle rectRadio = new Rectangle(8, 0, 12, 13);

		protected override void OnPaint(PaintEventArgs e) {
			Rectangle rectGroup = ClientRectangle;
			// Shifts the frame down 6 pixels so its top border crosses the header row; a
			// 100-pixel-tall box gets a frame from y=6 that is 94 tall.
			rectGroup = new Rectangle(rectGroup.X, ClientRectangle.Y + 6, ClientRectangle.Width, ClientRectangle.Height - 6);

			GroupBoxRenderer.DrawGroupBox(e.Graphics, rectGroup, Enabled == true ? GroupBoxState.Normal : GroupBoxState.Disabled);

			// Text starts after the radio plus a gap: with X=0 that is 0+12+10=22.
			int iHeaderTextX = rectGroup.X + rectRadio.Width + 10;
			// Math.Max keeps the width at least 1 when Text is empty.
			int iHeaderTextWidth = Math.Max(1, Convert.ToInt32(e.Graphics.MeasureString(Text, Font).Width));
			// Paints a 2-pixel strip of background over the frame's top border beneath the text,
			// so the line does not run through the caption.
			using (SolidBrush brushBack = new SolidBrush(BackColor))
				e.Graphics.FillRectangle(brushBack, iHeaderTextX, rectGroup.Y, iHeaderTextWidth + 1, 2);
			using (SolidBrush brushText = new SolidBrush(ForeColor))
				e.Graphics.DrawString(Text, Font, brushText, iHeaderTextX, 0);

			RadioButtonState rbs = Checked ? RadioButtonState.CheckedNormal : RadioButtonState.UncheckedNormal;
			// Disabled takes priority over hover when choosing the radio's drawing state.
			if (Enabled == false) {
				rbs = Checked ? RadioButtonState.CheckedDisabled : RadioButtonState.UncheckedDisabled;
			} else if (bMouseOverRadio) {
				rbs = Checked ? RadioButtonState.CheckedHot : RadioButtonState.UncheckedHot;
			}
			RadioButtonRenderer.DrawRadioButton(e.Graphics, rectRadio.Location, rbs);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			if (e.Button != System.Windows.Forms.MouseButtons.Left) {
				return;
			}
			if (rectRadio.Contains(e.Location)) {
				Checked = true;
			}
			Invalidate();
		}

		bool bMouseOverRadio;
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			// Recomputed and repainted on every move, so the hot state follows the pointer.
			bMouseOverRadio = rectRadio.Contains(e.Location);
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			bMouseOverRadio = false;
			Invalidate();
		}
	}
}
