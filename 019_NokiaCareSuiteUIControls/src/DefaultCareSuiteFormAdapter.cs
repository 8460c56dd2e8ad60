/*
 * Supplies the default window frame: it reports fixed caption, border and sizing-grip sizes,
 * places the caption buttons, icon and text inside the caption rectangle, and paints them and the
 * border strips from bitmap resources inside a rounded window region. Each thread gets its own
 * adapter through Instance. Every image and the caption font sit in thread-static fields that
 * private getters load on first use. The icon and text render calls draw at the DisplayRectangle
 * values that ArrangeCaptionCore assigns, so arranging must come before them.
 */
namespace Nokia.CareSuite.UI.Controls {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Nokia.CareSuite.UI.Controls.Commands;
    using Nokia.CareSuite.UI.Controls.Properties;
    using System.Drawing.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Button images are picked by comparing each button's command, by reference, with the shared
    /// SystemCommands objects.
    /// </summary>
    internal sealed class DefaultCareSuiteFormAdapter : CareSuiteFormAdapter {
        /// <summary>
        /// Thread-static: each thread starts with this field null and loads its own copy the first
        /// time the matching getter runs on it, so the getters need no locking and no image is
        /// shared between threads.
        /// </summary>
        [ThreadStatic]
        private static Image borderBottomLeftImage;
        [ThreadStatic]
        private static Image borderBottomMiddleImage;
        [ThreadStatic]
        private static Image borderBottomRightImage;
        [ThreadStatic]
        private static Image borderLeftImage;
        [ThreadStatic]
        private static Image borderRightImage;
        /// <summary>
        /// Same per-thread lazy caching as the images; measuring and drawing both read the font
        /// through CaptionFont.
        /// </summary>
        [ThreadStatic]
        private static Font captionFont;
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
        /// <summary>
        /// Backing field for Instance; a form painted on another thread gets a separate adapter.
        /// </summary>
        [ThreadStatic]
        private static DefaultCareSuiteFormAdapter instance;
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
        private const int BorderThickness = 2;
        private const int CaptionHeight = 35;
        private const int CaptionRightPadding = 6;
        private const int SizingGripThickness = 20;
        /// <summary>
        /// Each caption button takes a 21 by 20 pixel box; ArrangeCaptionCore moves left by the
        /// 21-pixel width for every visible button.
        /// </summary>
        private static readonly SizeF CaptionButtonSize = new SizeF(21f, 20f);
        /// <summary>
        /// The icon box runs from x = 10 to x = 26, so the text origin at x = 34 leaves an 8-pixel
        /// gap after the icon.
        /// </summary>
        private static readonly PointF CaptionIconLocation = new PointF(10f, 9f);
        private static readonly SizeF CaptionIconSize = new SizeF(16f, 16f);
        /// <summary>
        /// Near-white title color, passed straight to TextRenderer when the caption text is drawn.
        /// </summary>
        private static readonly Color CaptionTextColor = Color.FromArgb(0xfe, 0xfe, 0xfe);
        private static readonly PointF CaptionTextLocation = new PointF(34f, 4f);

        /// <summary>
        /// Private, so Instance is the only way to get an adapter.
        /// </summary>
        private DefaultCareSuiteFormAdapter() {
        }

