/*
 * Draws a solid one-pixel border round the client area over the normal label painting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// A label with a one-pixel border in BorderColor; Transparent draws none.
    /// </summary>
    public class hkLabel : Label
    {
        private Color m_borderColor = Color.Transparent;

        public Color BorderColor
        {
            get { return m_borderColor; }
            // Invalidate repaints at once, so a new colour shows without waiting for another
            // repaint.
            set { m_borderColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paints first so the border is drawn on top of the background.
            base.OnPaint(e);
            if (m_borderColor != Color.Transparent)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, m_borderColor, ButtonBorderStyle.Solid);
        }
    }
}
