/*
 * A grid text cell that paints an image-based progress bar with a centered message instead of its
 * text. The cell value is read as a percentage of 100. Paint lets the base cell draw the
 * background and borders, then RenderProgressBar draws the empty track in three slices (left cap,
 * stretched middle, right cap) and the fill on top in three slices whose widths follow the value.
 * The fill image is chosen by ProgressBarState, and changing the state or Message repaints the
 * cell.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.MultiRefurbish.Controls
{
    internal sealed class DataGridViewProgressBarCell : DataGridViewTextBoxCell
    {
        #region Constants

        /// <summary>
        /// Track slices come from a 10-pixel-high image with 5-pixel caps. Fill slices are 8 pixels
        /// high with 4-pixel caps and are inset by a 1-pixel padding. The whole bar is kept 3
        /// pixels in from the cell's left edge.
        /// </summary>
        private const int ProgressBarHeight = 10;
        /// <summary>
        /// The value that fills the bar completely, so the cell value acts as a percentage.
        /// </summary>
        private const int ProgressMaxValue = 100;
        private const int HorizontalOffset = 3;
        private static readonly Size ProgressBarBackgroundCapSize = new Size(5, 10);
        private static readonly Size ProgressBarCapSize = new Size(4, 8);
        private static readonly Padding ProgressBarPadding = new Padding(1);

        #endregion

        #region Fields

        private ProgressBarState state;
        private string message;

        #endregion

        #region Properties

        public ProgressBarState ProgressBarState
        {
            get
            {
                return state;
            }

            set
            {
                state = value;

                if (DataGridView != null)
                {
                    DataGridView.InvalidateCell(this);
                }
            }
        }

        public string Message
        {
            get
            {
                return message;
            }

            set
            {
                message = value;

                if (DataGridView != null)
                {
                    DataGridView.InvalidateCell(this);
                }
            }
        }

        /// <summary>
        /// Returns the fill image for the current state. An undefined state throws
        /// InvalidOperationException as soon as a fill slice is drawn.
        /// </summary>
        private Image ProgressBarImage
        {
            get
            {
                switch (ProgressBarState)
                {
                    case ProgressBarState.Completed:
                        return Properties.Resources.ProgressBarItemCompleted;

                    case ProgressBarState.Faulted:
                        return Properties.Resources.ProgressBarItemFaulted;

                    case ProgressBarState.Normal:
                        return Properties.Resources.ProgressBarItemNormal;

                    default:
                        throw new InvalidOperationException("Invalid ProgressBar state value.");
                }
            }
        }
        #endregion

        #region Protected Methods

        protected override void Paint(
            System.Drawing.Graphics graphics, 
            Rectangle clipBounds, 
            Rectangle cellBounds, 
            int rowIndex, 
            DataGridViewElementStates cellState, 
            object orginalValue, 
            object formattedValue, 
            string errorText, 
            DataGridViewCellStyle cellStyle, 
            DataGridViewAdvancedBorderStyle advancedBorderStyle, 
            DataGridViewPaintParts paintParts)
        {            
            // Passing an empty formatted value lets the base cell paint its background and borders
            // without its own text, which leaves room for the bar and message.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, orginalValue, string.Empty, errorText, cellStyle, advancedBorderStyle, paintParts);

            // Mono's column InheritedStyle leaves out the grid's default font; the cell style has it.
            Font font = OwningColumn.InheritedStyle.Font ?? cellStyle.Font;

            // A font one unit smaller than the source font is created for each paint and disposed
            // by the using block.
            using (var textFont = new Font(font.FontFamily, font.Size - 1))
            {
                Size messageSize = TextRenderer.MeasureText(graphics, Message, textFont);

                // Convert.ToInt32 turns a null value into 0, which draws an empty bar, and it
                // throws on a value it cannot convert. The bar is drawn before the message so the
                // text lies on top.
                RenderProgressBar(graphics, cellBounds, Convert.ToInt32(orginalValue, CultureInfo.InvariantCulture));

                // Centers the message in the cell. For example, with a 100-pixel-wide cell and
                // 40-pixel-wide text, the text starts 30 pixels in.
                var messagePoint = new PointF(
                    cellBounds.X + (cellBounds.Width - messageSize.Width) / 2,
                    cellBounds.Y + (cellBounds.Height - messageSize.Height) / 2);

                TextRenderer.DrawText(graphics, Message, textFont, new Point((int)messagePoint.X, (int)messagePoint.Y), cellStyle.ForeColor);
            }
        }

        private static void RenderProgressBarBackgroundLeftCap(Graphics graphics, Rectangle bounds)
        {
            var source = new Rectangle(0, 0, ProgressBarBackgroundCapSize.Width, ProgressBarBackgroundCapSize.Height);
            // Track slices are raised by the top padding, so the 10-pixel track starts one pixel
            // above the 8-pixel fill and frames it.
            var destination = new Rectangle(
                bounds.Left + HorizontalOffset, 
                (int)(bounds.Top + bounds.Height / 2.0 - ProgressBarCapSize.Height / 2.0 - ProgressBarPadding.Top), source.Width, source.Height);

            graphics.DrawImage(Properties.Resources.ProgressBarItemEmpty, destination, source, GraphicsUnit.Pixel);
        }

        private static void RenderProgressBarBackgroundMiddle(Graphics graphics, Rectangle bounds)
        {
            // Takes the 1-pixel column just right of the left cap and stretches it. For a
            // 106-pixel cell the stretch is 106 - 10 - 6 = 90 pixels.
            Rectangle source = new Rectangle(ProgressBarBackgroundCapSize.Width, 0, 1, ProgressBarHeight);
            Rectangle destination = new Rectangle(
                bounds.Left + HorizontalOffset + ProgressBarBackgroundCapSize.Width,
                (int)(bounds.Top + bounds.Height / 2.0 - ProgressBarCapSize.Height / 2.0 - ProgressBarPadding.Top),
                bounds.Width - (2 * ProgressBarBackgroundCapSize.Width) - (2 * HorizontalOffset), source.Height);

            graphics.DrawImage(Properties.Resources.ProgressBarItemEmpty, destination, source, GraphicsUnit.Pixel);
        }

        private static void RenderProgressBarBackgroundRightCap(Graphics graphics, Rectangle bounds)
        {
            var source = new Rectangle(
                Properties.Resources.ProgressBarItemNormal.Width - ProgressBarBackgroundCapSize.Width + HorizontalOffset - 1, 
                0, ProgressBarBackgroundCapSize.Width + HorizontalOffset - 1, ProgressBarBackgroundCapSize.Height);

            var destination = new Rectangle(
                bounds.Right - ProgressBarBackgroundCapSize.Width - 2 * HorizontalOffset, 
                (int)(bounds.Top + bounds.Height / 2.0 - ProgressBarCapSize.Height / 2.0 - ProgressBarPadding.Top), source.Width, source.Height);

            graphics.DrawImage(Properties.Resources.ProgressBarItemEmpty, destination, source, GraphicsUnit.Pixel);
        }

        private void RenderProgressBar(Graphics graphics, Rectangle cellBounds, int value)
        {
            RenderProgressBarBackgroundLeftCap(graphics, cellBounds);
            RenderProgressBarBackgroundMiddle(graphics, cellBounds);
            RenderProgressBarBackgroundRightCap(graphics, cellBounds);

            // The fill span is the cell width less both offsets and one pixel. For a 106-pixel
            // cell at value 50 the span is 99, giving a fill width of (int)(0.5 * 99) = 49. Values
            // above 100 give wider fills, which the slice methods clamp.
            float imageWidth = cellBounds.Width - (2 * HorizontalOffset) - 1;
            value = (int)((value / (float)ProgressMaxValue) * imageWidth);
            
            RenderProgressBarLeftCap(graphics, cellBounds, value);
            RenderProgressBarMiddle(graphics, cellBounds, value);
            RenderProgressBarRightCap(graphics, cellBounds, value);
        }

        private void RenderProgressBarLeftCap(Graphics graphics, Rectangle bounds, int width)
        {
            // A zero or negative width draws nothing. Otherwise up to 4 pixels of the cap are
            // copied, so a 2-pixel fill shows only half the cap.
            if (width <= 0)
            {
                return;
            }

            var source = new Rectangle(0, 0, Math.Min(ProgressBarCapSize.Width, width), ProgressBarCapSize.Height);
            var destination = new Rectangle(
                bounds.Left + ProgressBarPadding.Left + HorizontalOffset,
                (int)(bounds.Top + bounds.Height / 2.0 - ProgressBarCapSize.Height / 2.0), source.Width, source.Height);

            graphics.DrawImage(ProgressBarImage, destination, source, GraphicsUnit.Pixel);
        }

        private void RenderProgressBarMiddle(Graphics graphics, Rectangle bounds, int width)
        {
            // The middle starts after the cap and the padding, so its width is the fill width less
            // 5; at a width of 49 it is 44. It is also capped at the cell width less 10, so large
            // values stay inside the track.
            width = width - ProgressBarCapSize.Width - ProgressBarPadding.Left;

            if (width <= 0)
            {
                return;
            }

            Rectangle source = new Rectangle(ProgressBarCapSize.Width, 0, 1, ProgressBarHeight - ProgressBarPadding.Vertical);
            Rectangle destination = new Rectangle(
                bounds.Left + ProgressBarCapSize.Width + ProgressBarPadding.Left + HorizontalOffset,
                (int)(bounds.Top + bounds.Height / 2.0 - ProgressBarCapSize.Height / 2.0),
                Math.Min(bounds.Width - ProgressBarPadding.Vertical - (2 * ProgressBarCapSize.Width), width), source.Height);

            graphics.DrawImage(ProgressBarImage, destination, source, GraphicsUnit.Pixel);
        }

        private void RenderProgressBarRightCap(Graphics graphics, Rectangle bounds, int width)
        {
            // The right cap appears only once the fill reaches its last 4 pixels. For a 106-pixel
            // cell the threshold is 106 - 6 - 1 - 4 = 95, so a width of 49 (value 50) draws
            // nothing, while 99 (value 100) draws the full 4-pixel cap.
            width -= bounds.Width - (2 * HorizontalOffset) - 1 - ProgressBarCapSize.Width;

            if (width <= 0)
            {
                return;
            }

            // Copies from the last 4 columns of the fill image.
            Rectangle source = new Rectangle(
                ProgressBarImage.Width - ProgressBarCapSize.Width, 0, Math.Min(ProgressBarCapSize.Width, width), ProgressBarCapSize.Height);

            Rectangle destination = new Rectangle(
                bounds.Right - ProgressBarPadding.Right - HorizontalOffset - ProgressBarCapSize.Width,
                (int)(bounds.Top + bounds.Height / 2.0 - ProgressBarCapSize.Height / 2.0), source.Width, source.Height);

            graphics.DrawImage(ProgressBarImage, destination, source, GraphicsUnit.Pixel);
        }
        #endregion
    }
}
