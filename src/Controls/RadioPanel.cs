/*
 * Implements a group box whose header carries a radio button and an optional collapse glyph. Among
 * sibling panels in the same parent only one is checked, and each panel can fold down to its
 * header. OnSizeChanged computes the radio, title and glyph rectangles from the style and title
 * settings. OnPaint and the mouse handlers then use those rectangles, and the mouse handlers keep
 * the hover flags that OnPaint reads. Checking a panel unchecks its RadioPanel siblings and
 * enables its own child controls. Collapsing stores the full height, shrinks the panel to the
 * 20-pixel header, hides the children and reports the signed height change through HeightChanged.
 */
namespace BRASATEC.Forms.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.Windows.Forms;
    public class RadioPanel : GroupBox
    {
        /// <summary>
        /// Raised with this panel and the signed height change in pixels, for example -180 when a
        /// 200-pixel panel collapses to its 20-pixel header; the Size setter does not raise it.
        /// </summary>
        public event HeightChangedHandler HeightChanged;
        public event EventHandler CheckedChanged;
        private const int iHeaderHeight = 20;
        /// <summary>
        /// Hit area and horizontal drawing position of the radio glyph; OnSizeChanged moves it, and
        /// OnPaint always draws the glyph at y = 3 whatever its Y.
        /// </summary>
        private Rectangle rectRadio = new Rectangle(8, 0, 12, 13);
        /// <summary>
        /// Height to restore when the panel expands; the Size and Height setters keep it current
        /// while the panel is open, and the Height setter while it is closed.
        /// </summary>
        private int iFullHeight = 200;
        private Rectangle rectCloseBounds = new Rectangle(0, 0, 16, 16);
        private bool bShowClose = true;
        /// <summary>
        /// Active doubles as a flag that the close-glyph tooltip is currently showing, so
        /// OnMouseMove shows it only once per hover.
        /// </summary>
        private ToolTip tip = new ToolTip { Active = false };
        private int iTitleWidth = 200;
        private bool bMouseOverRadio = false;
        private bool bChecked = false;
        private bool bClosed = false;
        private bool bIsMouseOverClose = false;
        private Color colorGradientStart = SystemColors.Control;
        private Color colorGradientEnd = SystemColors.ControlLightLight;
        private int iTitleLeftMargin = 0;
        private int iTitleRightPadding = 0;
        private Rectangle rectTitleBounds;
        private RadioPanelStyle enumStyle = RadioPanelStyle.Normal;
        /// <summary>
        /// Re-exposes the base MouseClick event with Browsable(true) so it is listed in the
        /// designer; handlers are simply forwarded to the base event.
        /// </summary>
        [Browsable(true)] public new event MouseEventHandler MouseClick
        {
            add
            {
                base.MouseClick += value;
            }
            remove
            {
                base.MouseClick -= value;
            }
        }
        [DefaultValue(false)] public bool Checked
        {
            get
            {
                return bChecked;
            }
            set
            {
                if(bChecked != value)
                {
                    bChecked = value;
                    // Only checking propagates: setting Checked to false leaves the siblings
                    // alone, so the unchecks below cannot recurse back into this loop.
                    if(bChecked && Parent != null)
                    {
                        System.Windows.Forms.Control.ControlCollection nCollection = Parent.Controls;
                        for(int i = 0; i < nCollection.Count; i++)
                        {
                            if(nCollection[i] != this && nCollection[i] is RadioPanel)
                            {
                                // Sets Checked to false on each sibling RadioPanel through the
                                // property descriptor, which runs that sibling's setter, so the
                                // sibling raises its own CheckedChanged, disables its children and
                                // repaints.
                                System.ComponentModel.TypeDescriptor.GetProperties(this)["Checked"].SetValue(nCollection[i], false);
                            }
                        }
                    }
                    if(CheckedChanged != null)
                        CheckedChanged(this, EventArgs.Empty);
                    // Child controls are usable only while the panel is checked.
                    foreach(Control nControl in Controls)
                        nControl.Enabled = value;
                    this.Invalidate();
                }
            }
        }
        [DefaultValue(true)] public bool ShowClose
        {
            get
            {
                return bShowClose;
            }
            set
            {
                if(bShowClose != value)
                {
                    bShowClose = value;
                    this.Invalidate();
                }
            }
        }
        [DefaultValue(false)] public bool Closed
        {
            get
            {
                return bClosed;
            }
            set
            {
                if(bClosed != value)
                {
                    bClosed = value;
                    if(value)
                    {
                        // base.Height is used instead of the Height property because bClosed is
                        // already true, and that property would then only store the value in
                        // iFullHeight without resizing.
                        iFullHeight = base.Height;
                        base.Height = iHeaderHeight;
                        // The delta is negative here, for example 20 - 200 = -180.
                        if(HeightChanged != null)
                            HeightChanged(this, iHeaderHeight - iFullHeight);
                    }
                    else
                    {
                        base.Height = iFullHeight;
                        if(HeightChanged != null)
                            HeightChanged(this, iFullHeight - iHeaderHeight);
                    }
                    // Children are hidden while the panel is collapsed and shown again on expand.
                    foreach(Control nControl in Controls)
                        nControl.Visible = !value;
                    this.Invalidate();
                    // The parent is repainted as well because the panel's bounds changed inside
                    // it.
                    if(Parent != null)
                        Parent.Invalidate();
                }
            }
        }
        /// <summary>
        /// Hides Control.Height, so this logic runs only when the property is reached through a
        /// RadioPanel reference. While collapsed, a new height is only remembered for the next
        /// expand, with no resize and no event; otherwise the control is resized and HeightChanged
        /// reports the difference.
        /// </summary>
        public new int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                if(value != base.Height)
                {
                    if(Closed)
                    {
                        iFullHeight = value;
                        return;
                    }
                    int _iHeight = base.Height;
                    base.Height = value;
                    if(HeightChanged != null)
                        HeightChanged(this, value - _iHeight);
                }
            }
        }
        /// <summary>
        /// Unlike Height, this setter raises no HeightChanged; it records the new height as the
        /// expand height only while the panel is open.
        /// </summary>
        [DefaultValue(typeof(Size), "350,200")] public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                if(base.Size != value)
                {
                    base.Size = value;
                    if(!Closed)
                        iFullHeight = value.Height;
                }
            }
        }
        [DefaultValue(typeof(Padding), "0,7,0,0")] public new Padding Padding
        {
            get
            {
                return base.Padding;
            }
            set
            {
                base.Padding = value;
            }
        }
        /// <summary>
        /// Title settings rerun OnSizeChanged so the radio and glyph rectangles are recomputed
        /// before the repaint.
        /// </summary>
        [DefaultValue(200)] public int TitleWidth
        {
            get
            {
                return iTitleWidth;
            }
            set
            {
                if(iTitleWidth != value)
                {
                    iTitleWidth = value;
                    OnSizeChanged(EventArgs.Empty);
                    this.Invalidate();
                }
            }
        }
        [DefaultValue(0)] public int TitleRightPadding
        {
            get
            {
                return iTitleRightPadding;
            }
            set
            {
                if(iTitleRightPadding != value)
                {
                    iTitleRightPadding = value;
                    OnSizeChanged(EventArgs.Empty);
                    this.Invalidate();
                }
            }
        }
        [DefaultValue(0)] public int TitleLeftMargin
        {
            get
            {
                return iTitleLeftMargin;
            }
            set
            {
                if(iTitleLeftMargin != value)
                {
                    iTitleLeftMargin = value;
                    OnSizeChanged(EventArgs.Empty);
                    this.Invalidate();
                }
            }
        }
        [DefaultValue(typeof(RadioPanelStyle), "Normal")] public RadioPanelStyle Style
        {
            get
            {
                return enumStyle;
            }
            set
            {
                if(enumStyle != value)
                {
                    enumStyle = value;
                    // Recomputes header layout for the new style.
                    OnSizeChanged(EventArgs.Empty);
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// The header colors are used only by the Header style's gradient, and setting them does
        /// not repaint by itself.
        /// </summary>
        public Color HeaderStartColor
        {
            get
            {
                return colorGradientStart;
            }
            set
            {
                colorGradientStart = value;
            }
        }
        public Color HeaderEndColor
        {
            get
            {
                return colorGradientEnd;
            }
            set
            {
                colorGradientEnd = value;
            }
        }
        public RadioPanel(): base()
        {
            // The control paints itself entirely in OnPaint, double-buffered.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.Selectable, true);
            // Goes through the new Size property so that iFullHeight also starts at 200.
            Size = new Size(350, 200);
            Padding = new Padding(0, 7, 0, 0);
            this.BackColor = System.Drawing.SystemColors.Window;
        }
        /// <summary>
        /// Disposes the close glyph's tooltip along with the panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
                tip.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the header hit areas. In Normal style the title block spans TitleWidth from
        /// TitleLeftMargin, and the radio sits at its right end. With margin 0, width 200 and no
        /// right padding, the glyph lands at x = 184 and the radio at x = 169; without the glyph
        /// the radio lands at x = 188. In Header style the radio sits at the left and the glyph
        /// near the right edge.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if(Style == RadioPanelStyle.Normal)
            {
                rectTitleBounds = new Rectangle(TitleLeftMargin, 0, TitleWidth, iHeaderHeight);
                if(ShowClose)
                {
                    rectCloseBounds = new Rectangle(rectTitleBounds.Right - 16 - iTitleRightPadding, 2, 16, 16);
                    rectRadio.Location = new Point(rectCloseBounds.Left - 15, 3);
                }
                else
                    rectRadio.Location = new Point(rectTitleBounds.Right - rectRadio.Width - iTitleRightPadding, 3);
            }
            else if(Style == RadioPanelStyle.Header)
            {
                rectRadio = new Rectangle(6, 3, 12, 13);
                // The glyph is placed a scroll bar's width plus 24 pixels from the right edge, and
                // shifted right by that scroll bar width when the parent's vertical scroll bar is
                // visible.
                rectCloseBounds = new Rectangle(this.ClientSize.Width - 24 - SystemInformation.VerticalScrollBarWidth, 2, 16, 16);
                if(Parent != null && Parent is ScrollableControl)
                {
                    ScrollableControl oParent = Parent as ScrollableControl;
                    if(oParent.VerticalScroll.Visible)
                        rectCloseBounds.Offset(SystemInformation.VerticalScrollBarWidth, 0);
                }
            }
            base.OnSizeChanged(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using(SolidBrush brushBack = new SolidBrush(BackColor))
                g.FillRectangle(brushBack, ClientRectangle);
            int iTextWidth;
            if(Style == RadioPanelStyle.Normal)
            {
                // Normal style draws the caption so it ends 3 pixels left of the radio; the
                // measured width is at least 1 pixel even for empty text.
                iTextWidth = Math.Max(1, Convert.ToInt32(g.MeasureString(Text, Font).Width));
                using(SolidBrush brushText = new SolidBrush(Enabled ? ForeColor : SystemColors.InactiveCaptionText))
                    g.DrawString(Text, Font, brushText, rectRadio.X - iTextWidth - 3, 3);
            }
            else
            {
                Rectangle _rectHeader = new Rectangle(0, 0, ClientRectangle.Width, iHeaderHeight);
                // The gradient runs vertically from HeaderEndColor at the top to HeaderStartColor
                // at the bottom of the 20-pixel header.
                using(LinearGradientBrush _brush = new LinearGradientBrush(_rectHeader, colorGradientEnd, colorGradientStart, LinearGradientMode.Vertical))
                    g.FillRectangle(_brush, _rectHeader);
                using(SolidBrush brushText = new SolidBrush(Enabled ? ForeColor : SystemColors.InactiveCaptionText))
                    g.DrawString(Text, Font, brushText, rectRadio.Right + 3, 3);
            }
            System.Windows.Forms.VisualStyles.RadioButtonState enumState = Checked ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedNormal : System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal;
            // The disabled state takes precedence over hover.
            if(!Enabled)
                enumState = Checked ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedDisabled : System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedDisabled;
            else if(bMouseOverRadio)
                enumState = Checked ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedHot : System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedHot;
            RadioButtonRenderer.DrawRadioButton(g, new Point(rectRadio.X, 3), enumState);
            // The glyph renderer receives both the hover flag and the collapsed flag.
            if(ShowClose)
                CloseGlyphRenderer.Draw(g, rectCloseBounds.Location, bIsMouseOverClose, bClosed);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if(e.Button != MouseButtons.Left)
                return;
            // A click on the radio can only check the panel; unchecking happens only when another
            // panel is checked or through code.
            if(rectRadio.Contains(e.Location))
                Checked = true;
            // The collapse glyph toggles Closed, which resizes the panel and raises HeightChanged.
            if(ShowClose && rectCloseBounds.Contains(e.Location))
                Closed = !Closed;
            this.Invalidate();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Hover over the glyph area is tracked even when ShowClose is false, but the tooltip
            // appears only while the glyph is shown.
            bIsMouseOverClose = rectCloseBounds.Contains(e.Location);
            if(ShowClose && bIsMouseOverClose)
            {
                if(!tip.Active)
                {
                    tip.Active = true;
                    // The tooltip text names the action that a click would take.
                    tip.Show(Closed ? "Expand" : "Collapse", this, rectCloseBounds.Right, rectCloseBounds.Top);
                }
            }
            else
            {
                tip.Hide(this);
                tip.Active = false;
            }
            bMouseOverRadio = rectRadio.Contains(e.Location);
            // Repaints on every move so the hot radio state follows the pointer.
            this.Invalidate();
        }
        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears both hover flags so neither glyph stays in its hot state after the pointer
            // leaves.
            bIsMouseOverClose = false;
            bMouseOverRadio = false;
            this.Invalidate();
        }
    }
}
