/*
 * Paints a table layout panel's whole client area with a three-color linear gradient and, when
 * DrawBorder is set, a one-pixel frame. Selected chooses between two independent color sets,
 * normal and selected, each with start, middle and end colors plus a border color. The gradient
 * runs in LinearGradientMode, vertical by default, with the middle color pinned at the halfway
 * point. With the default normal colors both ends match and the middle is lighter, giving a
 * mirrored band. The property setters only store values and request no repaint, so a change shows
 * at the next paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// DoubleBuffered, gradient supported table layout panel
    /// </summary>
    public sealed class ReflectedGradientTableLayoutPanel : DoubleBufferedTableLayoutPanel
    {
        #region FIELDS...

        /// <summary>
        /// Read only in OnPaint to pick the selected color set; it starts false, so the normal
        /// colors are used.
        /// </summary>
        private bool m_Selected;
        /// <summary>
        /// False by default, so no frame is drawn unless it is set.
        /// </summary>
        private bool m_DrawBorder;

        private System.Drawing.Drawing2D.LinearGradientMode m_LinearGradientMode =
            System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        private System.Drawing.Color m_BackColorGradientStart =
            Color.FromArgb(89, 90, 90);
        private System.Drawing.Color m_BackColorGradientMiddle =
            Color.FromArgb(127, 127, 127);
        private System.Drawing.Color m_BackColorGradientEnd =
            Color.FromArgb(89, 90, 90);

        private System.Drawing.Color m_BorderColor =
            Color.Black;

        /// <summary>
        /// The selected set defaults to plain white, so a selected panel paints a flat white fill,
        /// framed in black when DrawBorder is on.
        /// </summary>
        private System.Drawing.Color m_BackColorGradientStartSelected =
            Color.White;
        private System.Drawing.Color m_BackColorGradientMiddleSelected =
            Color.White;
        private System.Drawing.Color m_BackColorGradientEndSelected =
            Color.White;
        private System.Drawing.Color m_BorderColorSelected =
            Color.Black;
        #endregion

        #region PROPERTIES...
        /// <summary>
        /// The base constructor turns on DoubleBuffered, so the gradient fill is composed off
        /// screen before it is shown.
        /// </summary>
        public ReflectedGradientTableLayoutPanel() : base()
        {
        }
        public bool Selected
        {
            get { return m_Selected; }
            set { m_Selected = value; }
        }
        public System.Drawing.Drawing2D.LinearGradientMode LinearGradientMode
        {
            get { return m_LinearGradientMode; }
            set { m_LinearGradientMode = value; }
        }
        public bool DrawBorder
        {
            get { return m_DrawBorder; }
            set { m_DrawBorder = value; }
        }
        public System.Drawing.Color BackColorGradientStart
        {
            get { return m_BackColorGradientStart; }
            set { m_BackColorGradientStart = value; }
        }
        public System.Drawing.Color BackColorGradientMiddle
        {
            get { return m_BackColorGradientMiddle; }
            set { m_BackColorGradientMiddle = value; }
        }
        public System.Drawing.Color BackColorGradientEnd
        {
            get { return m_BackColorGradientEnd; }
            set { m_BackColorGradientEnd = value; }
        }
        public System.Drawing.Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; }
        }
        public System.Drawing.Color BackColorGradientStartSelected
        {
            get { return m_BackColorGradientStartSelected; }
            set { m_BackColorGradientStartSelected = value; }
        }
        public System.Drawing.Color BackColorGradientMiddleSelected
        {
            get { return m_BackColorGradientMiddleSelected; }
            set { m_BackColorGradientMiddleSelected = value; }
        }
        public System.Drawing.Color BackColorGradientEndSelected
        {
            get { return m_BackColorGradientEndSelected; }
            set { m_BackColorGradientEndSelected = value; }
        }
        public System.Drawing.Color BorderColorSelected
        {
            get { return m_BorderColorSelected; }
            set { m_BorderColorSelected = value; }
        }
        #endregion

        #region METHODS...


        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // A null argument paints nothing.
                if (e != null)
                {
                    // The brush rectangle equals the client area, so the start and end colors fall
                    // exactly on its edges.
                    Rectangle rect = new Rectangle(0, 0, Width, Height);

                    if (Selected)
                    {
                        using (LinearGradientBrush lgbackground =
                            new LinearGradientBrush(rect,
                                BackColorGradientStartSelected,
                                BackColorGradientEndSelected,
                                LinearGradientMode))
                        {
                            // InterpolationColors replaces the two colors passed to the brush
                            // constructor; the blend's first and last entries repeat them, so the
                            // edges keep those colors.
                            ColorBlend cblendbackground = new ColorBlend();
                            cblendbackground.Colors =
                                new Color[]{ BackColorGradientStartSelected,
                                    BackColorGradientMiddleSelected,
                                    BackColorGradientEndSelected};
                            // Positions must begin at 0, end at 1 and match Colors in length; 0.5
                            // puts the middle color on the center line.
                            cblendbackground.Positions =
                                new float[] { 0f, 0.5f, 1f, };
                            lgbackground.InterpolationColors = cblendbackground;
                            e.Graphics.FillRectangle(lgbackground, rect);
                            if (DrawBorder)
                            {
                                using (Pen pen = new Pen(BorderColorSelected))
                                {
                                    // One less than the size on each axis because DrawRectangle
                                    // with a one-pixel pen covers width+1 by height+1 pixels;
                                    // without it the right and bottom edges would fall outside the
                                    // panel.
                                    Rectangle borderRect = new Rectangle(0, 0, Width - 1, Height - 1);
                                    e.Graphics.DrawRectangle(pen, borderRect);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same fill and frame as the selected branch, using the normal color set.
                        using (LinearGradientBrush lgbackground =
                            new LinearGradientBrush(rect,
                                BackColorGradientStart,
                                BackColorGradientEnd,
                                LinearGradientMode))
                        {
                            ColorBlend cblendbackground = new ColorBlend();
                            cblendbackground.Colors =
                                new Color[]{ BackColorGradientStart,
                                    BackColorGradientMiddle,
                                    BackColorGradientEnd};
                            cblendbackground.Positions =
                                new float[] { 0f, 0.5f, 1f, };
                            lgbackground.InterpolationColors = cblendbackground;
                            e.Graphics.FillRectangle(lgbackground, rect);
                            if (DrawBorder)
                            {
                                using (Pen pen = new Pen(BorderColor))
                                {
                                    Rectangle borderRect = new Rectangle(0, 0, Width - 1, Height - 1);
                                    e.Graphics.DrawRectangle(pen, borderRect);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }


        #endregion
    }
}