        /// <summary>
        /// Lays out the caption from right to left. Buttons are packed against the right edge in
        /// collection order, the icon gets a fixed box, and the text gets its measured size, cut
        /// off where the leftmost visible button begins.
        /// </summary>
        protected override void ArrangeCaptionCore(CareSuiteFormArrangeCaptionEventArgs args) {
            Size size;
            RectangleF displayRectangle = args.CaptionDisplayRectangle;
            // The cursor starts 6 pixels in from the right edge and centers a 20-pixel button
            // vertically; for a 35-pixel caption y = (35 - 20) / 2 = 7.5. The y value comes from
            // the caption's Height only and does not include its Top.
            PointF buttonCursor = new PointF((displayRectangle.Right - CaptionRightPadding), (args.CaptionDisplayRectangle.Height - CaptionButtonSize.Height) / 2f);
            // The first visible button ends up rightmost. Hidden buttons are skipped and keep
            // whatever DisplayRectangle they had. With Right = 400 and three visible buttons the
            // cursor starts at 394 and the left edges are 373, 352 and 331.
            foreach (CaptionButton button in args.CaptionButtons) {
                if (button.IsVisible) {
                    buttonCursor = PointF.Add(buttonCursor, new SizeF(-CaptionButtonSize.Width, 0f));
                    button.DisplayRectangle = new RectangleF(buttonCursor, CaptionButtonSize);
                }
            }
            // The icon box is fixed and does not move with the caption rectangle.
            RectangleF iconRectangle = new RectangleF(CaptionIconLocation, CaptionIconSize);
            args.CaptionIcon.DisplayRectangle = iconRectangle;
            // This Graphics is created only to measure text and is disposed at the end of the
            // block, so the ClearType setting needs no Restore here.
            using (Graphics graphics = args.Form.CreateGraphics()) {
                PrepareGraphicsForTextRendering(graphics);
                // Measured with the same font and text hint that RenderCaptionTextCore uses, so
                // the box matches the painted title.
                size = TextRenderer.MeasureText(graphics, args.CaptionText.Text, CaptionFont);
                RectangleF captionRectangle = args.CaptionDisplayRectangle;
                // The space for the title runs from the caption's left edge to the leftmost
                // visible button's left edge, or to Right - 6 when no button is visible.
                RectangleF titleSpace = RectangleF.FromLTRB(captionRectangle.X, args.CaptionDisplayRectangle.Top, buttonCursor.X, args.CaptionDisplayRectangle.Bottom);
                RectangleF textRectangle = new RectangleF(CaptionTextLocation, size);
                // The intersection keeps a long title clear of the buttons; text measured 350 wide
                // from x = 34 is cut to end at 331. When the two rectangles do not overlap,
                // Intersect returns an empty rectangle.
                args.CaptionText.DisplayRectangle = RectangleF.Intersect(titleSpace, textRectangle);
            }
        }

        /// <summary>
        /// The window region is the rounded outline with a 1-pixel corner radius, built anew for
        /// the given size on every call.
        /// </summary>
        protected override Region GetWindowRegionCore(SizeF windowSize) {
            return this.GetRoundedRectangleRegion(windowSize, 1f);
        }

        /// <summary>
        /// The caption is 35 pixels tall; only the height is given and the width is 0.
        /// </summary>
        protected override void MeasureCaptionCore(CareSuiteFormMeasureEventArgs args) {
            args.PreferredSize = new SizeF(0f, CaptionHeight);
        }

        /// <summary>
        /// The border is 2 pixels on each axis, the same width as the side strips that
        /// RenderFormBorderCore draws.
        /// </summary>
        protected override void MeasureFormBorderCore(CareSuiteFormMeasureEventArgs args) {
            args.PreferredSize = new SizeF(BorderThickness, BorderThickness);
        }

        /// <summary>
        /// The sizing grip is a 20 by 20 pixel square.
        /// </summary>
        protected override void MeasureSizingGripCore(CareSuiteFormMeasureEventArgs args) {
            args.PreferredSize = new SizeF(SizingGripThickness, SizingGripThickness);
        }

        /// <summary>
        /// With an offset of 2,2 the caption skin moves 2 pixels up and left and reaches 2 pixels
        /// past the right edge, so it also covers the border around the caption bounds.
        /// </summary>
        protected override void RenderCaptionBackgroundCore(CareSuiteFormRenderEventArgs args) {
            this.RenderCaptionBackgroundInternal(args, new SizeF(2f, 2f));
        }

        /// <summary>
        /// The chosen state image is stretched into the button bounds, rounded to whole pixels.
        /// Only the five system commands have images; for any other command
        /// GetCaptionButtonCoreImage returns null.
        /// </summary>
        protected override void RenderCaptionButtonCore(CareSuiteFormRenderCaptionButtonEventArgs args) {
            Image captionButtonCoreImage = this.GetCaptionButtonCoreImage(args);
            args.Graphics.DrawImage(captionButtonCoreImage, Rectangle.Round(args.AffectedBounds));
        }

        protected override void RenderCaptionIconCore(CareSuiteFormRenderCaptionIconEventArgs args) {
            // Draws the form's current icon, scaled into the 16 by 16 box that ArrangeCaptionCore
            // set.
            args.Graphics.DrawIcon(args.CaptionIcon.Icon, Rectangle.Round(args.CaptionIcon.DisplayRectangle));
        }

