/*
 * Draws a progress bar as a fixed 10-pixel-high strip built from image resources. There are three
 * shared instances, one per ProgressBarState, and each differs only in which fill image it uses.
 * When the background is rendered, the hosting CareSuiteProgressBar paints its own background.
 * When the bar is rendered, a centred rectangle is computed and a track image is drawn across it.
 * The fill image is then drawn on top, sized by the Value fraction. Each image is drawn in three
 * pieces: a left cap, a stretched one-pixel middle column and a right cap. CoerceControlStyles and
 * CoerceCreateParams switch the control to owner painting so these overrides are what appears.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Properties;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Provides specialized <see cref="ProgressBarAdapter" /> implementation using CareSuite style representation of progress bar.
    /// </summary>
    public sealed class CareSuiteProgressBarAdapter : ProgressBarAdapter
    {
        /// <summary>
        /// Width and height of each end of the track image; the bar rectangle is never narrower
        /// than two of these, which is 10 pixels.
        /// </summary>
        private static readonly Size ProgressBarBackgroundCapSize = new Size(5, 10);
        /// <summary>
        /// Width and height of each end of the fill image; the height 8 matches ProgressBarHeight
        /// minus the vertical padding (10 - 2).
        /// </summary>
        private static readonly Size ProgressBarCapSize = new Size(4, 8);
        private const int ProgressBarHeight = 10;
        /// <summary>
        /// The fill is inset 1 pixel inside the track on every side, so Horizontal and Vertical are
        /// each 2.
        /// </summary>
        private static readonly Padding ProgressBarPadding = new Padding(1);

        private readonly ProgressBarState progressBarState;

        /// <summary>
        /// These are built during type initialization and, with the constructor private, are the
        /// only instances; FromProgressBarState and the three public properties hand them out.
        /// </summary>
        private static CareSuiteProgressBarAdapter progressBarCompletedAdapter = new CareSuiteProgressBarAdapter(ProgressBarState.Completed);
        private static CareSuiteProgressBarAdapter progressBarFaultedAdapter = new CareSuiteProgressBarAdapter(ProgressBarState.Faulted);
        private static CareSuiteProgressBarAdapter progressBarNormalAdapter = new CareSuiteProgressBarAdapter(ProgressBarState.Normal);

        /// <summary>
        /// These caches are per thread, so an initializer would only run on the first thread; the
        /// getters below load them lazily instead.
        /// </summary>
        [ThreadStatic]
        private static Image progressBarBackgroundImage;
        [ThreadStatic]
        private static Image progressBarFaultedImage;
        [ThreadStatic]
        private static Image progressBarNormalImage;
        [ThreadStatic]
        private static Image progressBarCompletedImage;

        /// <summary>
        /// Gets a static instance that represents the ProgressBar control in completed state.
        /// </summary>
        public static CareSuiteProgressBarAdapter Completed
        {
            get
            {
                return progressBarCompletedAdapter;
            }
        }

        /// <summary>
        ///  Gets a static instance that represents the ProgressBar control in faulted state.
        /// </summary>
        public static CareSuiteProgressBarAdapter Faulted
        {
            get
            {
                return progressBarFaultedAdapter;
            }
        }

        /// <summary>
        ///  Gets a static instance that represents the ProgressBar control in normal state.
        /// </summary>
        public static CareSuiteProgressBarAdapter Normal
        {
            get
            {
                return progressBarNormalAdapter;
            }
        }

        /// <summary>
        /// On the first read on a given thread the image is fetched from resources and cached;
        /// later reads on that thread return the cached one.
        /// </summary>
        private static Image ProgressBarBackgroundImage
        {
            get
            {
                if (progressBarBackgroundImage == null)
                {
                    progressBarBackgroundImage = CareSuiteProgressBarResources.ProgressBarBackground;
                }

                return progressBarBackgroundImage;
            }
        }

        private static Image ProgressBarCompletedImage
        {
            get
            {
                if (progressBarCompletedImage == null)
                {
                    progressBarCompletedImage = CareSuiteProgressBarResources.ProgressBarCompleted;
                }

                return progressBarCompletedImage;
            }
        }

        private static Image ProgressBarFaultedImage
        {
            get
            {
                if (progressBarFaultedImage == null)
                {
                    progressBarFaultedImage = CareSuiteProgressBarResources.ProgressBarFaulted;
                }

                return progressBarFaultedImage;
            }
        }

        /// <summary>
        /// Chooses the fill image for this instance's state; the default branch cannot be reached
        /// through the constructor, which rejects undefined states.
        /// </summary>
        private Image ProgressBarImage
        {
            get
            {
                switch (progressBarState)
                {
                    case ProgressBarState.Completed:
                        return ProgressBarCompletedImage;

                    case ProgressBarState.Faulted:
                        return ProgressBarFaultedImage;

                    case ProgressBarState.Normal:
                        return ProgressBarNormalImage;

                    default:
                        throw new InvalidOperationException("Invalid ProgressBar state value.");
                }
            }
        }

        private static Image ProgressBarNormalImage
        {
            get
            {
                if (progressBarNormalImage == null)
                {
                    progressBarNormalImage = CareSuiteProgressBarResources.ProgressBarNormal;
                }

                return progressBarNormalImage;
            }
        }

        /// <summary>
        ///  Gets the state of the ProgressBar.
        /// </summary>
        public ProgressBarState ProgressBarState
        {
            get
            {
                return progressBarState;
            }
        }

        /// <summary>
        /// Enum.IsDefined rejects integers cast to ProgressBarState that match no named member.
        /// </summary>
        private CareSuiteProgressBarAdapter(ProgressBarState state)
        {
            if (!Enum.IsDefined(typeof(ProgressBarState), state))
            {
                throw new InvalidEnumArgumentException("state", (int)state, typeof(ProgressBarState));
            }

            this.progressBarState = state;
        }

        /// <summary>
        /// Adjusts the <see cref="ControlStyles" /> plan for the specific adapter.
        /// </summary>
        /// <param name="controlStyles">Control styles.</param>
        public override void CoerceControlStyles(IControlStyleBag controlStyles)
        {
            // The adapter paints everything itself, double-buffered inside WM_PAINT; ResizeRedraw
            // repaints the whole client on resize, because the bar is centred and moves with the
            // size.
            controlStyles.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        ///  Adjusts the creation parameters needed to create the ProgressBar and native ProgressBar window.
        /// </summary>
        /// <param name="createParams">Create parameters.</param>
        /// <returns>The adjusted create parameters.</returns>
        public override CreateParams CoerceCreateParams(CreateParams createParams)
        {
            // Clearing the class name means no native progress bar window class is used, so the
            // bar shown is the one drawn by this adapter.
            createParams.ClassName = null;
            return createParams;
        }

        /// <summary>
        /// Gets a specialized <see cref="CareSuiteProgressBarAdapter" /> instance given the value of <see cref="ProgressBar.State" />.
        /// </summary>
        /// <param name="state">The state of the progress bar.</param>
        /// <returns>The specialized ProgressBar adapter instance for the state.</returns>
        public static CareSuiteProgressBarAdapter FromProgressBarState(ProgressBarState state)
        {
            // Maps each defined state to its shared instance, so callers can compare adapters by
            // reference; other values throw.
            switch (state)
            {
                case ProgressBarState.Completed:
                    return Completed;

                case ProgressBarState.Faulted:
                    return Faulted;

                case ProgressBarState.Normal:
                    return Normal;

                default:
                    throw new InvalidEnumArgumentException("state", (int)state, typeof(ProgressBarState));
            }
        }

        /// <summary>
        /// Overrides the default rendering of the progress bar to display a CareSuite styled progress bar.
        /// </summary>
        /// <param name="args">Event args containing information on what to paint and where to paint.</param>
        /// <remarks>
        ///  Overrides <see cref="ProgressBarAdapter.OnRenderProgressBar" />.
        /// </remarks>
        protected override void OnRenderProgressBar(ProgressBarRenderEventArgs args)
        {
            // The track and fill are drawn first, and then the base class runs its own handling.
            this.RenderProgressBarInternal(args);
            base.OnRenderProgressBar(args);
        }

        /// <summary>
        /// Overrides the default rendering of the progress bar background to paint the background of the hosting control.
        /// </summary>
        /// <param name="args">Event args containing information on what to paint and where to paint.</param>
        /// <remarks>
        /// Overrides <see cref="ProgressBarAdapter.OnRenderProgressBarBackground" />.
        /// </remarks>
        protected override void OnRenderProgressBarBackground(ProgressBarRenderEventArgs args)
        {
            // Only a CareSuiteProgressBar host gets its background painted; for any other host
            // this step is skipped and only the base runs.
            CareSuiteProgressBar careSuiteProgressBar = args.ProgressBar as CareSuiteProgressBar;
            if (careSuiteProgressBar != null)
            {
                // The paint arguments cover the whole client area and are disposed as soon as the
                // background is painted.
                using (PaintEventArgs paintEventArgs = new PaintEventArgs(args.Graphics, careSuiteProgressBar.ClientRectangle))
                {
                    careSuiteProgressBar.PaintControlBackground(paintEventArgs);
                }
            }

            base.OnRenderProgressBarBackground(args);
        }

        /// <summary>
        /// The track is drawn before the fill, so the fill lands on top of it.
        /// </summary>
        private void RenderProgressBarInternal(ProgressBarRenderEventArgs args)
        {
            Rectangle bounds = this.GetProgressBarRectangle(args);
            RenderProgressBarBackgroundInternal(bounds, args);
            RenderProgressBarInternal(bounds, args);
        }

        private void RenderProgressBarInternal(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            this.RenderProgressBarLeftCap(bounds, args);
            this.RenderProgressBarMiddle(bounds, args);
            this.RenderProgressBarRightCap(bounds, args);
        }

        private void RenderProgressBarBackgroundInternal(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            this.RenderProgressBarBackgroundLeftCap(bounds, args);
            this.RenderProgressBarBackgroundMiddle(bounds, args);
            this.RenderProgressBarBackgroundRightCap(bounds, args);
        }

        /// <summary>
        /// The rectangle is 10 pixels high, centred vertically, and at least 10 pixels wide. A
        /// 200x30 client gives (0, 10, 200, 10). A 6x4 client gives width 10, left -2 and top -3,
        /// so the bar overhangs the client equally on both sides.
        /// </summary>
        private Rectangle GetProgressBarRectangle(ProgressBarRenderEventArgs args)
        {
            Size clientSize = args.ProgressBar.ClientSize;

            float width = Math.Max(ProgressBarBackgroundCapSize.Width * 2, clientSize.Width);
            float left = (clientSize.Width - width) / 2;
            float top = (clientSize.Height - ProgressBarHeight) / 2f;

            return Rectangle.Round(new RectangleF(left, top, width, ProgressBarHeight));
        }

        /// <summary>
        /// The filled pixel count is (Value - Minimum) / (Maximum - Minimum) times the track width
        /// minus 2. With range 0..100, Value 50 and width 200, this is 0.5 * 198 = 99. If Maximum
        /// equals Minimum, the float division gives NaN or infinity, and Convert.ToInt32 throws
        /// OverflowException.
        /// </summary>
        private static int GetProgressBarWidth(Rectangle bounds, ProgressBar progressBar)
        {
            return Convert.ToInt32((float)(progressBar.Value - progressBar.Minimum) / (progressBar.Maximum - progressBar.Minimum) * (bounds.Width - ProgressBarPadding.Horizontal));
        }

        /// <summary>
        /// Draws up to the first 4 filled pixels from the start of the cap image, 1 pixel in from
        /// the track's top-left corner. A fill of 3 copies only a 3-pixel-wide slice.
        /// </summary>
        private void RenderProgressBarLeftCap(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            int quote = GetProgressBarWidth(bounds, args.ProgressBar);

            if (quote > 0)
            {
                Rectangle srcRect = new Rectangle(0, 0, Math.Min(ProgressBarCapSize.Width, quote), ProgressBarCapSize.Height);
                Rectangle destRect = new Rectangle(bounds.Left + ProgressBarPadding.Left, bounds.Top + ProgressBarPadding.Top, srcRect.Width, srcRect.Height);

                args.Graphics.DrawImage(ProgressBarImage, destRect, srcRect, GraphicsUnit.Pixel);
            }
        }

        private void RenderProgressBarMiddle(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            // This is the fill remaining after the left cap and the padding, for example 99 - 4 -
            // 1 = 94. A one-pixel column at x = 4 is stretched across it. The width is capped at
            // bounds.Width - 10, which is 190 for a 200-wide bar, so a full fill of 198 gives 193
            // and is drawn as 190.
            int quote = GetProgressBarWidth(bounds, args.ProgressBar) - ProgressBarCapSize.Width - ProgressBarPadding.Left;

            if (quote > 0)
            {
                Rectangle srcRect = new Rectangle(ProgressBarCapSize.Width, 0, 1, (ProgressBarHeight - ProgressBarPadding.Vertical));
                Rectangle destRect = new Rectangle(bounds.Left + ProgressBarCapSize.Width + ProgressBarPadding.Left, bounds.Top + ProgressBarPadding.Top,Math.Min(bounds.Width - ProgressBarPadding.Vertical - (2 * ProgressBarCapSize.Width), quote), srcRect.Height);

                args.Graphics.DrawImage(ProgressBarImage, destRect, srcRect, GraphicsUnit.Pixel);
            }
        }

        private void RenderProgressBarRightCap(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            // The right cap appears only once the fill passes bounds.Width - 6, which is 194 for a
            // 200-wide bar. It is taken from the image's right edge and placed at Right - 5. A
            // fill of 196 shows 2 cap pixels, and the full fill of 198 shows all 4.
            int quote = GetProgressBarWidth(bounds, args.ProgressBar) - (bounds.Width - ProgressBarCapSize.Width - ProgressBarPadding.Horizontal);

            if (quote > 0)
            {
                Rectangle srcRect = new Rectangle(ProgressBarImage.Width - ProgressBarCapSize.Width, 0, Math.Min(ProgressBarCapSize.Width, quote), ProgressBarCapSize.Height);
                Rectangle destRect = new Rectangle(bounds.Right - ProgressBarPadding.Right - ProgressBarCapSize.Width, bounds.Top + ProgressBarPadding.Top, srcRect.Width, srcRect.Height);
                
                args.Graphics.DrawImage(ProgressBarImage, destRect, srcRect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// The track's left end is copied at full 5x10 size to the rectangle's top-left corner.
        /// </summary>
        private void RenderProgressBarBackgroundLeftCap(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            Rectangle srcRect = new Rectangle(0, 0, ProgressBarBackgroundCapSize.Width, ProgressBarBackgroundCapSize.Height);
            Rectangle destRect = new Rectangle(bounds.Left, bounds.Top, srcRect.Width, srcRect.Height);

            args.Graphics.DrawImage(ProgressBarBackgroundImage, destRect, srcRect, GraphicsUnit.Pixel);
        }

        private void RenderProgressBarBackgroundMiddle(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            // A one-pixel column at x = 5 is stretched over the width between the two 5-pixel
            // caps; at the minimum width of 10 this span is zero.
            Rectangle srcRect = new Rectangle(ProgressBarBackgroundCapSize.Width, 0, 1, ProgressBarHeight);
            Rectangle destRect = new Rectangle(bounds.Left + ProgressBarBackgroundCapSize.Width, bounds.Top, bounds.Width - (2 * ProgressBarBackgroundCapSize.Width), srcRect.Height);

            args.Graphics.DrawImage(ProgressBarBackgroundImage, destRect, srcRect, GraphicsUnit.Pixel);
        }

        private void RenderProgressBarBackgroundRightCap(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            // The right end is taken from the last 5 columns of the track image, whatever its
            // width, and aligned with the rectangle's right edge.
            Rectangle srcRect = new Rectangle(ProgressBarBackgroundImage.Width - ProgressBarBackgroundCapSize.Width, 0, ProgressBarBackgroundCapSize.Width, ProgressBarBackgroundCapSize.Height);
            Rectangle destRect = new Rectangle(bounds.Right - ProgressBarBackgroundCapSize.Width, bounds.Top, srcRect.Width, srcRect.Height);

            args.Graphics.DrawImage(ProgressBarBackgroundImage, destRect, srcRect, GraphicsUnit.Pixel);
        }
    }
}
