using System.Drawing;

namespace BRASATEC.Forms.Controls
{
    /// <summary>
    /// Draws the collapse/expand glyph in the header of RadioPanel and CheckBoxPanel.
    /// </summary>
    internal static class CloseGlyphRenderer
    {
        /// <summary>
        /// Draws the plus glyph at pt when bClosed and the minus glyph otherwise. When bHot the
        /// glyph is marked as RestoreButton marks its hover: a light fill and a faint frame.
        /// </summary>
        public static void Draw(Graphics g, Point pt, bool bHot, bool bClosed)
        {
            using (Image img = bClosed ? Properties.Resources.plus : Properties.Resources.minus)
            {
                Rectangle r = new Rectangle(pt, img.Size);
                if (bHot)
                {
                    g.FillRectangle(SystemBrushes.ButtonHighlight, r);
                    r.Width -= 1;
                    r.Height -= 1;
                    using (Pen pen = new Pen(Color.FromArgb(50, SystemColors.Highlight)))
                        g.DrawRectangle(pen, r);
                }
                g.DrawImage(img, pt.X, pt.Y, img.Width, img.Height);
            }
        }
    }
}
