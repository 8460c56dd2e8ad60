/*
 * Lays out, sizes and paints a custom window frame: a 35-pixel caption strip, 2-pixel borders, a
 * 20-pixel sizing grip, a window region with corners rounded by a 1-pixel radius, and caption
 * buttons, icon and text. The Measure overrides report fixed sizes. ArrangeCaptionCore writes
 * display rectangles onto the buttons, icon and text, and RenderCaptionIconCore and
 * RenderCaptionTextCore draw into those rectangles, so arrangement must run before them. Every
 * bitmap and the caption font are loaded once per thread into thread-static caches and reused, and
 * button bitmaps are chosen by command and by enabled, foreground, pressed and hover state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Forms
{
    /// <summary>
    /// Holds no instance state; everything it reuses sits in thread-static fields, and the private
    /// constructor means the only instances are the per-thread ones handed out by Instance.
    /// </summary>
    internal sealed class DefaultCareSuiteFormAdapter : CareSuiteFormAdapter
    {
        #region Constant Fields
        /// <summary>
        /// Used three ways: as the preferred border size, as the offset that pushes the caption
        /// bitmaps over the border band, and in the side-border layout in RenderFormBorderCore.
        /// </summary>
        private const int BorderThickness = 2;
        /// <summary>
        /// Also sets the top of the side borders in RenderFormBorderCore, so changing it moves both
        /// the caption height and where the borders start.
        /// </summary>
        private const int CaptionHeight = 35;
        private static readonly Color CaptionBackgroundGradientEnd = Color.FromArgb(127, 127, 127);
        private static readonly Color CaptionBackgroundGradientStart = Color.FromArgb(93, 94, 94);
        /// <summary>
        /// Every visible caption button gets exactly this size; ArrangeCaptionCore steps leftwards
        /// by its width, 21 pixels per button.
        /// </summary>
        private static readonly SizeF CaptionButtonSize = new SizeF(21, 20);
        private const int CaptionRightPadding = 6;
        /// <summary>
        /// The icon sits at a fixed spot measured from the form's top-left corner, not from the
        /// caption rectangle's origin.
        /// </summary>
        private static readonly PointF CaptionIconLocation = new PointF(10, 9);
        private static readonly SizeF CaptionIconSize = new SizeF(16, 16);
        private static readonly Color CaptionTextColor = Color.FromArgb(254, 254, 254);
        /// <summary>
        /// The x value is the icon's left edge 10 plus its width 16 plus an 8-pixel gap, giving 34,
        /// so the text begins just right of the icon.
        /// </summary>
        private static readonly PointF CaptionTextLocation = new PointF(10 + 16 + 8, 4);
        private const int SizingGripThickness = 20;
        #endregion Constant Fields

        /// <summary>
        /// Each thread that reads Instance gets its own object, so no locking is needed around the
        /// lazy creation.
        /// </summary>
        [ThreadStatic]
        private static DefaultCareSuiteFormAdapter instance;

        [ThreadStatic]
        private static Font captionFont;

        /// <summary>
        /// This field and the image fields below start null on every thread and are filled on first
        /// read by the matching property.
        /// </summary>
        [ThreadStatic]
        private static Image borderLeftImage;

        [ThreadStatic]
        private static Image borderRightImage;

        [ThreadStatic]
        private static Image borderBottomLeftImage;

        [ThreadStatic]
        private static Image borderBottomMiddleImage;

        [ThreadStatic]
        private static Image borderBottomRightImage;

        [ThreadStatic]
        private static Image captionLeftImage;

        [ThreadStatic]
        private static Image captionMiddleImage;

        [ThreadStatic]
        private static Image captionRightImage;

        [ThreadStatic]
        private static Image closeButtonDisabledImage;

        [ThreadStatic]
        private static Image closeButtonMouseDownImage;

        [ThreadStatic]
        private static Image closeButtonMouseOverImage;

        [ThreadStatic]
        private static Image closeButtonNormalImage;

        [ThreadStatic]
        private static Image helpButtonDisabledImage;

        [ThreadStatic]
        private static Image helpButtonMouseDownImage;

        [ThreadStatic]
        private static Image helpButtonMouseOverImage;

        [ThreadStatic]
        private static Image helpButtonNormalImage;

        [ThreadStatic]
        private static Image maximizeButtonDisabledImage;

        [ThreadStatic]
        private static Image maximizeButtonMouseDownImage;

        [ThreadStatic]
        private static Image maximizeButtonMouseOverImage;

        [ThreadStatic]
        private static Image maximizeButtonNormalImage;

        [ThreadStatic]
        private static Image minimizeButtonDisabledImage;

        [ThreadStatic]
        private static Image minimizeButtonMouseDownImage;

        [ThreadStatic]
        private static Image minimizeButtonMouseOverImage;

        [ThreadStatic]
        private static Image minimizeButtonNormalImage;

        [ThreadStatic]
        private static Image restoreButtonDisabledImage;

        [ThreadStatic]
        private static Image restoreButtonMouseDownImage;

        [ThreadStatic]
        private static Image restoreButtonMouseOverImage;

        [ThreadStatic]
        private static Image restoreButtonNormalImage;

        /// <summary>
        /// Created on first read on the calling thread and cached there; a second thread gets a
        /// separate instance.
        /// </summary>
        internal static DefaultCareSuiteFormAdapter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DefaultCareSuiteFormAdapter();
                }

                return instance;
            }
        }

        /// <summary>
        /// Each image property below works the same way: on first read on this thread it copies the
        /// bitmap from the resources class, then returns the cached reference. If the resource
        /// gives back null, the load is tried again on every read.
        /// </summary>
        private static Image BorderBottomLeftImage
        {
            get
            {
                if (borderBottomLeftImage == null)
                {
                    borderBottomLeftImage = CareSuiteFormResources.BorderBottomLeft;
                }

                return borderBottomLeftImage;
            }
        }

        private static Image BorderBottomMiddleImage
        {
            get
            {
                if (borderBottomMiddleImage == null)
                {
                    borderBottomMiddleImage = CareSuiteFormResources.BorderBottomMiddle;
                }

                return borderBottomMiddleImage;
            }
        }

        private static Image BorderBottomRightImage
        {
            get
            {
                if (borderBottomRightImage == null)
                {
                    borderBottomRightImage = CareSuiteFormResources.BorderBottomRight;
                }

                return borderBottomRightImage;
            }
        }

        private static Image BorderLeftImage
        {
            get
            {
                if (borderLeftImage == null)
                {
                    borderLeftImage = CareSuiteFormResources.BorderLeft;
                }

                return borderLeftImage;
            }
        }

        private static Image BorderRightImage
        {
            get
            {
                if (borderRightImage == null)
                {
                    borderRightImage = CareSuiteFormResources.BorderRight;
                }

                return borderRightImage;
            }
        }

        /// <summary>
        /// ArrangeCaptionCore measures with this font and RenderCaptionTextCore draws with it, so
        /// the measured width and the drawn text agree; it is created at 11 points once per thread.
        /// </summary>
        private static Font CaptionFont
        {
            get
            {
                if (captionFont == null)
                {
                    captionFont = new Font("Nokia Standard Multiscript", 11, GraphicsUnit.Point);
                }

                return captionFont;
            }
        }

        private static Image CaptionLeftImage
        {
            get
            {
                if (captionLeftImage == null)
                {
                    captionLeftImage = CareSuiteFormResources.CaptionLeft;
                }

                return captionLeftImage;
            }
        }

        private static Image CaptionMiddleImage
        {
            get
            {
                if (captionMiddleImage == null)
                {
                    captionMiddleImage = CareSuiteFormResources.CaptionMiddle;
                }

                return captionMiddleImage;
            }
        }

        private static Image CaptionRightImage
        {
            get
            {
                if (captionRightImage == null)
                {
                    captionRightImage = CareSuiteFormResources.CaptionRight;
                }

                return captionRightImage;
            }
        }

        private static Image CloseButtonDisabledImage
        {
            get
            {
                if (closeButtonDisabledImage == null)
                {
                    closeButtonDisabledImage = CareSuiteFormResources.CloseButtonDisabled;
                }

                return closeButtonDisabledImage;
            }
        }

        private static Image CloseButtonMouseDownImage
        {
            get
            {
                if (closeButtonMouseDownImage == null)
                {
                    closeButtonMouseDownImage = CareSuiteFormResources.CloseButtonMouseDown;
                }

                return closeButtonMouseDownImage;
            }
        }

        private static Image CloseButtonMouseOverImage
        {
            get
            {
                if (closeButtonMouseOverImage == null)
                {
                    closeButtonMouseOverImage = CareSuiteFormResources.CloseButtonMouseOver;
                }

                return closeButtonMouseOverImage;
            }
        }

        private static Image CloseButtonNormalImage
        {
            get
            {
                if (closeButtonNormalImage == null)
                {
                    closeButtonNormalImage = CareSuiteFormResources.CloseButtonNormal;
                }

                return closeButtonNormalImage;
            }
        }

        private static Image HelpButtonDisabledImage
        {
            get
            {
                if (helpButtonDisabledImage == null)
                {
                    helpButtonDisabledImage = CareSuiteFormResources.HelpButtonDisabled;
                }

                return helpButtonDisabledImage;
            }
        }

        private static Image HelpButtonMouseDownImage
        {
            get
            {
                if (helpButtonMouseDownImage == null)
                {
                    helpButtonMouseDownImage = CareSuiteFormResources.HelpButtonMouseDown;
                }

                return helpButtonMouseDownImage;
            }
        }

        private static Image HelpButtonMouseOverImage
        {
            get
            {
                if (helpButtonMouseOverImage == null)
                {
                    helpButtonMouseOverImage = CareSuiteFormResources.HelpButtonMouseOver;
                }

                return helpButtonMouseOverImage;
            }
        }

        private static Image HelpButtonNormalImage
        {
            get
            {
                if (helpButtonNormalImage == null)
                {
                    helpButtonNormalImage = CareSuiteFormResources.HelpButtonNormal;
                }

                return helpButtonNormalImage;
            }
        }

        private static Image MaximizeButtonDisabledImage
        {
            get
            {
                if (maximizeButtonDisabledImage == null)
                {
                    maximizeButtonDisabledImage = CareSuiteFormResources.MaximizeButtonDisabled;
                }

                return maximizeButtonDisabledImage;
            }
        }

        private static Image MaximizeButtonMouseDownImage
        {
            get
            {
                if (maximizeButtonMouseDownImage == null)
                {
                    maximizeButtonMouseDownImage = CareSuiteFormResources.MaximizeButtonMouseDown;
                }

                return maximizeButtonMouseDownImage;
            }
        }

        private static Image MaximizeButtonMouseOverImage
        {
            get
            {
                if (maximizeButtonMouseOverImage == null)
                {
                    maximizeButtonMouseOverImage = CareSuiteFormResources.MaximizeButtonMouseOver;
                }

                return maximizeButtonMouseOverImage;
            }
        }

        private static Image MaximizeButtonNormalImage
        {
            get
            {
                if (maximizeButtonNormalImage == null)
                {
                    maximizeButtonNormalImage = CareSuiteFormResources.MaximizeButtonNormal;
                }

                return maximizeButtonNormalImage;
            }
        }

        private static Image MinimizeButtonDisabledImage
        {
            get
            {
                if (minimizeButtonDisabledImage == null)
                {
                    minimizeButtonDisabledImage = CareSuiteFormResources.MinimizeButtonDisabled;
                }

                return minimizeButtonDisabledImage;
            }
        }

        private static Image MinimizeButtonMouseDownImage
        {
            get
            {
                if (minimizeButtonMouseDownImage == null)
                {
                    minimizeButtonMouseDownImage = CareSuiteFormResources.MinimizeButtonMouseDown;
                }

                return minimizeButtonMouseDownImage;
            }
        }

        private static Image MinimizeButtonMouseOverImage
        {
            get
            {
                if (minimizeButtonMouseOverImage == null)
                {
                    minimizeButtonMouseOverImage = CareSuiteFormResources.MinimizeButtonMouseOver;
                }

                return minimizeButtonMouseOverImage;
            }
        }

        private static Image MinimizeButtonNormalImage
        {
            get
            {
                if (minimizeButtonNormalImage == null)
                {
                    minimizeButtonNormalImage = CareSuiteFormResources.MinimizeButtonNormal;
                }

                return minimizeButtonNormalImage;
            }
        }

        private static Image RestoreButtonDisabledImage
        {
            get
            {
                if (restoreButtonDisabledImage == null)
                {
                    restoreButtonDisabledImage = CareSuiteFormResources.RestoreButtonDisabled;
                }

                return restoreButtonDisabledImage;
            }
        }

        private static Image RestoreButtonMouseDownImage
        {
            get
            {
                if (restoreButtonMouseDownImage == null)
                {
                    restoreButtonMouseDownImage = CareSuiteFormResources.RestoreButtonMouseDown;
                }

                return restoreButtonMouseDownImage;
            }
        }

        private static Image RestoreButtonMouseOverImage
        {
            get
            {
                if (restoreButtonMouseOverImage == null)
                {
                    restoreButtonMouseOverImage = CareSuiteFormResources.RestoreButtonMouseOver;
                }

                return restoreButtonMouseOverImage;
            }
        }

        private static Image RestoreButtonNormalImage
        {
            get
            {
                if (restoreButtonNormalImage == null)
                {
                    restoreButtonNormalImage = CareSuiteFormResources.RestoreButtonNormal;
                }

                return restoreButtonNormalImage;
            }
        }

        /// <summary>
        /// Private so that Instance is the only way to obtain an adapter.
        /// </summary>
        private DefaultCareSuiteFormAdapter()
        {
        }

        /// <summary>
        /// Buttons are placed right to left in collection order, so the first visible button ends
        /// up rightmost. Hidden buttons are skipped and keep whatever rectangle they had before.
        /// The caption text is then clipped so it stops at the leftmost visible button.
        /// </summary>
        protected override void ArrangeCaptionCore(CareSuiteFormArrangeCaptionEventArgs args)
        {
            // The running right edge starts 6 pixels in from the caption's right side and is
            // vertically centred. For a caption ending at x 800 with height 35, it starts at (794,
            // 7.5).
            PointF startLocation = new PointF(args.CaptionDisplayRectangle.Right - CaptionRightPadding, (args.CaptionDisplayRectangle.Height - CaptionButtonSize.Height) / 2f);
            foreach (CaptionButton captionButton in args.CaptionButtons)
            {
                if (captionButton.IsVisible)
                {
                    // The edge moves left before the rectangle is built, so each button ends
                    // exactly where the previous one began. With the start above, the first button
                    // spans 773 to 794 and the second spans 752 to 773.
                    startLocation = PointF.Add(startLocation, new SizeF(-CaptionButtonSize.Width, 0));
                    captionButton.DisplayRectangle = new RectangleF(startLocation, CaptionButtonSize);
                }
            }

            // The icon rectangle does not depend on the caption size or on how many buttons there
            // are.
            RectangleF iconArea = new RectangleF(CaptionIconLocation, CaptionIconSize);
            args.CaptionIcon.DisplayRectangle = iconArea;

            // A temporary Graphics on the form is used only for measuring and is disposed at the
            // end of the block.
            using (Graphics graphics = args.Form.CreateGraphics())
            {
                // Applies the same text hint that RenderCaptionTextCore uses, so the measured size
                // matches the drawn text. The returned state is not needed because this Graphics
                // is disposed right after.
                PrepareGraphicsForTextRendering(graphics);
                Size captionTextMeasure = TextRenderer.MeasureText(graphics, args.CaptionText.Text, CaptionFont);
                // Runs from the caption's left edge to startLocation.X, which after the loop is
                // the left edge of the leftmost visible button. With no visible buttons it is the
                // caption's right edge minus 6.
                RectangleF captionTextArea = RectangleF.FromLTRB(args.CaptionDisplayRectangle.X, args.CaptionDisplayRectangle.Top, startLocation.X, args.CaptionDisplayRectangle.Bottom);
                RectangleF captionText = new RectangleF(CaptionTextLocation, (SizeF)captionTextMeasure);
                // Clips the measured text box to the free area. Text measured 900 wide at x 34,
                // with buttons from 752, gets a rectangle from 34 to 752. RenderCaptionTextCore
                // then ends it with an ellipsis. If the two rectangles do not overlap, the result
                // is an empty rectangle.
                args.CaptionText.DisplayRectangle = RectangleF.Intersect(captionTextArea, captionText);
            }
        }

        /// <summary>
        /// Traces the outline clockwise from the top-left corner. It uses four quarter arcs, each
        /// in a 2r-by-2r box, joined by straight edges. The region fills the closed figure, and
        /// GetWindowRegionCore uses it as the window shape.
        /// </summary>
        private Region GetRoundedRectangleRegion(SizeF size, float radius)
        {
            GraphicsPath path = new GraphicsPath();
            // An arc that starts at 180 degrees and sweeps 90 runs from the left edge to the top
            // edge, forming the top-left corner.
            path.AddArc(0F, 0F, 2F * radius, 2F * radius, 180, 90);
            path.AddLine(radius, 0, size.Width - radius, 0);
            path.AddArc(size.Width - 2F * radius, 0, 2F * radius, 2F * radius, -90, 90);
            path.AddLine(size.Width, radius, size.Width, size.Height - radius);
            // The bottom arcs are raised by one pixel. For a 400 by 300 size with radius 1, this
            // arc's box is at (398, 297) and is 2 by 2.
            path.AddArc(size.Width - 2F * radius, size.Height - 2F * radius - 1F, 2F * radius, 2F * radius, 0F, 90F);
            path.AddLine(size.Width - radius, size.Height, radius, size.Height);
            path.AddArc(0F, size.Height - 2F * radius - 1F, 2F * radius, 2F * radius, 90, 90);
            // This final edge meets the first arc's start, so the figure is closed before it
            // becomes a region.
            path.AddLine(0, radius, 0, size.Height - radius);
            Region region = new Region(path);
            path.Dispose();
            return region;
        }

        /// <summary>
        /// A radius of 1 rounds each corner by only about a pixel; the region is rebuilt for
        /// whatever size is passed in.
        /// </summary>
        protected override Region GetWindowRegionCore(SizeF windowSize)
        {
            return GetRoundedRectangleRegion(windowSize, 1F);
        }

        private static GraphicsState PrepareGraphicsForTextRendering(Graphics graphics)
        {
            // Setup the graphics state to ensure that the text is rendered precisely within
            // the bounds given (especially concerning ellipsis).
            GraphicsState result = graphics.Save();
            // This hint is the only setting changed, so restoring the returned state undoes the
            // whole preparation.
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            return result;
        }

        /// <summary>
        /// Only the height is fixed here, at 35; the width is left at 0.
        /// </summary>
        protected override void MeasureCaptionCore(CareSuiteFormMeasureEventArgs args)
        {
            args.PreferredSize = new SizeF(0, CaptionHeight);
        }

        /// <summary>
        /// Both the horizontal and vertical border thickness are 2 pixels.
        /// </summary>
        protected override void MeasureFormBorderCore(CareSuiteFormMeasureEventArgs args)
        {
            args.PreferredSize = new SizeF(BorderThickness, BorderThickness);
        }

        /// <summary>
        /// The grip asks for a 20 by 20 square.
        /// </summary>
        protected override void MeasureSizingGripCore(CareSuiteFormMeasureEventArgs args)
        {
            args.PreferredSize = new SizeF(SizingGripThickness, SizingGripThickness);
        }

        /// <summary>
        /// Nothing is painted here; all border drawing happens in RenderFormBorderCore.
        /// </summary>
        protected override void RenderFormBorderBackgroundCore(CareSuiteFormRenderEventArgs args)
        {
        }

        /// <summary>
        /// The 2-pixel offset makes the caption bitmaps start 2 pixels left of and above
        /// AffectedBounds and end 2 pixels past its right edge, so they also cover the border band.
        /// </summary>
        protected override void RenderCaptionBackgroundCore(CareSuiteFormRenderEventArgs args)
        {
            RenderCaptionBackgroundInternal(args, new SizeF(BorderThickness, BorderThickness));
        }

        /// <summary>
        /// Draws the left and right caps at their natural size and stretches the middle bitmap
        /// across the gap between them. For example, with AffectedBounds starting at (2, 2) and 796
        /// wide, a 2-pixel offset and 10-pixel caps, the caps land at x 0 and x 790, and the middle
        /// fills from 10 to 790.
        /// </summary>
        private void RenderCaptionBackgroundInternal(CareSuiteFormRenderEventArgs args, SizeF offset)
        {
            // The cap's height is also the height of the middle fill, which copies location.Top
            // and location.Height.
            RectangleF location = new RectangleF(args.AffectedBounds.Left - offset.Width, args.AffectedBounds.Top - offset.Height, CaptionLeftImage.Width, CaptionLeftImage.Height);
            args.Graphics.DrawImage(CaptionLeftImage, Rectangle.Round(location));

            RectangleF location2 = new RectangleF(args.AffectedBounds.Right - CaptionRightImage.Width + offset.Width, args.AffectedBounds.Top - offset.Height, CaptionRightImage.Width, CaptionRightImage.Height);
            args.Graphics.DrawImage(CaptionRightImage, Rectangle.Round(location2));

            RectangleF fillRect = new RectangleF(location.Right, location.Top, location2.Left - location.Right, location.Height);
            // The source rectangle leaves out the middle bitmap's last pixel column, so the
            // stretch uses only its first Width - 1 columns.
            args.Graphics.DrawImage(CaptionMiddleImage, Rectangle.Round(fillRect), new Rectangle(0, 0, CaptionMiddleImage.Width - 1, CaptionMiddleImage.Height), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Chooses the bitmap by comparing the button's command with each system command in turn.
        /// Any other command yields null.
        /// </summary>
        private Image GetCaptionButtonCoreImage(CareSuiteFormRenderCaptionButtonEventArgs args)
        {
            if (args == null)
            {
                throw new NullReferenceException();
            }

            Image image;
            if (args.CaptionButton.Command == SystemCommands.CloseCommand)
            {
                image = GetImageWhenCaptionButtonIsCloseCommand(args);
            }
            else if (args.CaptionButton.Command == SystemCommands.HelpCommand)
            {
                image = GetImageWhenCaptionButtonIsHelpCommand(args);
            }
            else if (args.CaptionButton.Command == SystemCommands.MaximizeCommand)
            {
                image = GetImageWhenCaptionButtonIsMaximizeCommand(args);
            }
            else if (args.CaptionButton.Command == SystemCommands.MinimizeCommand)
            {
                image = GetImageWhenCaptionButtonIsMinimizeCommand(args);
            }
            else if (args.CaptionButton.Command == SystemCommands.RestoreCommand)
            {
                image = GetImageWhenCaptionButtonIsRestoreCommand(args);
            }
            else
            {
                image = null;
            }

            return image;
        }

        /// <summary>
        /// The checks run in order of precedence. A disabled button, or any button on a form that
        /// is not the foreground window, always shows the disabled bitmap, even under the pointer.
        /// The pressed bitmap needs both pressed and hover, so a button pressed and then dragged
        /// off shows the normal bitmap. Hover alone shows the hover bitmap.
        /// </summary>
        private Image GetImageWhenCaptionButtonIsRestoreCommand(CareSuiteFormRenderCaptionButtonEventArgs args)
        {
            if (!args.CaptionButton.IsEnabled || !WindowUtility.IsForegroundWindow(args.Form))
            {
                return RestoreButtonDisabledImage;
            }

            if (args.CaptionButton.IsPressed && args.CaptionButton.IsMouseOver)
            {
                return RestoreButtonMouseDownImage;
            }

            if (args.CaptionButton.IsMouseOver)
            {
                return RestoreButtonMouseOverImage;
            }

            return RestoreButtonNormalImage;
        }

        /// <summary>
        /// Uses the same precedence as the restore button: disabled or not foreground first, then
        /// pressed while hovered, then hover, then normal.
        /// </summary>
        private Image GetImageWhenCaptionButtonIsMinimizeCommand(CareSuiteFormRenderCaptionButtonEventArgs args)
        {
            if (!args.CaptionButton.IsEnabled || !WindowUtility.IsForegroundWindow(args.Form))
            {
                return MinimizeButtonDisabledImage;
            }

            if (args.CaptionButton.IsPressed && args.CaptionButton.IsMouseOver)
            {
                return MinimizeButtonMouseDownImage;
            }

            if (args.CaptionButton.IsMouseOver)
            {
                return MinimizeButtonMouseOverImage;
            }

            return MinimizeButtonNormalImage;
        }

        /// <summary>
        /// Uses the same precedence as the other buttons. A maximize button on an inactive form is
        /// drawn disabled even while enabled.
        /// </summary>
        private Image GetImageWhenCaptionButtonIsMaximizeCommand(CareSuiteFormRenderCaptionButtonEventArgs args)
        {
            if (!args.CaptionButton.IsEnabled || !WindowUtility.IsForegroundWindow(args.Form))
            {
                return MaximizeButtonDisabledImage;
            }

            if (args.CaptionButton.IsPressed && args.CaptionButton.IsMouseOver)
            {
                return MaximizeButtonMouseDownImage;
            }

            if (args.CaptionButton.IsMouseOver)
            {
                return MaximizeButtonMouseOverImage;
            }

            return MaximizeButtonNormalImage;
        }

        /// <summary>
        /// Uses the same state order as the other buttons, here with the help bitmaps.
        /// </summary>
        private Image GetImageWhenCaptionButtonIsHelpCommand(CareSuiteFormRenderCaptionButtonEventArgs args)
        {
            if (!args.CaptionButton.IsEnabled || !WindowUtility.IsForegroundWindow(args.Form))
            {
                return HelpButtonDisabledImage;
            }

            if (args.CaptionButton.IsPressed && args.CaptionButton.IsMouseOver)
            {
                return HelpButtonMouseDownImage;
            }

            if (args.CaptionButton.IsMouseOver)
            {
                return HelpButtonMouseOverImage;
            }

            return HelpButtonNormalImage;
        }

        /// <summary>
        /// Uses the same state order as the other buttons. The close button has no separate
        /// inactive look beyond the disabled bitmap.
        /// </summary>
        private Image GetImageWhenCaptionButtonIsCloseCommand(CareSuiteFormRenderCaptionButtonEventArgs args)
        {
            if (!args.CaptionButton.IsEnabled || !WindowUtility.IsForegroundWindow(args.Form))
            {
                return CloseButtonDisabledImage;
            }

            if (args.CaptionButton.IsPressed && args.CaptionButton.IsMouseOver)
            {
                return CloseButtonMouseDownImage;
            }

            if (args.CaptionButton.IsMouseOver)
            {
                return CloseButtonMouseOverImage;
            }

            return CloseButtonNormalImage;
        }

        /// <summary>
        /// Stretches the chosen bitmap over AffectedBounds, rounded to whole pixels.
        /// </summary>
        protected override void RenderCaptionButtonCore(CareSuiteFormRenderCaptionButtonEventArgs args)
        {
            Image image = GetCaptionButtonCoreImage(args);
            args.Graphics.DrawImage(image, Rectangle.Round(args.AffectedBounds));
        }

        /// <summary>
        /// Draws into the fixed 16 by 16 rectangle at (10, 9) set by ArrangeCaptionCore, not into
        /// AffectedBounds.
        /// </summary>
        protected override void RenderCaptionIconCore(CareSuiteFormRenderCaptionIconEventArgs args)
        {
            args.Graphics.DrawIcon(args.CaptionIcon.Icon, Rectangle.Round(args.CaptionIcon.DisplayRectangle));
        }

        /// <summary>
        /// Draws into the clipped rectangle from ArrangeCaptionCore, so long titles end in an
        /// ellipsis before the buttons. The text hint is restored afterwards so it does not carry
        /// over to later painting on the same Graphics.
        /// </summary>
        protected override void RenderCaptionTextCore(CareSuiteFormRenderCaptionTextEventArgs args)
        {
            using (new SolidBrush(CaptionTextColor))
            {
                Graphics graphics = args.Graphics;
                GraphicsState savedState = PrepareGraphicsForTextRendering(graphics);
                // TextRenderer takes the colour directly, and the rectangle is rounded to whole
                // pixels before drawing.
                TextRenderer.DrawText(graphics, args.CaptionText.Text, CaptionFont, Rectangle.Round(args.CaptionText.DisplayRectangle), CaptionTextColor, TextFormatFlags.EndEllipsis);
                graphics.Restore(savedState);
            }
        }

        /// <summary>
        /// Lays out against the whole window rectangle, so positions are measured from the window's
        /// top-left corner. The side strips run between the caption and the bottom. The bottom
        /// corner bitmaps sit at their natural size, and a stretched middle strip fills between
        /// them. The caption is painted last with no offset.
        /// </summary>
        protected override void RenderFormBorderCore(CareSuiteFormRenderEventArgs args)
        {
            Rectangle windowRectangle = WindowUtility.GetWindowRectangle(args.Form);

            // For an 800 by 600 window, the left strip starts at y 37 and is 600 - 35 - 4 = 561
            // pixels tall. Its width comes from the bitmap rather than from BorderThickness.
            RectangleF leftBorderLocation = new RectangleF(0f, CaptionHeight + BorderThickness, BorderLeftImage.Width, windowRectangle.Height - CaptionHeight - 2 * BorderThickness);
            // The source leaves out the bitmap's last row, so the stretch is taken from its first
            // Height - 1 rows.
            args.Graphics.DrawImage(BorderLeftImage, Rectangle.Round(leftBorderLocation), new Rectangle(0, 0, BorderLeftImage.Width, BorderLeftImage.Height - 1), GraphicsUnit.Pixel);

            // The right strip is exactly 2 pixels wide at the window's right edge, x 798 for an
            // 800-wide window. It is one pixel taller than the left strip, 562 in that example.
            RectangleF rightBorderLocation = new RectangleF(windowRectangle.Width - BorderThickness, CaptionHeight + BorderThickness, BorderThickness, windowRectangle.Height - CaptionHeight - 2 * BorderThickness + 1);
            args.Graphics.DrawImage(BorderRightImage, Rectangle.Round(rightBorderLocation), new Rectangle(0, 0, BorderRightImage.Width, BorderRightImage.Height - 1), GraphicsUnit.Pixel);

            // The bottom corners are drawn at natural size and anchored to the bottom-left and
            // bottom-right of the window.
            RectangleF bottomLeftLocation = new RectangleF(0f, windowRectangle.Height - BorderBottomLeftImage.Height, BorderBottomLeftImage.Width, BorderBottomLeftImage.Height);
            args.Graphics.DrawImage(BorderBottomLeftImage, Rectangle.Round(bottomLeftLocation));

            RectangleF bottomRightLocation = new RectangleF(windowRectangle.Width - BorderBottomRightImage.Width, windowRectangle.Height - BorderBottomRightImage.Height, BorderBottomRightImage.Width, BorderBottomRightImage.Height);
            args.Graphics.DrawImage(BorderBottomRightImage, Rectangle.Round(bottomRightLocation));

            // The extra pixel of width makes the middle strip reach one pixel into the right
            // corner bitmap.
            RectangleF fillRect = new RectangleF(bottomLeftLocation.Right, bottomLeftLocation.Top, bottomRightLocation.Left - bottomLeftLocation.Right + 1, bottomLeftLocation.Height);
            args.Graphics.DrawImage(BorderBottomMiddleImage, Rectangle.Round(fillRect), new Rectangle(0, 0, BorderBottomMiddleImage.Width - 1, BorderBottomMiddleImage.Height), GraphicsUnit.Pixel);

            // Painting the caption last puts it over the top ends of the border strips. A zero
            // offset places it at AffectedBounds exactly.
            RenderCaptionBackgroundInternal(args, new Size(0, 0));
        }
    }
}
