/*
 * Draws a one-pixel outline around a panel in a settable color, black unless changed. OnPaint
 * creates a pen from BorderColor on every paint, so the outline follows the current color.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Overriding Panel's OnPaint-method with border drawing method.
    /// </summary>
    public sealed class BorderedPanel : Panel
    {
        #region Data_Members
        private Color m_BorderColor = Color.Black;
        #endregion

        #region Constructors
        ///<summary>
        /// Constructor of BorderedPanel
        /// </summary>
        public BorderedPanel()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Border-color of this Border-panel.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return m_BorderColor;
            }
            // Only stores the value and asks for no repaint, so a new color appears at the next
            // paint.
            set
            {
                m_BorderColor = value;
            }
        }
        #endregion

        #region Protected_Methods
        /// <summary>
        /// Draws a border around the panel.
        /// </summary>
        /// <param name="e">PaintEventArgs that says which objects should be redrawn.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                if (e != null)
                {
                    using (Pen pen1 = new Pen(this.BorderColor))
                    {
                        // One pixel is taken off width and height so the outline stays inside the
                        // panel; a 100 by 50 panel gets edges at x 0 and 99, y 0 and 49.
                        Rectangle rectangle1 = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                        e.Graphics.DrawRectangle(pen1, rectangle1);
                    }
                }
			}
			catch( Exception )
			{
				throw;
			}
        }
        #endregion
    }
}
