/*
 * Paints a panel's surface as a linear gradient between two colors along a chosen direction, then
 * lets the normal panel painting and Paint handlers run on top. The three properties only store
 * values in fields that OnPaint reads on each repaint, so setting them does not redraw the panel
 * by itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Nokia CareSuite WinForms GradientPanel Control
    /// </summary>
    public class GradientPanel : Panel
    {
        /// <summary>
        /// Vertical by default, so the start color sits at the top and the end color at the bottom.
        /// </summary>
        private LinearGradientMode m_LinearGradientMode = LinearGradientMode.Vertical;
        /// <summary>
        /// Both defaults are light grays, with the start slightly lighter than the end.
        /// </summary>
        private System.Drawing.Color m_BackColorGradientStart = Color.FromArgb(243, 243, 243);
        private System.Drawing.Color m_BackColorGradientEnd = Color.FromArgb(225, 225, 225);

        /// <summary>
        /// LinearGradientMode
        /// </summary>
        public LinearGradientMode LinearGradientMode
        {
            get
            {
                return this.m_LinearGradientMode;
            }
            set
            {
                this.m_LinearGradientMode = value;
            }
        }

        /// <summary>
        /// Start Color for BackColorGradient
        /// </summary>
        public Color BackColorGradientStart
        {
            get
            {
                return this.m_BackColorGradientStart;
            }
            set
            {
                this.m_BackColorGradientStart = value;
            }
        }

        /// <summary>
        /// End Color for BackColorGradient
        /// </summary>
        public Color BackColorGradientEnd
        {
            get
            {
                return this.m_BackColorGradientEnd;
            }
            set
            {
                this.m_BackColorGradientEnd = value;
            }
        }

        /// <summary>
        /// OnPaint event handler
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    // For a 200 by 100 panel this gives a 199 by 99 rectangle, so the gradient
                    // fills columns 0 to 198 and rows 0 to 98.
                    Rectangle Rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                    LinearGradientBrush backBrush = new LinearGradientBrush(Rect, this.BackColorGradientStart, this.BackColorGradientEnd, this.LinearGradientMode);

                    e.Graphics.FillRectangle(backBrush, Rect);
                }

                // Runs after the gradient fill, so Paint subscribers draw over it, and it still
                // runs when e is null.
                base.OnPaint(e);
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged with its stack, so callers see it as if it were
                // never caught.
                throw;
            }
        }
    }
}
