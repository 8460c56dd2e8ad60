/*
 * Draws, inside a text-box cell, a horizontal progress bar with a message on top. Paint lets the
 * base draw the background and borders without text. It then reads the cell value as a percentage
 * of 100 and draws the bar, and last the Message centred over it. The bar is built from image
 * resources in three slices: a left cap, a one-pixel middle column stretched to length, and a
 * right cap. The empty track is drawn first, then the fill image chosen by ProgressBarState,
 * clipped to the filled width. Setting State or Message invalidates the cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.Downloads.Properties;
using Nokia.CareSuite.UI.Controls;
using Font = System.Drawing.Font;

namespace Nokia.CareSuite.PlugIns.Downloads.Controls
{
    sealed class DataGridViewProgressCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Height in pixels of the track slices taken from the empty image.
        /// </summary>
        private const Int32 ProgressBarHeight = 10;
        /// <summary>
        /// Cell values are read as parts of this, so 100 means a full bar.
        /// </summary>
        private const Int32 ProgressMaxValue = 100;
        /// <summary>
        /// Gap in pixels between each cell edge and the bar.
        /// </summary>
        private const Int32 HorizontalOffset = 3;
        /// <summary>
        /// Track caps are 5 wide and as tall as the track.
        /// </summary>
        private static readonly Size ProgressBarBackgroundCapSize = new Size(5, ProgressBarHeight);
        /// <summary>
        /// Fill caps are 4 by 8, two pixels shorter than the track, so the fill sits inside it.
        /// </summary>
        private static readonly Size ProgressBarCapSize = new Size(4, 8);
        /// <summary>
        /// One-pixel margin on every side between the track outline and the fill.
        /// </summary>
        private static readonly Padding ProgressBarPadding = new Padding(1);

        ProgressBarState state;
        String message;
         
        public ProgressBarState ProgressBarState
        {
            get { return state; }
            set
            {
                state = value;
                if (DataGridView != null)
                    DataGridView.InvalidateCell(this);
            }
        }
        
        public String Message
        {
            get { return message; }
            set
            {
                message = value;
                if (DataGridView != null)
                    DataGridView.InvalidateCell(this);
            }
        }

        private Image ProgressBarImage
        {
            get
            {
                // Picks the fill image for the state; any other enum value throws, which would
                // happen in the middle of Paint.
                switch (ProgressBarState)
                {
                    case ProgressBarState.Completed:
                        return Resources.ProgressBarItem_Completed;
                    case ProgressBarState.Faulted:
                        return Resources.ProgressBarItem_Faulted;
                    case ProgressBarState.Normal:
                        return Resources.ProgressBarItem_Normal;
                    default:
                        throw new InvalidOperationException("Invalid ProgressBar state value.");
                }
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, Int32 rowIndex, DataGridViewElementStates cellState, Object orginalValue, Object formattedValue, String errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Passes String.Empty as the formatted value so the base draws background, selection
            // and borders but not the value as text.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, orginalValue, String.Empty, errorText, cellStyle, advancedBorderStyle, paintParts);

            // Mono's column InheritedStyle leaves out the grid's default font; the cell style has it.
            Font messageFont = OwningColumn.InheritedStyle.Font ?? cellStyle.Font;
            using (var font = new Font(messageFont.FontFamily, messageFont.Size - 1)) //the size of the message should be slightly smaller than the size of the row
            {
                Size messageSize = TextRenderer.MeasureText(graphics, Message, font);
                // Convert.ToInt32 turns a null value into 0, giving an empty bar; the bar is drawn
                // before the text so the message stays on top.
                RenderProgressBar(graphics, cellBounds, Convert.ToInt32(orginalValue));

                PointF origin;
                // Centres the message when it fits. Example: a 200×22 cell with an 80×14 message
                // gives an origin of X+60, Y+4. A wider message starts at the left edge instead,
                // so its beginning stays visible.
                if (cellBounds.Width >= messageSize.Width)
                {
                    origin = new PointF(
                            cellBounds.X + (cellBounds.Width - messageSize.Width) / 2,
                            cellBounds.Y + (cellBounds.Height - messageSize.Height) / 2
                        );
                }
                else
                {
                    origin = new PointF(cellBounds.X, cellBounds.Y + (cellBounds.Height - messageSize.Height) / 2);
                }

                TextRenderer.DrawText(graphics, Message, font, Point.Round(origin), cellStyle.ForeColor);
            }
        }

        private static void RenderProgressBarBackgroundLeftCap(Graphics graphics, Rectangle bounds)
        {
            var sourceRectangle = new Rectangle(0, 0, ProgressBarBackgroundCapSize.Width, ProgressBarBackgroundCapSize.Height);
            // Top is the cell centre minus half the fill height minus one padding pixel. Example:
            // top 0, height 22 gives 11 - 4 - 1 = 6, one pixel above the fill.
            var targetRectangle = new Rectangle(
                bounds.Left + HorizontalOffset,
                (Int32)(bounds.Top + bounds.Height / 2d - ProgressBarCapSize.Height / 2d - ProgressBarPadding.Top),
                sourceRectangle.Width, sourceRectangle.Height
            );

            graphics.DrawImage(Resources.ProgressBarItem_Empty, targetRectangle, sourceRectangle, GraphicsUnit.Pixel);
        }

        private static void RenderProgressBarBackgroundMiddle(Graphics graphics, Rectangle bounds)
        {
            // One-pixel column just right of the left cap, stretched across the cell minus both
            // caps and both offsets. Example: width 200 gives 200 - 10 - 6 = 184 pixels, starting
            // at left + 8.
            var sourceRectangle = new Rectangle(ProgressBarBackgroundCapSize.Width, 0, 1, ProgressBarHeight);
            var targetRectangle = new Rectangle(
                bounds.Left + HorizontalOffset + ProgressBarBackgroundCapSize.Width,
                (Int32)(bounds.Top + bounds.Height / 2d - ProgressBarCapSize.Height / 2d - ProgressBarPadding.Top),
                bounds.Width - 2 * ProgressBarBackgroundCapSize.Width - 2 * HorizontalOffset,
                sourceRectangle.Height
            );

            graphics.DrawImage(Resources.ProgressBarItem_Empty, targetRectangle, sourceRectangle, GraphicsUnit.Pixel);
        }

        private static void RenderProgressBarBackgroundRightCap(Graphics graphics, Rectangle bounds)
        {
            // Takes the right 7 pixels, using the Normal fill image's width to find the edge; this
            // lines up only if the empty image has that same width. Example: cell right 200 puts
            // it at 189 to 196.
            var sourceRectangle = new Rectangle(
                Resources.ProgressBarItem_Normal.Width - ProgressBarBackgroundCapSize.Width + 2,
                0,
                ProgressBarBackgroundCapSize.Width + 2,
                ProgressBarBackgroundCapSize.Height
            );
            var targetRectangle = new Rectangle(
                bounds.Right - ProgressBarBackgroundCapSize.Width - 2 * HorizontalOffset,
                (Int32)(bounds.Top + bounds.Height / 2d - ProgressBarCapSize.Height / 2d - ProgressBarPadding.Top),
                sourceRectangle.Width,
                sourceRectangle.Height
            );

            graphics.DrawImage(Resources.ProgressBarItem_Empty, targetRectangle, sourceRectangle, GraphicsUnit.Pixel);
        }

        private void RenderProgressBar(Graphics graphics, Rectangle cellBounds, Int32 value)
        {
            RenderProgressBarBackgroundLeftCap(graphics, cellBounds);
            RenderProgressBarBackgroundMiddle(graphics, cellBounds);
            RenderProgressBarBackgroundRightCap(graphics, cellBounds);

            // Usable length of the fill; for a 200-pixel cell it is 200 - 6 - 1 = 193.
            var width = cellBounds.Width - 2 * HorizontalOffset - 1;

            // Scales the percentage to pixels with truncation. Example: 50 gives 50 / 100 × 193 =
            // 96.5, which becomes 96. Zero or a negative value draws no fill at all.
            value = (Int32)(value / (Single)ProgressMaxValue * width);

            RenderProgressBarLeftCap(graphics, cellBounds, value);
            RenderProgressBarMiddle(graphics, cellBounds, value);
            RenderProgressBarRightCap(graphics, cellBounds, value);
        }

        private void RenderProgressBarLeftCap(Graphics graphics, Rectangle bounds, Int32 width)
        {
            // Nothing is filled yet, so nothing is drawn. A width below 4 clips the cap; for
            // example, 2 draws only its first two pixels.
            if (width <= 0)
                return;

            var sourceRectangle = new Rectangle(
                0,
                0,
                Math.Min(ProgressBarCapSize.Width, width),
                ProgressBarCapSize.Height
            );

            var targetRectangle = new Rectangle(
                bounds.Left + ProgressBarPadding.Left + HorizontalOffset,
                (Int32)(bounds.Top + bounds.Height / 2d - ProgressBarCapSize.Height / 2d),
                sourceRectangle.Width,
                sourceRectangle.Height
            );

            graphics.DrawImage(ProgressBarImage, targetRectangle, sourceRectangle, GraphicsUnit.Pixel);
        }

        private void RenderProgressBarMiddle(Graphics graphics, Rectangle bounds, Int32 width)
        {
            // Removes the left cap and padding already covered. Example: 96 leaves 91 pixels drawn
            // from left + 8.
            width -= ProgressBarCapSize.Width + ProgressBarPadding.Left;
            if (width <= 0)
                return;

            var sourceRectangle = new Rectangle(
                ProgressBarCapSize.Width,
                0,
                1,
                ProgressBarHeight - ProgressBarPadding.Vertical
            );

            var targetRectangle = new Rectangle(
                bounds.Left + ProgressBarCapSize.Width + ProgressBarPadding.Left + HorizontalOffset,
                (Int32)(bounds.Top + bounds.Height / 2d - ProgressBarCapSize.Height / 2d),
                Math.Min(bounds.Width - ProgressBarPadding.Vertical - 2 * ProgressBarCapSize.Width, width),
                sourceRectangle.Height
            );

            graphics.DrawImage(ProgressBarImage, targetRectangle, sourceRectangle, GraphicsUnit.Pixel);
        }

        private void RenderProgressBarRightCap(Graphics graphics, Rectangle bounds, Int32 width)
        {
            // Only the last 4 pixels of the fill length reach the right cap. Example: a 200-pixel
            // cell has a threshold of 193 - 4 = 189, so 100% leaves 4 and the whole cap is drawn
            // at right - 8.
            width -= bounds.Width - 2 * HorizontalOffset - 1 - ProgressBarCapSize.Width;
            if (width <= 0)
                return;

            var sourceRectangle = new Rectangle(
                ProgressBarImage.Width - ProgressBarCapSize.Width,
                0,
                Math.Min(ProgressBarCapSize.Width, width),
                ProgressBarCapSize.Height
            );

            var targetRectangle = new Rectangle(
                bounds.Right - ProgressBarPadding.Right - HorizontalOffset - ProgressBarCapSize.Width,
                (Int32)(bounds.Top + bounds.Height / 2d - ProgressBarCapSize.Height / 2d),
                sourceRectangle.Width,
                sourceRectangle.Height
            );

            graphics.DrawImage(ProgressBarImage, targetRectangle, sourceRectangle, GraphicsUnit.Pixel);
        }
    }
}