        /// <summary>
        /// Draws the title with TextRenderer in the caption font inside the clipped box from
        /// ArrangeCaptionCore, and ends it with an ellipsis when it does not fit. The Graphics
        /// state is saved before the text hint changes and restored afterwards, so later painting
        /// on the same Graphics keeps its old setting.
        /// </summary>
        protected override void RenderCaptionTextCore(CareSuiteFormRenderCaptionTextEventArgs args) {
            using (SolidBrush brush = new SolidBrush(CaptionTextColor)) {
                Graphics graphics = args.Graphics;
                GraphicsState state = PrepareGraphicsForTextRendering(graphics);
                TextRenderer.DrawText(graphics, args.CaptionText.Text, CaptionFont, Rectangle.Round(args.CaptionText.DisplayRectangle), CaptionTextColor, TextFormatFlags.EndEllipsis);
                graphics.Restore(state);
            }
        }

        /// <summary>
        /// Draws nothing; RenderFormBorderCore paints every border pixel.
        /// </summary>
        protected override void RenderFormBorderBackgroundCore(CareSuiteFormRenderEventArgs args) {
        }

        /// <summary>
        /// Paints the side strips below the caption, the two bottom corners and the stretched
        /// bottom edge, then paints the caption skin again. All positions come from the width and
        /// height of the window rectangle.
        /// </summary>
        protected override void RenderFormBorderCore(CareSuiteFormRenderEventArgs args) {
            Rectangle windowRectangle = WindowUtility.GetWindowRectangle(args.Form);
            // The left strip starts at y = 37 (35 for the caption plus 2 for the border) and is
            // Height - 35 - 4 tall; in a 500-pixel window it is 461 pixels tall and spans y = 37
            // to 498.
            RectangleF leftStrip = new RectangleF(0f, CaptionHeight + BorderThickness, (float)BorderLeftImage.Width, (float)((windowRectangle.Height - CaptionHeight) - 4));
            // The source rectangle leaves out the bitmap's last pixel row, so only the rows above
            // it are stretched along the strip.
            args.Graphics.DrawImage(BorderLeftImage, Rectangle.Round(leftStrip), new Rectangle(0, 0, BorderLeftImage.Width, BorderLeftImage.Height - 1), GraphicsUnit.Pixel);
            // The right strip is 2 pixels wide at x = Width - 2 and one pixel taller than the left
            // strip, 462 pixels in a 500-pixel window.
            RectangleF rightStrip = new RectangleF((float)(windowRectangle.Width - 2), CaptionHeight + BorderThickness, 2f, (float)(((windowRectangle.Height - CaptionHeight) - 4) + 1));
            args.Graphics.DrawImage(BorderRightImage, Rectangle.Round(rightStrip), new Rectangle(0, 0, BorderRightImage.Width, BorderRightImage.Height - 1), GraphicsUnit.Pixel);
            // Both bottom corners are drawn at the bitmap's own size, flush with the window's
            // bottom-left and bottom-right corners.
            RectangleF bottomLeftCorner = new RectangleF(0f, (float)(windowRectangle.Height - BorderBottomLeftImage.Height), (float)BorderBottomLeftImage.Width, (float)BorderBottomLeftImage.Height);
            args.Graphics.DrawImage(BorderBottomLeftImage, Rectangle.Round(bottomLeftCorner));
            RectangleF bottomRightCorner = new RectangleF((float)(windowRectangle.Width - BorderBottomRightImage.Width), (float)(windowRectangle.Height - BorderBottomRightImage.Height), (float)BorderBottomRightImage.Width, (float)BorderBottomRightImage.Height);
            args.Graphics.DrawImage(BorderBottomRightImage, Rectangle.Round(bottomRightCorner));
            // The bottom middle fills the gap between the corners plus 1 pixel, so it overlaps the
            // right corner, and its source leaves out the bitmap's last column. In a 400-wide
            // window with 10-pixel corners it spans x = 10 to 391, a width of 381.
            RectangleF bottomMiddle = new RectangleF(bottomLeftCorner.Right, bottomLeftCorner.Top, (bottomRightCorner.Left - bottomLeftCorner.Right) + 1f, bottomLeftCorner.Height);
            args.Graphics.DrawImage(BorderBottomMiddleImage, Rectangle.Round(bottomMiddle), new Rectangle(0, 0, BorderBottomMiddleImage.Width - 1, BorderBottomMiddleImage.Height), GraphicsUnit.Pixel);
            // The caption skin is painted last, from this call's AffectedBounds and with no
            // offset, so it covers anything drawn earlier where the two meet.
            this.RenderCaptionBackgroundInternal(args, new Size(0, 0));
        }

