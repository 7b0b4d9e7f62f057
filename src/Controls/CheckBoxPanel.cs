/*
 * A GroupBox that paints its own header: a check box next to the title text, plus an optional
 * close glyph that collapses the panel down to its header. Checking the box enables or disables
 * the direct child controls. Closing hides them, shrinks the panel to the header height and stores
 * the open height in iFullHeight. HeightChanged reports each height change as a signed delta.
 * OnSizeChanged computes the check box and close rectangles, and OnPaint and the mouse handlers
 * both rely on them, so the title and Style setters call OnSizeChanged before repainting.
 */
#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace BRASATEC.Forms.Controls
{
  public class CheckBoxPanel : GroupBox
  {
    #region Constructor

    public CheckBoxPanel()
      : base()
    {
      // UserPaint hands all drawing to OnPaint, double buffering avoids flicker on the frequent
      // hover repaints, and Selectable lets the panel take focus.
      SetStyle(ControlStyles.UserPaint, true);
      SetStyle(ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      SetStyle(ControlStyles.Selectable, true);

      this.Size = new Size(350, 200);
      this.Padding = new Padding(0,7,0,0);
      this.BackColor = SystemColors.Window;
    }

    #endregion

    #region Properties

    #region - Rectangles -

    /// <summary>
    /// Hit-test and drawing area of the check box; Normal style only moves it, Header style
    /// replaces it with a rectangle at (6,3).
    /// </summary>
    private Rectangle rectCheckBox = new Rectangle(0, 0, 12, 13);

    /// <summary>
    /// Height to restore when the panel is reopened; while closed, the Height setter writes here
    /// instead of resizing.
    /// </summary>
    private int iFullHeight = 200;
    /// <summary>
    /// Height of the collapsed panel and of the painted header band.
    /// </summary>
    private const int iHeaderHeight = 20;
    private Rectangle rectCloseBounds = new Rectangle(0, 0, 16, 16);

    #endregion

    #region - Features -

    private bool bChecked;

    /// <summary>
    /// Gets/sets whether the CheckBoxPanel is checked.
    /// </summary>
    [DefaultValue(false)]
    public bool Checked
    {
      get { return bChecked; }
      set
      {
        // Setting the current value does nothing, so no event fires and the children are left
        // untouched.
        if (bChecked != value)
        {
          bChecked = value;
          // The event fires before the children are updated, so handlers still see the old Enabled
          // state of the child controls.
          if (CheckedChangedEvent != null)
            CheckedChangedEvent(this, EventArgs.Empty);

          foreach (Control c in Controls)
          {
            c.Enabled = value;
          }

          Invalidate();
        }
      }
    }

    /// <summary>
    /// The int argument is a delta: closing a 200-high panel passes 20 - 200 = -180, and reopening
    /// it passes +180.
    /// </summary>
    private HeightChangedHandler HeightChangedEvent;
    public event HeightChangedHandler HeightChanged
    {
      add { HeightChangedEvent += value; }
      remove { HeightChangedEvent -= value; }
    }

    private EventHandler CheckedChangedEvent;
    public event EventHandler CheckedChanged
    {
      add { CheckedChangedEvent += value; }
      remove { CheckedChangedEvent -= value; }
    }

    [DefaultValue(true)]
    public bool ShowClose
    {
      get { return bShowClose; }
      set
      {
        if (bShowClose != value)
        {
          bShowClose = value;
          Invalidate();
        }
      }
    }
    private bool bShowClose = true;

    private bool bClosed;

    [DefaultValue(false)]
    public bool Closed
    {
      get { return bClosed; }
      set
      {
        if (bClosed != value)
        {
          bClosed = value;
          if (value)
          {
            // The open height must be saved before shrinking; base.Height is used because the new
            // Height setter would see Closed already true and only overwrite iFullHeight.
            iFullHeight = Height;
            base.Height = iHeaderHeight;
            if (HeightChangedEvent != null)
            {
              HeightChangedEvent(this, iHeaderHeight - iFullHeight);
            }
          }
          else
          {
            base.Height = iFullHeight;
            if (HeightChangedEvent != null)
            {
              HeightChangedEvent(this, iFullHeight - iHeaderHeight);
            }
          }

          foreach (Control c in Controls)
            c.Visible = !value;

          Invalidate();
          // The parent is repainted too, because the height change uncovers or covers part of its
          // surface.
          if (Parent != null)
            Parent.Invalidate();
        }
      }
    }

    /// <summary>
    /// Re-exposes MouseClick with Browsable(true) so the designer lists it; handlers are attached
    /// to the base event unchanged.
    /// </summary>
    [Browsable(true)]
    public new event MouseEventHandler MouseClick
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

    #endregion

    #region - Sizing -

    /// <summary>
    /// The tooltip starts inactive, and OnMouseMove uses Active as the flag for whether it is
    /// currently shown.
    /// </summary>
    private ToolTip tip = new ToolTip { Active = false };

    public new int Height
    {
      get { return base.Height; }
      set
      {
        // While closed, a new height is only remembered for reopening and the panel stays at
        // header height; when open, a change from 200 to 250 raises HeightChanged with +50.
        if (value != base.Height)
        {
          // resize underlying control
          if (Closed)
          {
            iFullHeight = value;
          }
          else
          {
            int OldHeight = base.Height;
            base.Height = value;
            if (HeightChangedEvent != null)
            {
              HeightChangedEvent(this, value - OldHeight);
            }
          }
        }
      }
    }

    [DefaultValue(typeof(Size), "350,200")]
    public new Size Size
    {
      get { return base.Size; }
      set
      {
        if (base.Size != value)
        {
          base.Size = value;
          // Only an open panel records the new height as its full height; this setter raises no
          // HeightChanged.
          if (!Closed)
            iFullHeight = value.Height;
        }
      }
    }

    [DefaultValue(typeof(Padding), "0,7,0,0")]
    public new Padding Padding
    {
      get { return base.Padding; }
      set
      {
        base.Padding = value;
      }
    }

    #endregion

    #region - Titles -

    private int iTitleWidth = 200;
    [DefaultValue(200)]
    public int TitleWidth
    {
      get { return iTitleWidth; }
      set
      {
        if (iTitleWidth != value)
        {
          iTitleWidth = value;
          // Calling OnSizeChanged directly recomputes the header rectangles without a real resize,
          // and it also raises SizeChanged.
          OnSizeChanged(EventArgs.Empty);
          Invalidate();
        }
      }
    }
    
    [DefaultValue(0)]
    public int TitleRightPadding
    {
      get { return iTitleRightPadding; }
      set
      {
        if (iTitleRightPadding != value)
        {
          iTitleRightPadding = value;
          OnSizeChanged(EventArgs.Empty);
          Invalidate();
        }
      }
    }
    private int iTitleRightPadding;

    [DefaultValue(0)]
    public int TitleLeftMargin
    {
      get { return iTitleLeftMargin; }
      set
      {
        if (iTitleLeftMargin != value)
        {
          iTitleLeftMargin = value;
          OnSizeChanged(EventArgs.Empty);
          Invalidate();
        }
      }
    }
    private int iTitleLeftMargin;

    #endregion

    #region - Displaying -

    /// <summary>
    /// Set only in Normal style, where the check box and close glyph are aligned to its right edge.
    /// </summary>
    private Rectangle rectTitleBounds;

    private CheckBoxPanelStyle enumStyle;
    [DefaultValue(CheckBoxPanelStyle.Normal)]
    public CheckBoxPanelStyle Style
    {
      get { return enumStyle; }
      set
      {
        if (enumStyle != value)
        {
          enumStyle = value;
          // Recomputes the header rectangles for the new style.
          OnSizeChanged(EventArgs.Empty);
          Invalidate();
        }
      }
    }

    /// <summary>
    /// The header gradient is painted from HeaderEndColor at the top to HeaderStartColor at the
    /// bottom; neither setter repaints, so a new color shows on the next paint.
    /// </summary>
    Color colorGradientStart = SystemColors.Control;
    public Color HeaderStartColor
    {
      get { return colorGradientStart; }
      set { colorGradientStart = value; }
    }

    public Color HeaderEndColor
    {
      get { return colorGradientEnd; }
      set { colorGradientEnd = value; }
    }
    Color colorGradientEnd = SystemColors.ControlLightLight;

    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// Disposes the close glyph's tooltip along with the panel.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        tip.Dispose();
      base.Dispose(disposing);
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      if (Style == CheckBoxPanelStyle.Normal)
      {
        // Example with margin 0, width 200, right padding 0: the title spans 0 to 200, the close
        // glyph sits at x = 184 and the check box at 169; without the close glyph the check box is
        // at 200 - 12 = 188.
        rectTitleBounds = new Rectangle(TitleLeftMargin, 0, TitleWidth, iHeaderHeight);
        if (ShowClose)
        {
          rectCloseBounds = new Rectangle(rectTitleBounds.Right - 16 - iTitleRightPadding, 2, 16, 16);
          rectCheckBox.Location = new Point(rectCloseBounds.Left - 15, 3);
        }
        else
        {
          rectCheckBox.Location = new Point(rectTitleBounds.Right - rectCheckBox.Width - iTitleRightPadding, 3);
        }
      }
      else if (Style == CheckBoxPanelStyle.Header)
      {
        rectCheckBox = new Rectangle(6, 3, 12, 13);
        // With width 350 and a 17 px scroll bar, the close glyph starts at 350 - 24 - 17 = 309,
        // and moves to 326 when the parent shows a vertical scroll bar.
        rectCloseBounds = new Rectangle(ClientSize.Width - 24 - SystemInformation.VerticalScrollBarWidth, 2, 16, 16);

        if (Parent != null && Parent is ScrollableControl)
        {
          ScrollableControl scrollParent = Parent as ScrollableControl;
          if (scrollParent.VerticalScroll.Visible)
          {
            rectCloseBounds.Offset(SystemInformation.VerticalScrollBarWidth, 0);
          }
        }
      }

      base.OnSizeChanged(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Graphics g = e.Graphics;

      // Fill Background
      using (SolidBrush brushBack = new SolidBrush(BackColor))
        g.FillRectangle(brushBack, ClientRectangle);

      // Draw checkbox text
      if (Style == CheckBoxPanelStyle.Normal)
      {
        // The text is drawn so that it ends 3 px left of the check box; the width is held to at
        // least 1 px.
        int iCheckBoxTextWidth = Math.Max(1, Convert.ToInt32(g.MeasureString(Text, Font).Width));
        using (SolidBrush brushText = new SolidBrush(Enabled ? ForeColor : SystemColors.InactiveCaptionText))
          g.DrawString(Text, Font, brushText, rectCheckBox.X - iCheckBoxTextWidth - 3, 3);
      }
      else
      {
        // Draw header
        Rectangle rectHeader = new Rectangle(0, 0, ClientRectangle.Width, iHeaderHeight);
        // In Header style the full-width band is filled first, so the text and check box are
        // painted over it.
        using (LinearGradientBrush HeaderBrush = new LinearGradientBrush(
          rectHeader, colorGradientEnd, colorGradientStart, LinearGradientMode.Vertical))
          g.FillRectangle(HeaderBrush, rectHeader);
        using (SolidBrush brushText = new SolidBrush(Enabled ? ForeColor : SystemColors.InactiveCaptionText))
          g.DrawString(Text, Font, brushText, rectCheckBox.Right + 3, 3);
      }
      
      // Draw checkbox
      System.Windows.Forms.VisualStyles.CheckBoxState state = (Checked)
        ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal
        : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;

      // Disabled takes precedence over hover when choosing the check box state.
      if (!Enabled)
        state = (Checked) ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled;
      else if (bMouseOverCheckBox)
        state = (Checked) ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedHot : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedHot;

      CheckBoxRenderer.DrawCheckBox(g, new Point(rectCheckBox.X, 3), state);

      // Draw Close Button
      if (ShowClose)
      {
        // The glyph receives both the hover flag and the closed state, so its look can follow
        // both.
        CloseGlyphRenderer.Draw(g, rectCloseBounds.Location, bIsMouseOverClose, bClosed);
      }
    }

    /// <summary>
    /// Hover flags are set by OnMouseMove, cleared by OnMouseLeave and read by OnPaint.
    /// </summary>
    bool bIsMouseOverClose = false;
    bool bMouseOverCheckBox = false;
    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      // Only the left button toggles; the check box and close areas are tested separately, so a
      // click toggles whichever rectangle contains it.
      if (e.Button != MouseButtons.Left) return;

      // Clicked checkbox
      if (rectCheckBox.Contains(e.Location))
        Checked = !Checked;

      if (ShowClose && rectCloseBounds.Contains(e.Location))
        Closed = !Closed;

      Invalidate();
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);

      // Close button highlighting
      bIsMouseOverClose = rectCloseBounds.Contains(e.Location);
      // The tooltip is shown once per entry into the close area; its text follows Closed at that
      // moment and is not refreshed by the click.
      if (ShowClose && bIsMouseOverClose)
      {
        if (!tip.Active)
        {
          tip.Active = true;
          tip.Show(Closed ? "Expand" : "Collapse", this, rectCloseBounds.Right, rectCloseBounds.Top);
        }
      }
      else
      {
        tip.Hide(this);
        tip.Active = false;
      }

      // checkbox highlighting
      bMouseOverCheckBox = rectCheckBox.Contains(e.Location);

      // Repaints on every move so the hover states of the check box and close glyph stay current.
      Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      // Clears both hover states so nothing stays highlighted after the pointer leaves.
      bIsMouseOverClose = false;
      bMouseOverCheckBox = false;
      Invalidate();
    }
    
    #endregion

  }
}
