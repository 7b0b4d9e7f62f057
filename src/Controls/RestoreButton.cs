/*
 * A 24x24 transparent button that draws a faded restore icon, highlights itself and shows a
 * "Restore Defaults" tooltip while the pointer is over it, and pins itself to its parent's right
 * or bottom edge. Mouse events set the hover flag and call InvalidateEx, which repaints the parent
 * area under the button so that what lies behind it shows through. OnParentChanged hooks the
 * parent's size and scroll events, and these call Relocate to move the button back into place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BRASATEC.Forms.Controls
{
    [DefaultEvent("Click")]
    public class RestoreButton : Panel
    {
        private bool bMouseOver;
        private ToolTip tip = new ToolTip();

        [DefaultValue(typeof(Size), "24,24")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Size Size { get { return base.Size; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color BackColor { get { return base.BackColor; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public AnchorStyles Anchor { get { return AnchorStyles.None; } }
        public AnchorStyles ClipAnchor { get; set; }

        protected override CreateParams CreateParams {
            get {
                CreateParams cParams = base.CreateParams;
                // The transparent extended style lets the parent's drawing show through wherever
                // this control paints nothing.
                cParams.ExStyle |= 0x20; //WS_EX_TRANSPARENT
                return cParams;
            }
        }

        public RestoreButton()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            base.Size = new Size(24, 24);
            base.BackColor = Color.Transparent;
            // The tooltip starts inactive, and OnMouseMove treats Active as a flag so it is shown
            // once per hover.
            tip.Active = false;
        }

        /// <summary>
        /// Disposes the tooltip along with the button.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                tip.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Left empty so no background is erased, and the backdrop comes from the parent repaint
        /// that InvalidateEx requests.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (bMouseOver)
            {
                Brush b = new SolidBrush(Color.FromArgb(200, SystemColors.ButtonHighlight));
                e.Graphics.FillRectangle(b, ClientRectangle);
                Rectangle r = ClientRectangle;
                // Width and height shrink by one so the outline's right and bottom edges land
                // inside the client area.
                r.Width -= 1;
                r.Height -= 1;
                using (Pen pen = new Pen(Color.FromArgb(50, SystemColors.Highlight)))
                    e.Graphics.DrawRectangle(pen, r);
                b.Dispose();
            }
            ColorMatrix matrix = new ColorMatrix();
            // Matrix33 scales alpha, so the icon is drawn at 50% opacity on hover and at 15%
            // otherwise.
            matrix.Matrix33 = (bMouseOver) ? 0.5f : 0.15f;
            using (ImageAttributes attr = new ImageAttributes())
            using (Icon icon = Properties.Resources.RestoreDefault)
            using (Image img = icon.ToBitmap())
            {
                attr.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                // The icon is drawn at its own pixel size from the top-left corner and is not
                // scaled to the control.
                e.Graphics.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attr);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Hover is worked out again on every move, so a move reported outside the client area
            // clears it.
            bMouseOver = ClientRectangle.Contains(e.Location);
            if (bMouseOver)
            {
                // Without this check the tooltip would be shown again on every mouse move inside
                // the button.
                if (!tip.Active)
                {
                    tip.Active = true;
                    tip.Show("Restore Defaults", this, ClientRectangle.Right, ClientRectangle.Top);
                }
            } else
            {
                tip.Hide(this);
                tip.Active = false;
            }
            InvalidateEx();
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            bMouseOver = false;
            tip.Hide(this);
            tip.Active = false;
            InvalidateEx();
            base.OnMouseLeave(e);
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            InvalidateEx();
        }

        private Control oldParent;

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // The handlers move from the old parent to the new one.
            if (oldParent != null)
            {
                oldParent.SizeChanged -= new EventHandler(Parent_SizeChanged);
                if (oldParent is ScrollableControl)
                    (oldParent as ScrollableControl).Scroll -= new ScrollEventHandler(ScrollableParent_Scroll);
            }
            // The parent is stored so its handlers can be removed on the next change. Removing a
            // newly built delegate works because delegates are equal when they share a target and
            // a method.
            oldParent = Parent;
            if (Parent != null)
            {
                Parent.SizeChanged += new EventHandler(Parent_SizeChanged);
                if (Parent is ScrollableControl)
                {
                    ScrollableControl sc = Parent as ScrollableControl;
                    sc.Scroll += new ScrollEventHandler(ScrollableParent_Scroll);
                }
            }
        }

        void Parent_SizeChanged(object sender, EventArgs e)
        {
            Relocate();
        }

        void ScrollableParent_Scroll(object sender, ScrollEventArgs e)
        {
            Relocate();
        }

        protected void InvalidateEx()
        {
            if (Parent == null) return;
            Rectangle rc = new Rectangle(Location, Size);
            // The rectangle is in parent coordinates, and passing true also repaints child
            // controls, this button among them, over the refreshed backdrop.
            Parent.Invalidate(rc, true);
        }

        protected void Relocate()
        {
            // An axis without its ClipAnchor flag stays at 0. With Right set, a parent client
            // width of 200 and a width of 24, X = 200 - 24 - 1 = 175.
            Point pt = new Point(0, 0);

            if ((ClipAnchor & AnchorStyles.Right) != 0)
            {
                pt.X = Parent.ClientRectangle.Right - Width - 1;
            }

            if ((ClipAnchor & AnchorStyles.Bottom) != 0)
            {
                pt.Y = Parent.ClientRectangle.Bottom - Height - 1;
            }

            // Setting Location also raises OnMove, which invalidates once more.
            Location = pt;
            InvalidateEx();
        }
    }
}