        /// <summary>
        /// Saves the current state before switching the text hint to ClearType grid fitting and
        /// returns it; the caller passes it to Graphics.Restore to undo the change.
        /// </summary>
        private static GraphicsState PrepareGraphicsForTextRendering(Graphics graphics) {
            GraphicsState gstate = graphics.Save();
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            return gstate;
        }

        /// <summary>
        /// Picks a button's state image by comparing its command, by reference, with the shared
        /// SystemCommands instances. The first match wins; a command that matches none returns
        /// null.
        /// </summary>
        private Image GetCaptionButtonCoreImage(CareSuiteFormRenderCaptionButtonEventArgs args) {
            // A null argument is reported as NullReferenceException, not ArgumentNullException.
            if (args == null) {
                throw new NullReferenceException();
            }
            if (ReferenceEquals(args.CaptionButton.Command, SystemCommands.CloseCommand)) {
                return this.GetImageWhenCaptionButtonIsCloseCommand(args);
            }
            if (ReferenceEquals(args.CaptionButton.Command, SystemCommands.HelpCommand)) {
                return this.GetImageWhenCaptionButtonIsHelpCommand(args);
            }
            if (ReferenceEquals(args.CaptionButton.Command, SystemCommands.MaximizeCommand)) {
                return this.GetImageWhenCaptionButtonIsMaximizeCommand(args);
            }
            if (ReferenceEquals(args.CaptionButton.Command, SystemCommands.MinimizeCommand)) {
                return this.GetImageWhenCaptionButtonIsMinimizeCommand(args);
            }
            if (ReferenceEquals(args.CaptionButton.Command, SystemCommands.RestoreCommand)) {
                return this.GetImageWhenCaptionButtonIsRestoreCommand(args);
            }
            return null;
        }

        /// <summary>
        /// States are checked in order. Disabled comes first and applies when the button is
        /// disabled or the form is not the foreground window. Then pressed with the pointer over
        /// the button, then hover, and otherwise normal. An inactive window therefore shows all
        /// buttons disabled, and a press dragged off the button shows the normal image.
        /// </summary>
        private Image GetImageWhenCaptionButtonIsCloseCommand(CareSuiteFormRenderCaptionButtonEventArgs args) {
            if (!args.CaptionButton.IsEnabled || !WindowUtility.IsForegroundWindow(args.Form)) {
                return CloseButtonDisabledImage;
            }
            if (args.CaptionButton.IsPressed && args.CaptionButton.IsMouseOver) {
                return CloseButtonMouseDownImage;
            }
            if (args.CaptionButton.IsMouseOver) {
                return CloseButtonMouseOverImage;
            }
            return CloseButtonNormalImage;
        }

        /// <summary>
        /// Same state order as the close button, with the help images.
        /// </summary>
        private Image GetImageWhenCaptionButtonIsHelpCommand(CareSuiteFormRenderCaptionButtonEventArgs args) {
            if (!args.CaptionButton.IsEnabled || !WindowUtility.IsForegroundWindow(args.Form)) {
                return HelpButtonDisabledImage;
            }
            if (args.CaptionButton.IsPressed && args.CaptionButton.IsMouseOver) {
                return HelpButtonMouseDownImage;
            }
            if (args.CaptionButton.IsMouseOver) {
                return HelpButtonMouseOverImage;
            }
            return HelpButtonNormalImage;
        }

        /// <summary>
        /// Same state order, with the maximize images.
        /// </summary>
        private Image GetImageWhenCaptionButtonIsMaximizeCommand(CareSuiteFormRenderCaptionButtonEventArgs args) {
            if (!args.CaptionButton.IsEnabled || !WindowUtility.IsForegroundWindow(args.Form)) {
                return MaximizeButtonDisabledImage;
            }
            if (args.CaptionButton.IsPressed && args.CaptionButton.IsMouseOver) {
                return MaximizeButtonMouseDownImage;
            }
            if (args.CaptionButton.IsMouseOver) {
                return MaximizeButtonMouseOverImage;
            }
            return MaximizeButtonNormalImage;
        }

