/*
 * Paints a status strip as a light-grey vertical gradient with a one-pixel top border and a bitmap
 * sizing grip. Every item, button, label and panel background hook is overridden with an empty
 * body, so items show straight on the strip gradient. Text, images and separators are still drawn
 * by ToolStripProfessionalRenderer, the separators with the nested colour table.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Properties;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// This is a custom renderer for the Nokia CareSuite StatusStrip control.
    /// </summary>
    public class CareSuiteStatusStripRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Initializes a new instance of the CareSuiteStatusStripRenderer class.
        /// </summary>
        public CareSuiteStatusStripRenderer() : base(new CareSuiteStatusStripProfessionalColorTable())
        {
        }

        /// <summary>
        /// Raises the RenderButtonBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
        }

        /// <summary>
        /// Raises the ToolStripDropDownButtonBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
        }

        /// <summary>
        /// Raises the RenderItemBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
        {
        }

        /// <summary>
        /// Raises the LabelBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e)
        {
        }

        /// <summary>
        /// Raises the RenderMenuItemBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
        }

        /// <summary>
        /// Raises the RenderOverflowButtonBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e)
        {
        }

        /// <summary>
        /// Raises the RenderSplitButtonBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
        }

        /// <summary>
        /// Raises the StatusStripSizingGridBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderStatusStripSizingGrip(ToolStripRenderEventArgs e)
        {
            // Only a StatusStrip gets a grip, and the base is not called, so its default grip is
            // never drawn.
            StatusStrip statusStrip = e.ToolStrip as StatusStrip;
            if (statusStrip != null)
            {
                Rectangle sizeGripAreaRectangle = statusStrip.SizeGripBounds;
                // The image is disposed after drawing, so the property must not return a shared
                // instance.
                using (Image sizeGripImage = Resources.StatusStripSizingGrip)
                {
                    // Aligns the image to the bottom-right corner of the grip area. Example:
                    // bounds with right 500 and bottom 22 and a 12x12 image place it at (488, 10).
                    // An image larger than the area extends left and up past it.
                    Rectangle sizingGripImageRectangle = new Rectangle(
                        sizeGripAreaRectangle.Right - sizeGripImage.Width,
                        sizeGripAreaRectangle.Bottom - sizeGripImage.Height,
                        sizeGripImage.Width,
                        sizeGripImage.Height);

                    e.Graphics.DrawImage(sizeGripImage, sizingGripImageRectangle);
                }
            }
        }

        /// <summary>
        /// Raises the RenderToolStripBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // The gradient runs from y = 0 to the affected height, fading from grey 242 to 232.
            Brush gradientBackgroundBrush = new LinearGradientBrush(
                new Point(0, 0),
                new Point(0, e.AffectedBounds.Height),
                Color.FromArgb(242, 242, 242),
                Color.FromArgb(232, 232, 231));

            // The finally block releases the brush even if FillRectangle throws.
            try
            {
                e.Graphics.FillRectangle(gradientBackgroundBrush, e.AffectedBounds);
            }
            finally
            {
                if (gradientBackgroundBrush != null)
                {
                    gradientBackgroundBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Raises the RenderToolStripBorder event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // The border uses the gradient's end colour and covers only the top edge; the base
            // border is never drawn.
            using (Pen topBorderPen = new Pen(Color.FromArgb(232, 232, 231)))
            {
                // Runs from the top-left corner to the right edge at the same top coordinate.
                e.Graphics.DrawLine(
                    topBorderPen,
                    e.AffectedBounds.Location,
                    new Point(e.AffectedBounds.Right, e.AffectedBounds.Top));
            }
        }

        /// <summary>
        /// Raises the ToolStripContentPanelBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderToolStripContentPanelBackground(ToolStripContentPanelRenderEventArgs e)
        {
        }

        /// <summary>
        /// Raises the ToolStripPanelBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderToolStripPanelBackground(ToolStripPanelRenderEventArgs e)
        {
        }

        /// <summary>
        /// Raises the ToolStripStatusLabelBackground event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e)
        {
        }

        /// <summary>
        /// This is a custom color table for the Nokia CareSuite status strip renderer.
        /// </summary>
        private class CareSuiteStatusStripProfessionalColorTable : ProfessionalColorTable
        {
            /// <summary>
            /// Initializes a new instance of the CareSuiteStatusStripProfessionalColorTable class.
            /// </summary>
            public CareSuiteStatusStripProfessionalColorTable()
            {
                // Colours not overridden here follow the visual-style palette instead of plain
                // system colours.
                UseSystemColors = false;
            }

            /// <summary>
            /// Gets the color that is the dark part of a gradient on a ToolStripContainer.
            /// </summary>
            public override Color GripDark
            {
                // The sizing grip is a bitmap drawn by OnRenderStatusStripSizingGrip, so these
                // colours reach only grips the base still draws.
                get { return Color.FromArgb(166, 166, 166); }
            }

            /// <summary>
            /// Gets the color that is the light part of a gradient on a ToolStripContainer.
            /// </summary>
            public override Color GripLight
            {
                get { return Color.FromArgb(232, 232, 232); }
            }

            /// <summary>
            /// Gets the color that is the dark part of a gradient used on a ToolStripSeparator.
            /// </summary>
            public override Color SeparatorDark
            {
                // The dark and light separator shades are 221 and 243 grey.
                get { return Color.FromArgb(221, 221, 221); }
            }

            /// <summary>
            /// Gets the color that is the light part of a gradient used on a ToolStripSeparator.
            /// </summary>
            public override Color SeparatorLight
            {
                get { return Color.FromArgb(243, 243, 243); }
            }
        }
    }
}
