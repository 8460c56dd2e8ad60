/*
 * Renders a themed progress bar from bitmap resources, with one shared adapter instance for each
 * progress state: normal, faulted and completed. Each adapter first paints a fixed 10-pixel-high
 * track centred vertically in the control, then a fill whose length follows Value between Minimum
 * and Maximum. Track and fill are each drawn as three slices of a strip image: a left cap, a
 * one-pixel middle column stretched across, and a right cap, so the end pieces are never stretched
 * at any width. The strip images are loaded lazily into thread-static fields, so each UI thread
 * loads its own copies on first paint. Callers get adapters through FromProgressBarState or the
 * Completed, Faulted and Normal properties rather than constructing them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public sealed class CareSuiteProgressBarAdapter : ProgressBarAdapter
    {
        #region Constants

        /// <summary>
        /// Height in pixels of the track; the fill is this minus the 1-pixel top and bottom
        /// padding, so 8 pixels, which matches ProgressBarCapSize.Height.
        /// </summary>
        private const int ProgressBarHeight = 10;

        #endregion

        #region Attributes

        /// <summary>
        /// Fixed at construction; selects which strip image ProgressBarImage returns for the fill.
        /// </summary>
        private readonly ProgressBarState progressBarState;

        /// <summary>
        /// A ThreadStatic field is null on every thread until assigned there, so these start unset
        /// and are filled on first use by the private image properties below.
        /// </summary>
        [ThreadStatic]
        static Image progressBarBackgroundImage;

        [ThreadStatic]
        static Image progressBarFaultedImage;

        [ThreadStatic]
        static Image progressBarNormalImage;

        [ThreadStatic]
        static Image progressBarCompletedImage;

        #endregion

        #region Constructors and Finalizers

        /// <summary>
        /// Private, so only the three static instances exist; values outside the enumeration throw
        /// InvalidEnumArgumentException, which keeps the default branch of ProgressBarImage
        /// unreachable for these instances.
        /// </summary>
        CareSuiteProgressBarAdapter(ProgressBarState state)
        {
            if (!Enum.IsDefined(typeof(ProgressBarState), state))
            {
                throw new InvalidEnumArgumentException("state", (int)state, typeof(ProgressBarState));
            }

            this.progressBarState = state;
        }

        #endregion

        #region Static Properties

        ///<Summary>
        /// Gets the <see cref="CareSuiteProgressBar"/> adapter for <see cref="ProgressBarState">completed progress bars</see>.
        ///</Summary>
        ///<value>
        /// The <see cref="CareSuiteProgressBar"/> adapter that renders a progress bar of <see cref="ProgressBarState">state</see> completed.
        ///</value>
        ///<Remarks>
        /// The progress bar rendered with this adapter will be colored according to the design for completed operations.
        ///</Remarks>
        public static CareSuiteProgressBarAdapter Completed
        {
            get { return progressBarCompletedAdapter; }
        }

        /// <summary>
        /// Returns the shared faulted instance created by the static field initializer; every
        /// caller gets the same object.
        /// </summary>
        public static CareSuiteProgressBarAdapter Faulted
        {
            get { return progressBarFaultedAdapter; }
        }

        /// <summary>
        /// Returns the shared normal instance; the same object on every call.
        /// </summary>
        public static CareSuiteProgressBarAdapter Normal
        {
            get { return progressBarNormalAdapter; }
        }

        #endregion

        #region Properties

        ///<Summary>
        /// Gets the <see cref="ProgressBarState">state</see> that this adapter is bound to.
        ///</Summary>
        ///<value>
        /// The <see cref="ProgressBarState">state</see> that this adapter is bound to.
        ///</value>
        ///<Remarks>
        /// This adapter will be bound to a read only state.
        ///</Remarks>
        public ProgressBarState ProgressBarState
        {
            get { return this.progressBarState; }
        }

        /// <summary>
        /// Loads the normal fill strip for the current thread on first access and reuses it
        /// afterwards.
        /// </summary>
        private static Image ProgressBarNormalImage
        {
            get
            {
                if (progressBarNormalImage == null)
                    progressBarNormalImage = CareSuite.UI.Controls.Properties.Resources.ProgressBarNormal;

                return progressBarNormalImage;
            }
        }

        /// <summary>
        /// Track strip shared by all three states; its 5-pixel left and right ends are the caps,
        /// and its column at x = 5 is stretched across the middle.
        /// </summary>
        private static Image ProgressBarBackgroundImage
        {
            get
            {
                if (progressBarBackgroundImage == null)
                    progressBarBackgroundImage = CareSuite.UI.Controls.Properties.Resources.ProgressBarBackground;

                return progressBarBackgroundImage;
            }
        }

        private static Image ProgressBarCompletedImage
        {
            get
            {
                if (progressBarCompletedImage == null)
                    progressBarCompletedImage = CareSuite.UI.Controls.Properties.Resources.ProgressBarCompleted;

                return progressBarCompletedImage;
            }
        }

        private static Image ProgressBarFaultedImage
        {
            get
            {
                if (progressBarFaultedImage == null)
                    progressBarFaultedImage = CareSuite.UI.Controls.Properties.Resources.ProgressBarFaulted;

                return progressBarFaultedImage;
            }
        }

        /// <summary>
        /// Chooses the fill strip by the bound state; the track strip is never returned here.
        /// </summary>
        private Image ProgressBarImage
        {
            get
            {
                switch (this.progressBarState)
                {
                    case CareSuite.UI.Controls.ProgressBarState.Completed:
                        return ProgressBarCompletedImage;
                    case CareSuite.UI.Controls.ProgressBarState.Faulted:
                        return ProgressBarFaultedImage;
                    case CareSuite.UI.Controls.ProgressBarState.Normal:
                        return ProgressBarNormalImage;

                    default:
                        throw new InvalidOperationException("Invalid ProgressBar state value.");
                }
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Maps a state to its shared instance, so changing state swaps a reference and allocates
        /// nothing; undefined values throw InvalidEnumArgumentException.
        /// </summary>
        public static CareSuiteProgressBarAdapter FromProgressBarState(ProgressBarState state)
        {
            switch (state)
            {
                case CareSuite.UI.Controls.ProgressBarState.Completed:
                    return Completed;

                case CareSuite.UI.Controls.ProgressBarState.Faulted:
                    return Faulted;

                case CareSuite.UI.Controls.ProgressBarState.Normal:
                    return Normal;

                default:
                    throw new InvalidEnumArgumentException("state", (int)state, typeof(ProgressBarState));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Requests owner drawing with double buffering. UserPaint and AllPaintingInWmPaint send
        /// all drawing through paint, ResizeRedraw repaints the whole bar on resize so the centred
        /// track is recomputed, and SupportsTransparentBackColor allows a transparent back colour.
        /// </summary>
        public override void CoerceControlStyles(IControlStyleBag controlStyles)
        {
            controlStyles.SetStyle(ControlStyles.OptimizedDoubleBuffer |
                                   ControlStyles.ResizeRedraw |
                                   ControlStyles.UserPaint |
                                   ControlStyles.AllPaintingInWmPaint |
                                   ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Clears the window class name, so the native progress-bar window class is not requested
        /// and the look comes only from the user-paint path.
        /// </summary>
        public override CreateParams CoerceCreateParams(CreateParams createParams)
        {
            createParams.ClassName = null;

            return createParams;
        }

        /// <summary>
        /// Draws the track, then the fill, so the fill sits on top; the base handler runs
        /// afterwards.
        /// </summary>
        protected override void OnRenderProgressBar(ProgressBarRenderEventArgs args)
        {
            RenderProgressBarInternal(args);

            base.OnRenderProgressBar(args);
        }

        /// <summary>
        /// Lets the progress bar paint its own background into this Graphics before the track is
        /// drawn; for any other ProgressBar type this step is skipped. The temporary PaintEventArgs
        /// is disposed as soon as painting ends.
        /// </summary>
        protected override void OnRenderProgressBarBackground(ProgressBarRenderEventArgs args)
        {
            CareSuiteProgressBar careSuiteProgressBar = args.ProgressBar as CareSuiteProgressBar;

            if (careSuiteProgressBar != null)
            {
                using (PaintEventArgs oPaintEventArgs = new PaintEventArgs(args.Graphics, careSuiteProgressBar.ClientRectangle))
                {
                    careSuiteProgressBar.PaintControlBackground(oPaintEventArgs);
                }
            }

            base.OnRenderProgressBarBackground(args);
        }

        /// <summary>
        /// Returns the fill length in pixels across the padded interior. Example: Minimum 0,
        /// Maximum 100, Value 50 and bounds 100 wide give 50 / 100 × (100 − 2) = 49. An empty or
        /// inverted range returns 0 instead of dividing by zero.
        /// </summary>
        private static int GetProgressBarWidth(Rectangle bounds, ProgressBar progressBar)
        {
            int range = progressBar.Maximum - progressBar.Minimum;

            if (range <= 0)
            {
                return 0;
            }

            return Convert.ToInt32((float)(progressBar.Value - progressBar.Minimum) / range * (bounds.Width - ProgressBarPadding.Horizontal));
        }

        private void RenderProgressBarInternal(ProgressBarRenderEventArgs args)
        {
            Rectangle progressBarRectangle = GetProgressBarRectangle(args);

            RenderProgressBarBackgroundInternal(progressBarRectangle, args);
            RenderProgressBarInternal(progressBarRectangle, args);
        }

        private void RenderProgressBarInternal(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            RenderProgressBarLeftCap(bounds, args);
            RenderProgressBarMiddle(bounds, args);
            RenderProgressBarRightCap(bounds, args);
        }

        private void RenderProgressBarBackgroundInternal(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            RenderProgressBarBackgroundLeftCap(bounds, args);
            RenderProgressBarBackgroundMiddle(bounds, args);
            RenderProgressBarBackgroundRightCap(bounds, args);
        }

        /// <summary>
        /// Centres a track of fixed height in the client area and widens it to at least two
        /// background caps, 10 pixels. Example: a 200 × 30 client gives (0, 10, 200, 10); a client
        /// 6 wide gives width 10 and left −2, so the track overhangs both sides equally.
        /// </summary>
        private Rectangle GetProgressBarRectangle(ProgressBarRenderEventArgs args)
        {
            Size controlSize = args.ProgressBar.ClientSize;

            float width = Math.Max(ProgressBarBackgroundCapSize.Width * 2, controlSize.Width);

            float left = (controlSize.Width - width) / 2;
            float top = (controlSize.Height - ProgressBarHeight) / 2f;
            return Rectangle.Round(new RectangleF(left, top, width, ProgressBarHeight));
        }

        /// <summary>
        /// Draws up to the first 4 pixels of the fill strip inside the 1-pixel padding; a 2-pixel
        /// fill draws only the leftmost 2 columns of the cap, and a fill of 0 draws nothing.
        /// </summary>
        private void RenderProgressBarLeftCap(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            int width = GetProgressBarWidth(bounds, args.ProgressBar);

            if (width > 0)
            {
                Rectangle source = new Rectangle(0, 0, Math.Min(ProgressBarCapSize.Width, width), ProgressBarCapSize.Height);
                Rectangle target = new Rectangle(bounds.Left + ProgressBarPadding.Left,
                                                 bounds.Top + ProgressBarPadding.Top,
                                                 source.Width,
                                                 source.Height);

                args.Graphics.DrawImage(ProgressBarImage, target, source, GraphicsUnit.Pixel);
            }
        }

        private void RenderProgressBarMiddle(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            // Fill left over after the left cap and left padding. Example: a 49-pixel fill leaves
            // 49 − 4 − 1 = 44.
            int width = GetProgressBarWidth(bounds, args.ProgressBar) - ProgressBarCapSize.Width - ProgressBarPadding.Left;

            if (width > 0)
            {
                // Samples the one-pixel column just right of the cap and stretches it to the
                // target width; the height of 8 fits between the top and bottom padding.
                Rectangle source = new Rectangle(ProgressBarCapSize.Width, 0, 1, ProgressBarHeight - ProgressBarPadding.Vertical);
                // The width is capped so the middle never runs under the right cap; with bounds
                // 100 wide the cap is 100 − 2 − 8 = 90.
                Rectangle target = new Rectangle(bounds.Left + ProgressBarCapSize.Width + ProgressBarPadding.Left,
                                                 bounds.Top + ProgressBarPadding.Top,
                                                 Math.Min(bounds.Width - ProgressBarPadding.Vertical - (2 * ProgressBarCapSize.Width), width),
                                                 source.Height);

                args.Graphics.DrawImage(ProgressBarImage, target, source, GraphicsUnit.Pixel);
            }
        }

        private void RenderProgressBarRightCap(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            // Stays negative until the fill reaches where the right cap starts. Example: with
            // bounds 100 wide the cap starts at a fill of 100 − 4 − 2 = 94, so a fill of 96 gives
            // 2 and a full fill of 98 gives 4.
            int width = GetProgressBarWidth(bounds, args.ProgressBar) - (bounds.Width - ProgressBarCapSize.Width - ProgressBarPadding.Horizontal);

            if (width > 0)
            {
                // Takes the cap from the right end of the strip, up to the width reached so far,
                // and places it flush against the right padding.
                Rectangle source = new Rectangle(ProgressBarImage.Width - ProgressBarCapSize.Width, 0, Math.Min(ProgressBarCapSize.Width, width), ProgressBarCapSize.Height);
                Rectangle target = new Rectangle(bounds.Right - ProgressBarPadding.Right - ProgressBarCapSize.Width,
                                                 bounds.Top + ProgressBarPadding.Top,
                                                 source.Width,
                                                 source.Height);

                args.Graphics.DrawImage(ProgressBarImage, target, source, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Background caps are always drawn in full, 5 × 10 pixels, whatever the Value.
        /// </summary>
        private void RenderProgressBarBackgroundLeftCap(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            Rectangle source = new Rectangle(0, 0, ProgressBarBackgroundCapSize.Width, ProgressBarBackgroundCapSize.Height);
            Rectangle target = new Rectangle(bounds.Left, bounds.Top, source.Width, source.Height);

            args.Graphics.DrawImage(ProgressBarBackgroundImage, target, source, GraphicsUnit.Pixel);
        }

        private void RenderProgressBarBackgroundMiddle(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            // Stretches the background strip's single column at x = 5 across the track between the
            // caps.
            Rectangle source = new Rectangle(ProgressBarBackgroundCapSize.Width, 0, 1, ProgressBarHeight);
            Rectangle target = new Rectangle(bounds.Left + ProgressBarBackgroundCapSize.Width,
                                             bounds.Top,
                                             bounds.Width - (2 * ProgressBarBackgroundCapSize.Width),
                                             source.Height);

            args.Graphics.DrawImage(ProgressBarBackgroundImage, target, source, GraphicsUnit.Pixel);
        }

        private void RenderProgressBarBackgroundRightCap(Rectangle bounds, ProgressBarRenderEventArgs args)
        {
            // Copies the last 5 columns of the background strip to the right end of the track.
            Rectangle source = new Rectangle(ProgressBarBackgroundImage.Width - ProgressBarBackgroundCapSize.Width, 0, ProgressBarBackgroundCapSize.Width, ProgressBarBackgroundCapSize.Height);
            Rectangle target = new Rectangle(bounds.Right - ProgressBarBackgroundCapSize.Width, bounds.Top, source.Width, source.Height);

            args.Graphics.DrawImage(ProgressBarBackgroundImage, target, source, GraphicsUnit.Pixel);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Background caps are 5 × 10, the full track height; fill caps are 4 × 8, inset by the
        /// 1-pixel padding on every side.
        /// </summary>
        private static readonly Size ProgressBarBackgroundCapSize = new Size(5, ProgressBarHeight);
        private static readonly Size ProgressBarCapSize = new Size(4, 8);
        private static readonly Padding ProgressBarPadding = new Padding(1);
        /// <summary>
        /// The only three instances ever created; FromProgressBarState and the static properties
        /// hand out these.
        /// </summary>
        private static CareSuiteProgressBarAdapter progressBarCompletedAdapter = new CareSuiteProgressBarAdapter(CareSuite.UI.Controls.ProgressBarState.Completed);
        private static CareSuiteProgressBarAdapter progressBarFaultedAdapter = new CareSuiteProgressBarAdapter(CareSuite.UI.Controls.ProgressBarState.Faulted);
        private static CareSuiteProgressBarAdapter progressBarNormalAdapter = new CareSuiteProgressBarAdapter(CareSuite.UI.Controls.ProgressBarState.Normal);

        #endregion
    }
}