        /// <summary>
        /// Same state order, with the minimize images.
        /// </summary>
        private Image GetImageWhenCaptionButtonIsMinimizeCommand(CareSuiteFormRenderCaptionButtonEventArgs args) {
            if (!args.CaptionButton.IsEnabled || !WindowUtility.IsForegroundWindow(args.Form)) {
                return MinimizeButtonDisabledImage;
            }
            if (args.CaptionButton.IsPressed && args.CaptionButton.IsMouseOver) {
                return MinimizeButtonMouseDownImage;
            }
            if (args.CaptionButton.IsMouseOver) {
                return MinimizeButtonMouseOverImage;
            }
            return MinimizeButtonNormalImage;
        }

        /// <summary>
        /// Same state order, with the restore images.
        /// </summary>
        private Image GetImageWhenCaptionButtonIsRestoreCommand(CareSuiteFormRenderCaptionButtonEventArgs args) {
            if (!args.CaptionButton.IsEnabled || !WindowUtility.IsForegroundWindow(args.Form)) {
                return RestoreButtonDisabledImage;
            }
            if (args.CaptionButton.IsPressed && args.CaptionButton.IsMouseOver) {
                return RestoreButtonMouseDownImage;
            }
            if (args.CaptionButton.IsMouseOver) {
                return RestoreButtonMouseOverImage;
            }
            return RestoreButtonNormalImage;
        }

        /// <summary>
        /// Builds one closed outline, clockwise from the top-left: four corner arcs, each in a box
        /// 2r square, joined by straight edges.
        /// </summary>
        private Region GetRoundedRectangleRegion(SizeF size, float radius) {
            GraphicsPath path = new GraphicsPath();
            path.AddArc(0f, 0f, 2f * radius, 2f * radius, 180f, 90f);
            path.AddLine(radius, 0f, size.Width - radius, 0f);
            path.AddArc(size.Width - (2f * radius), 0f, 2f * radius, 2f * radius, 270f, 90f);
            path.AddLine(size.Width, radius, size.Width, size.Height - radius);
            // The bottom arcs are raised 1 pixel, so their box top is at Height - 2r - 1; with r =
            // 1 and a height of 300 the bottom-right box spans y = 297 to 299.
            path.AddArc(size.Width - (2f * radius), (size.Height - (2f * radius)) - 1f, 2f * radius, 2f * radius, 0f, 90f);
            path.AddLine(size.Width - radius, size.Height, radius, size.Height);
            path.AddArc(0f, (size.Height - (2f * radius)) - 1f, 2f * radius, 2f * radius, 90f, 90f);
            path.AddLine(0f, radius, 0f, size.Height - radius);
            // A new Region is returned on every call.
            Region region = new Region(path);
            path.Dispose();
            return region;
        }

        /// <summary>
        /// Draws the caption skin in three pieces: left and right caps at their own size and a
        /// middle bitmap stretched between them. offset moves the left cap left and up and the
        /// right cap right and up by the given amounts.
        /// </summary>
        private void RenderCaptionBackgroundInternal(CareSuiteFormRenderEventArgs args, SizeF offset) {
            RectangleF bounds = args.AffectedBounds;
            RectangleF leftCap = new RectangleF(bounds.Left - offset.Width, bounds.Top - offset.Height, (float)CaptionLeftImage.Width, (float)CaptionLeftImage.Height);
            args.Graphics.DrawImage(CaptionLeftImage, Rectangle.Round(leftCap));
            RectangleF rightCap = new RectangleF((bounds.Right - CaptionRightImage.Width) + offset.Width, bounds.Top - offset.Height, (float)CaptionRightImage.Width, (float)CaptionRightImage.Height);
            args.Graphics.DrawImage(CaptionRightImage, Rectangle.Round(rightCap));
            // The middle runs from the left cap's right edge to the right cap's left edge and
            // takes the left cap's height; its source leaves out the last pixel column. With
            // bounds from x = 2 to 402, an offset of 2 and 10-pixel caps: left cap 0 to 10, right
            // cap 394 to 404, middle 10 to 394.
            RectangleF middle = new RectangleF(leftCap.Right, leftCap.Top, rightCap.Left - leftCap.Right, leftCap.Height);
            args.Graphics.DrawImage(CaptionMiddleImage, Rectangle.Round(middle), new Rectangle(0, 0, CaptionMiddleImage.Width - 1, CaptionMiddleImage.Height), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Creates one adapter per thread on first use; no lock is needed because the backing field
        /// is thread-static.
        /// </summary>
        internal static DefaultCareSuiteFormAdapter Instance {
            get {
                if (DefaultCareSuiteFormAdapter.instance == null) {
                    DefaultCareSuiteFormAdapter.instance = new DefaultCareSuiteFormAdapter();
                }
                return DefaultCareSuiteFormAdapter.instance;
            }
        }

        /// <summary>
        /// Each image getter from here on reads its resource the first time it runs on the current
        /// thread and returns the cached reference after that.
        /// </summary>
        private static Image BorderBottomLeftImage {
            get {
                if (DefaultCareSuiteFormAdapter.borderBottomLeftImage == null) {
                    DefaultCareSuiteFormAdapter.borderBottomLeftImage = Resources.FrameBottomLeft;
                }
                return DefaultCareSuiteFormAdapter.borderBottomLeftImage;
            }
        }

        private static Image BorderBottomMiddleImage {
            get {
                if (DefaultCareSuiteFormAdapter.borderBottomMiddleImage == null) {
                    DefaultCareSuiteFormAdapter.borderBottomMiddleImage = Resources.FrameBottomMiddle;
                }
                return DefaultCareSuiteFormAdapter.borderBottomMiddleImage;
            }
        }

        private static Image BorderBottomRightImage {
            get {
                if (DefaultCareSuiteFormAdapter.borderBottomRightImage == null) {
                    DefaultCareSuiteFormAdapter.borderBottomRightImage = Resources.FrameBottomRight;
                }
                return DefaultCareSuiteFormAdapter.borderBottomRightImage;
            }
        }

        private static Image BorderLeftImage {
            get {
                if (DefaultCareSuiteFormAdapter.borderLeftImage == null) {
                    DefaultCareSuiteFormAdapter.borderLeftImage = Resources.FrameLeft;
                }
                return DefaultCareSuiteFormAdapter.borderLeftImage;
            }
        }

        private static Image BorderRightImage {
            get {
                if (DefaultCareSuiteFormAdapter.borderRightImage == null) {
                    DefaultCareSuiteFormAdapter.borderRightImage = Resources.FrameRight;
                }
                return DefaultCareSuiteFormAdapter.borderRightImage;
            }
        }

        /// <summary>
        /// An 11-point font, created once per thread and used both to measure and to draw the
        /// title.
        /// </summary>
        private static Font CaptionFont {
            get {
                if (DefaultCareSuiteFormAdapter.captionFont == null) {
                    DefaultCareSuiteFormAdapter.captionFont = new Font("Nokia Standard Multiscript", 11f, GraphicsUnit.Point);
                }
                return DefaultCareSuiteFormAdapter.captionFont;
            }
        }

        /// <summary>
        /// Left caption cap, drawn at its own size.
        /// </summary>
        private static Image CaptionLeftImage {
            get {
                if (DefaultCareSuiteFormAdapter.captionLeftImage == null) {
                    DefaultCareSuiteFormAdapter.captionLeftImage = Resources.FrameTopLeft;
                }
                return DefaultCareSuiteFormAdapter.captionLeftImage;
            }
        }

        /// <summary>
        /// Middle caption piece, stretched across the width between the caps.
        /// </summary>
        private static Image CaptionMiddleImage {
            get {
                if (DefaultCareSuiteFormAdapter.captionMiddleImage == null) {
                    DefaultCareSuiteFormAdapter.captionMiddleImage = Resources.FrameTopMiddle;
                }
                return DefaultCareSuiteFormAdapter.captionMiddleImage;
            }
        }

        private static Image CaptionRightImage {
            get {
                if (DefaultCareSuiteFormAdapter.captionRightImage == null) {
                    DefaultCareSuiteFormAdapter.captionRightImage = Resources.FrameTopRight;
                }
                return DefaultCareSuiteFormAdapter.captionRightImage;
            }
        }

        /// <summary>
        /// Shown when the button is disabled or the form is not the foreground window.
        /// </summary>
        private static Image CloseButtonDisabledImage {
            get {
                if (DefaultCareSuiteFormAdapter.closeButtonDisabledImage == null) {
                    DefaultCareSuiteFormAdapter.closeButtonDisabledImage = Resources.ButtonCloseDisabled;
                }
                return DefaultCareSuiteFormAdapter.closeButtonDisabledImage;
            }
        }

        /// <summary>
        /// Shown while the button is pressed and the pointer is over it.
        /// </summary>
        private static Image CloseButtonMouseDownImage {
            get {
                if (DefaultCareSuiteFormAdapter.closeButtonMouseDownImage == null) {
                    DefaultCareSuiteFormAdapter.closeButtonMouseDownImage = Resources.ButtonCloseDown;
                }
                return DefaultCareSuiteFormAdapter.closeButtonMouseDownImage;
            }
        }

        /// <summary>
        /// Shown while the pointer is over the button and it is not pressed.
        /// </summary>
        private static Image CloseButtonMouseOverImage {
            get {
                if (DefaultCareSuiteFormAdapter.closeButtonMouseOverImage == null) {
                    DefaultCareSuiteFormAdapter.closeButtonMouseOverImage = Resources.ButtonCloseRollover;
                }
                return DefaultCareSuiteFormAdapter.closeButtonMouseOverImage;
            }
        }

        /// <summary>
        /// Close image for the remaining case: enabled, foreground and not hovered.
        /// </summary>
        private static Image CloseButtonNormalImage {
            get {
                if (DefaultCareSuiteFormAdapter.closeButtonNormalImage == null) {
                    DefaultCareSuiteFormAdapter.closeButtonNormalImage = Resources.ButtonCloseUp;
                }
                return DefaultCareSuiteFormAdapter.closeButtonNormalImage;
            }
        }

        /// <summary>
        /// Help images follow the same four states as the close images.
        /// </summary>
        private static Image HelpButtonDisabledImage {
            get {
                if (DefaultCareSuiteFormAdapter.helpButtonDisabledImage == null) {
                    DefaultCareSuiteFormAdapter.helpButtonDisabledImage = Resources.ButtonHelpDisabled;
                }
                return DefaultCareSuiteFormAdapter.helpButtonDisabledImage;
            }
        }

        private static Image HelpButtonMouseDownImage {
            get {
                if (DefaultCareSuiteFormAdapter.helpButtonMouseDownImage == null) {
                    DefaultCareSuiteFormAdapter.helpButtonMouseDownImage = Resources.ButtonHelpDown;
                }
                return DefaultCareSuiteFormAdapter.helpButtonMouseDownImage;
            }
        }

        private static Image HelpButtonMouseOverImage {
            get {
                if (DefaultCareSuiteFormAdapter.helpButtonMouseOverImage == null) {
                    DefaultCareSuiteFormAdapter.helpButtonMouseOverImage = Resources.ButtonHelpRollover;
                }
                return DefaultCareSuiteFormAdapter.helpButtonMouseOverImage;
            }
        }

        private static Image HelpButtonNormalImage {
            get {
                if (DefaultCareSuiteFormAdapter.helpButtonNormalImage == null) {
                    DefaultCareSuiteFormAdapter.helpButtonNormalImage = Resources.ButtonHelpUp;
                }
                return DefaultCareSuiteFormAdapter.helpButtonNormalImage;
            }
        }

        /// <summary>
        /// Maximize images follow the same four states.
        /// </summary>
        private static Image MaximizeButtonDisabledImage {
            get {
                if (DefaultCareSuiteFormAdapter.maximizeButtonDisabledImage == null) {
                    DefaultCareSuiteFormAdapter.maximizeButtonDisabledImage = Resources.ButtonMaxDisabled;
                }
                return DefaultCareSuiteFormAdapter.maximizeButtonDisabledImage;
            }
        }

        private static Image MaximizeButtonMouseDownImage {
            get {
                if (DefaultCareSuiteFormAdapter.maximizeButtonMouseDownImage == null) {
                    DefaultCareSuiteFormAdapter.maximizeButtonMouseDownImage = Resources.ButtonMaxDown;
                }
                return DefaultCareSuiteFormAdapter.maximizeButtonMouseDownImage;
            }
        }

        private static Image MaximizeButtonMouseOverImage {
            get {
                if (DefaultCareSuiteFormAdapter.maximizeButtonMouseOverImage == null) {
                    DefaultCareSuiteFormAdapter.maximizeButtonMouseOverImage = Resources.ButtonMaxRollover;
                }
                return DefaultCareSuiteFormAdapter.maximizeButtonMouseOverImage;
            }
        }

        private static Image MaximizeButtonNormalImage {
            get {
                if (DefaultCareSuiteFormAdapter.maximizeButtonNormalImage == null) {
                    DefaultCareSuiteFormAdapter.maximizeButtonNormalImage = Resources.ButtonMaxUp;
                }
                return DefaultCareSuiteFormAdapter.maximizeButtonNormalImage;
            }
        }

        /// <summary>
        /// Minimize images follow the same four states.
        /// </summary>
        private static Image MinimizeButtonDisabledImage {
            get {
                if (DefaultCareSuiteFormAdapter.minimizeButtonDisabledImage == null) {
                    DefaultCareSuiteFormAdapter.minimizeButtonDisabledImage = Resources.ButtonMinimizeDisabled;
                }
                return DefaultCareSuiteFormAdapter.minimizeButtonDisabledImage;
            }
        }

        private static Image MinimizeButtonMouseDownImage {
            get {
                if (DefaultCareSuiteFormAdapter.minimizeButtonMouseDownImage == null) {
                    DefaultCareSuiteFormAdapter.minimizeButtonMouseDownImage = Resources.ButtonMinimizeDown;
                }
                return DefaultCareSuiteFormAdapter.minimizeButtonMouseDownImage;
            }
        }

        private static Image MinimizeButtonMouseOverImage {
            get {
                if (DefaultCareSuiteFormAdapter.minimizeButtonMouseOverImage == null) {
                    DefaultCareSuiteFormAdapter.minimizeButtonMouseOverImage = Resources.ButtonMinimizeRollover;
                }
                return DefaultCareSuiteFormAdapter.minimizeButtonMouseOverImage;
            }
        }

        private static Image MinimizeButtonNormalImage {
            get {
                if (DefaultCareSuiteFormAdapter.minimizeButtonNormalImage == null) {
                    DefaultCareSuiteFormAdapter.minimizeButtonNormalImage = Resources.ButtonMinimizeUp;
                }
                return DefaultCareSuiteFormAdapter.minimizeButtonNormalImage;
            }
        }

        /// <summary>
        /// Restore images follow the same four states.
        /// </summary>
        private static Image RestoreButtonDisabledImage {
            get {
                if (DefaultCareSuiteFormAdapter.restoreButtonDisabledImage == null) {
                    DefaultCareSuiteFormAdapter.restoreButtonDisabledImage = Resources.ButtonRestoreDisabled;
                }
                return DefaultCareSuiteFormAdapter.restoreButtonDisabledImage;
            }
        }

        private static Image RestoreButtonMouseDownImage {
            get {
                if (DefaultCareSuiteFormAdapter.restoreButtonMouseDownImage == null) {
                    DefaultCareSuiteFormAdapter.restoreButtonMouseDownImage = Resources.ButtonRestoreDown;
                }
                return DefaultCareSuiteFormAdapter.restoreButtonMouseDownImage;
            }
        }

        private static Image RestoreButtonMouseOverImage {
            get {
                if (DefaultCareSuiteFormAdapter.restoreButtonMouseOverImage == null) {
                    DefaultCareSuiteFormAdapter.restoreButtonMouseOverImage = Resources.ButtonRestoreRollover;
                }
                return DefaultCareSuiteFormAdapter.restoreButtonMouseOverImage;
            }
        }

        private static Image RestoreButtonNormalImage {
            get {
                if (DefaultCareSuiteFormAdapter.restoreButtonNormalImage == null) {
                    DefaultCareSuiteFormAdapter.restoreButtonNormalImage = Resources.ButtonRestoreUp;
                }
                return DefaultCareSuiteFormAdapter.restoreButtonNormalImage;
            }
        }
    }
}
