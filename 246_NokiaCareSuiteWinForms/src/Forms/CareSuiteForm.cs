/*
 * Gives a Windows Forms window a frame drawn by the form itself in place of the system title bar:
 * border, caption background, icon, text and caption buttons. All measuring, layout and drawing is
 * handed to a pluggable adapter. WndProc sends window messages to Wm* handlers. WM_CREATE and
 * WM_STYLECHANGING strip WS_CAPTION, WM_NCCALCSIZE shrinks the client area by the border and
 * caption, WM_NCHITTEST maps points to resize, caption, icon or button zones, and WM_NCPAINT draws
 * the frame through an off-screen buffer. A pressed caption button is held in activeButton under
 * mouse capture until release fires its click. Border and caption sizes are measured again by each
 * handler, and the border is applied only in the Normal window state.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Nokia.CareSuite.WinForms.Components;
using Nokia.CareSuite.WinForms.Extensions;
using Nokia.CareSuite.WinForms.Helpers;
using Nokia.CareSuite.WinForms.Interop;
using DWMNCRENDERINGPOLICY = Nokia.CareSuite.UI.Controls.DWMNCRENDERINGPOLICY;
using RECT = Nokia.CareSuite.UI.Controls.RECT;
using WmNCHitTestResult = Nokia.CareSuite.UI.Controls.WmNCHitTestResult;

namespace Nokia.CareSuite.WinForms.Forms
{
    /// <seealso href="http://msdn.microsoft.com/en-us/library/ms632107.aspx">Non-Client Area</seealso>
    /// <seealso href="http://msdn.microsoft.com/en-us/library/bb688195.aspx">DWMAPI Reference</seealso>
    public class CareSuiteForm : Form
    {
        /// <summary>
        /// The caption button pressed by a left click in the non-client area. WmNCLButtonDown sets
        /// it and WmLButtonUp clears it. While it is non-null, mouse moves can only mark this
        /// button as hovered. Mouse capture makes the release arrive here as a client WM_LBUTTONUP
        /// even if the cursor has left the button.
        /// </summary>
        private CaptionButton activeButton;

        /// <summary>
        /// Supplies every measurement, layout and render step. When it is null, WndProc passes all
        /// messages to the default handler and UpdateCaption does nothing.
        /// </summary>
        private CareSuiteFormAdapter adapter = DefaultCareSuiteFormAdapter.Instance;

        /// <summary>
        /// Holds the arguments of the most recent ArrangeCaption call; each call replaces it.
        /// </summary>
        private CareSuiteFormArrangeCaptionEventArgs arrangeCaptionEventArgs;

        /// <summary>
        /// The close, maximize, restore, minimize and help buttons built in the constructor.
        /// UpdateCaption decides which of them are visible and enabled.
        /// </summary>
        private readonly CaptionButtonCollection captionButtons;

        private readonly CaptionIcon captionIcon;

        private readonly CaptionText captionText;

        /// <summary>
        /// Key for the AdapterChanged handlers in the component's Events list; being static, all
        /// instances use the same key.
        /// </summary>
        private static readonly object AdapterChangedEventKey = new object();

        /// <summary>
        /// Opaque white that WmNCPaint clears the whole off-screen buffer with before the adapter
        /// draws. It shows wherever the adapter leaves pixels untouched.
        /// </summary>
        private static readonly Color WindowBackgroundColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        ///     Gets a Boolean value indicating whether an operating system is capable of rendering
        ///     buttons, icons and text in the non-client area of a window using the desktop window
        ///     manager.
        /// </summary>
        /// <value>
        ///     <see langword="true" /> if the operating system has such a capability,
        ///     <see langword="false" /> otherwise.
        /// </value>
        private static bool IsOperatingSystemDwmCapable
        {
            // Windows versions that include the desktop window manager report a major version of 6
            // or higher. WmCreate uses this check to decide whether the DwmSetWindowAttribute call
            // can be made.
            get { return (Environment.OSVersion.Version.Major >= 6); }
        }

        /// <summary>
        ///     Gets a Boolean value indicating whether the top-level window can be resized within
        ///     cursor manipulation.
        /// </summary>
        /// <value>
        ///     <see langword="true" /> if the top-level window has resizing capabilities enabled,
        ///     <see langword="false" /> otherwise.
        /// </value>
        private bool IsResizable
        {
            get
            {
                // Only these two styles let WhenIsResizable return edge and corner codes. For
                // every other style, a point on the border hits as plain HTBORDER.
                return (FormBorderStyle == FormBorderStyle.Sizable ||
                        FormBorderStyle == FormBorderStyle.SizableToolWindow);
            }
        }

        /// <summary>Gets a Boolean value indicating as to whether the form is a tool window.</summary>
        /// <value>
        ///     <see langword="true" /> if the form is a tool window, <see langword="false" />
        ///     otherwise.
        /// </value>
        private bool IsToolWindow
        {
            get
            {
                // UpdateCaption hides the help, maximize, minimize and restore buttons for both
                // tool-window styles, leaving only the close button.
                return (FormBorderStyle == FormBorderStyle.SizableToolWindow ||
                        FormBorderStyle == FormBorderStyle.FixedToolWindow);
            }
        }

        /// <summary>
        ///     Gets or sets the name of App that the data write to.
        /// </summary>
        /// <value>
        ///     The name of the app.
        /// </value>
        public virtual string EnvironmentInfoAppName { get; set; }

        /// <summary>
        ///     Gets or sets a boolean value indicating whether the size of window is saved
        ///     automatically.
        /// </summary>
        public Boolean IsSizeSaved { get; set; }

        /// <summary>Adds or removes the event handler for when the adapter changes.</summary>
        internal event EventHandler AdapterChanged
        {
            // Handlers are stored in the Events list under the shared static key, where
            // OnAdapterChanged reads them back.
            add { Events.AddHandler(AdapterChangedEventKey, value); }
            remove { Events.RemoveHandler(AdapterChangedEventKey, value); }
        }

        public CareSuiteForm()
        {
            // Each button is tied to this form and one system command. Whether it is shown or
            // enabled is not fixed here; UpdateCaption sets that from the form's style and window
            // state.
            captionButtons =
                new CaptionButtonCollection(new[]
                {
                    new CaptionButton(
                        this,
                        SystemCommands.CloseCommand,
                        "Close"
                        ),
                    new CaptionButton(
                        this,
                        SystemCommands.MaximizeCommand,
                        "Maximize"
                        ),
                    new CaptionButton(
                        this,
                        SystemCommands.RestoreCommand,
                        "Restore"
                        ),
                    new CaptionButton(
                        this,
                        SystemCommands.MinimizeCommand,
                        "Minimize"
                        ),
                    new CaptionButton(
                        this,
                        SystemCommands.HelpCommand,
                        "Help"
                        )
                });

            // The icon and text elements are passed with the buttons to the adapter on every
            // ArrangeCaption call. Hit testing and rendering then read their DisplayRectangle.
            captionIcon = new CaptionIcon(this);

            captionText = new CaptionText(this);
        }

        /// <summary>Arranges the elements of the caption.</summary>
        /// <param name="captionRect">The caption rectangle.</param>
        private void ArrangeCaption(RectangleF captionRect)
        {
            // The caption rectangle is in window coordinates, with the origin at the window's
            // top-left corner. For that reason, hit tests convert screen points with
            // ScreenToWindow before comparing them with element rectangles.
            arrangeCaptionEventArgs = new CareSuiteFormArrangeCaptionEventArgs(
                this,
                captionRect,
                captionButtons,
                captionText,
                captionIcon
                );

            adapter.ArrangeCaption(arrangeCaptionEventArgs);
        }

        /// <summary>
        /// Returns the ring between the window's outer edge and the same rectangle shrunk by the
        /// border on every side. For an 800x600 window with a 4x4 border, that is a 4-pixel frame
        /// around 792x592. The caller owns the region and must dispose it, as RenderBorder does.
        /// </summary>
        private Region CreateBorderRegion(SizeF borderSize)
        {
            var windowRect = WindowUtility.GetWindowRectangle(
                this,
                RectangleOrigin.Window
                );

            // A negative Inflate shrinks each side, so the width drops by twice borderSize.Width.
            // Round snaps the result to whole pixels for the integer Rectangle being excluded.
            var remainingRect = Rectangle.Round(
                RectangleF.Inflate(
                    windowRect,
                    -borderSize.Width,
                    -borderSize.Height
                    )
                );

            var region = new Region(windowRect);
            region.Exclude(remainingRect);

            return region;
        }

        /// <summary>
        /// Takes the window rectangle minus the client rectangle, both measured from the window's
        /// corner, which leaves the border and caption area. WmNCPaint clips the final copy to this
        /// region so the client area's own painting is not overwritten.
        /// </summary>
        private Region CreateNonClientRegion()
        {
            var windowRect = WindowUtility.GetWindowRectangle(
                this,
                RectangleOrigin.Window
                );

            var clientRect = WindowUtility.GetClientRectangle(
                this,
                RectangleOrigin.Window
                );

            var region = new Region(windowRect);
            region.Exclude(clientRect);

            return region;
        }

        /// <summary>
        /// Sets the desktop window manager's non-client rendering policy to disabled for this
        /// window, so the frame that WmNCPaint draws is the one that shows. The policy value is
        /// placed in unmanaged memory for the call, and the finally block frees it even when the
        /// call throws.
        /// </summary>
        private void DisableDwmNonClientRendering()
        {
            var pvAttribute = DWMNCRENDERINGPOLICY.AllocHGlobal(
                DWMNCRENDERINGPOLICY.DWMNCRP_DISABLED
                );

            try
            {
                var hr = SafeNativeMethods.DwmSetWindowAttribute(
                    new HandleRef(this, this.Handle),
                    DWMWINDOWATTRIBUTE.DWMWA_NCRENDERING_POLICY,
                    pvAttribute,
                    Marshal.SizeOf(typeof(DWMNCRENDERINGPOLICY))
                    );

                // A failing HRESULT becomes a managed exception. The unmanaged block is still
                // released by the finally block.
                if (hr != (int)HResult.S_OK)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pvAttribute);
            }
        }

        /// <summary>
        /// Expects a point in window coordinates. Returns the first visible button whose
        /// DisplayRectangle contains the point, or null. Hidden buttons never match, even where
        /// their rectangles overlap visible ones.
        /// </summary>
        private CaptionButton GetCaptionButtonAt(PointF windowLocation)
        {
            foreach (var captionButton in captionButtons)
            {
                if (captionButton.IsVisible && captionButton.DisplayRectangle.Contains(windowLocation))
                {
                    return captionButton;
                }
            }

            return null;
        }

        /// <summary>Retrieves the width and height of the caption.</summary>
        /// <returns>The width and height of the caption.</returns>
        private RectangleF GetCaptionRectangle()
        {
            // The overload treats the rectangle's corner as a screen point and converts it with
            // ScreenToWindow.
            return GetCaptionRectangle(WindowUtility.GetWindowRectangle(this));
        }

        /// <summary>
        /// Produces the caption rectangle in window coordinates. In the Normal state the window
        /// rectangle first shrinks by the measured border. Its corner is then made window-relative,
        /// and its size comes from MeasureCaption. Example: a window at screen 100,100 sized
        /// 800x600 with a 4-pixel border gives a remaining area of 104,104 and 792x592. If the
        /// caption measures 792x30, the result is 4,4 with size 792x30. When maximized or
        /// minimized, the border is skipped and the caption starts at 0,0.
        /// </summary>
        private RectangleF GetCaptionRectangle(RectangleF windowRect)
        {
            var windowRectangle = windowRect;

            var windowState = WindowUtility.GetWindowState(this);

            if (windowState == FormWindowState.Normal)
            {
                var borderEventArgs = new CareSuiteFormMeasureEventArgs(this, windowRectangle.Size);
                adapter.MeasureFormBorder(borderEventArgs);

                var borderSize = borderEventArgs.PreferredSize;

                windowRectangle.Inflate(
                    -borderSize.Width,
                    -borderSize.Height
                    );
            }

            // Rounded because ScreenToWindow takes an integer point.
            var captionLocation = (PointF)WindowUtility.ScreenToWindow(
                this,
                Point.Round(windowRectangle.Location)
                );

            var captionEventArgs = new CareSuiteFormMeasureEventArgs(this, windowRectangle.Size);
            adapter.MeasureCaption(captionEventArgs);

            var captionSize = captionEventArgs.PreferredSize;

            return new RectangleF(captionLocation, captionSize);
        }

        /// <summary>
        /// RDW_FRAME together with RDW_INVALIDATE makes the system send WM_NCPAINT, so only the
        /// frame is redrawn. RDW_NOCHILDREN keeps child controls out of the redraw.
        /// </summary>
        private void InvalidateNonClient()
        {
            InvalidateWindow(
                RedrawWindowFlags.RDW_FRAME |
                RedrawWindowFlags.RDW_INVALIDATE |
                RedrawWindowFlags.RDW_NOCHILDREN
                );
        }

        /// <summary>
        /// Invalidates and erases the whole window, frame and children included. RDW_UPDATENOW
        /// makes the repaint happen before RedrawWindow returns, which WmNCActivate relies on to
        /// show the new active state at once.
        /// </summary>
        private void InvalidateWindow()
        {
            InvalidateWindow(
                RedrawWindowFlags.RDW_ALLCHILDREN |
                RedrawWindowFlags.RDW_ERASE |
                RedrawWindowFlags.RDW_FRAME |
                RedrawWindowFlags.RDW_INTERNALPAINT |
                RedrawWindowFlags.RDW_INVALIDATE |
                RedrawWindowFlags.RDW_UPDATENOW
                );
        }

        private void InvalidateWindow(RedrawWindowFlags flags)
        {
            SafeNativeMethods.RedrawWindow(
                new HandleRef(this, this.Handle),
                IntPtr.Zero,
                new HandleRef(),
                flags
                );
        }

        /// <summary>
        /// The Point(int) constructor takes the low 16 bits as X and the high 16 bits as Y, each as
        /// a signed short, so coordinates on monitors left of or above the primary one come out
        /// negative. The unchecked cast keeps only the low 32 bits of a 64-bit lParam. Example:
        /// 0x00C80064 gives X 100 and Y 200.
        /// </summary>
        private static Point LParamToPoint(IntPtr lParam)
        {
            return new Point(unchecked((int)lParam.ToInt64()));
        }

        /// <summary>Raises the <see cref="AdapterChanged">AdapterChanged</see> event.</summary>
        /// <param name="args">A <see cref="EventArgs">EventArgs</see> that contains event data.</param>
        protected virtual void OnAdapterChanged(EventArgs args)
        {
            // The handler is null when nothing has subscribed, and then nothing is raised.
            EventHandler handler = (EventHandler)Events[AdapterChangedEventKey];
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Receives the text carried by WM_COPYDATA. It does nothing here; subclasses override it
        /// to act on the text.
        /// </summary>
        protected virtual void HandleInProcessMessage(string message)
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // The caption layout below needs a real handle, because UpdateCaption reads the window
            // rectangle and state.
            base.OnHandleCreated(e);

            // Without user32 (Mono outside Windows) the system draws the frame; see WndProc.
            if (SafeNativeMethods.IsUser32Available)
                UpdateCaption();
        }

        /// <summary>
        /// Restores a saved size and location when IsSizeSaved is set. An empty size, or a location
        /// of exactly 0,0, counts as nothing saved and leaves the default in place.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (IsSizeSaved)
            {
                var windowInformation = WindowSizeHelper.Instance.GetWindowInformation(this);

                if (windowInformation.Size != Size.Empty)
                    Size = windowInformation.Size;

                // The saved location is applied only if its top-left point lies on a screen
                // attached right now. A window saved on a display that is gone therefore keeps its
                // default placement.
                if (windowInformation.Location != Point.Empty)
                {
                        var chengeTheWindowLocation = false;

                    foreach (var screen in Screen.AllScreens)
                    {
                        // Right and Bottom are exclusive. On a 1920x1080 screen at the origin, X
                        // 1919 matches but X 1920 does not.
                        if (windowInformation.Location.X >= screen.Bounds.Left &&
                            windowInformation.Location.X < screen.Bounds.Right &&
                            windowInformation.Location.Y >= screen.Bounds.Top &&
                            windowInformation.Location.Y < screen.Bounds.Bottom)
                        {
                            chengeTheWindowLocation = true;
                        }
                    }

                        if (chengeTheWindowLocation)
                        {
                            Location = windowInformation.Location;
                        }
                }
            }
        }

        /// <summary>
        /// The base call raises the FormClosing event first. The size and location are then saved
        /// whenever IsSizeSaved is set, without looking at e.Cancel.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (IsSizeSaved)
            {
                WindowSizeHelper.Instance.SaveWindowInformation(this);
            }
        }

        /// <summary>
        /// Clips drawing to the border ring, then asks the adapter for the border background and,
        /// on top of it, the border itself. The region is disposed once both calls return.
        /// </summary>
        private void RenderBorder(
            Graphics graphics,
            Rectangle windowRect,
            SizeF borderSize
            )
        {
            using (var region = CreateBorderRegion(borderSize))
            {
                graphics.Clip = region;

                var renderEventArgs = new CareSuiteFormRenderEventArgs(this, (RectangleF)windowRect, graphics);

                adapter.RenderFormBorderBackground(renderEventArgs);
                adapter.RenderFormBorder(renderEventArgs);
            }
        }

        /// <summary>
        /// Draws in layers: background, then icon, then text, then the buttons, so later layers
        /// paint over earlier ones. Each step sets its own clip, so nothing carries over from the
        /// previous step or from RenderBorder. Hidden buttons are skipped.
        /// </summary>
        private void RenderCaption(Graphics graphics, RectangleF captionRect)
        {
            RenderCaptionBackground(graphics, captionRect);
            RenderCaptionIcon(graphics, captionRect);
            RenderCaptionText(graphics, captionRect);
            foreach (var captionButton in captionButtons)
            {
                if (captionButton.IsVisible)
                {
                    RenderCaptionButton(graphics, captionButton, captionRect);
                }
            }
        }

        private void RenderCaptionBackground(Graphics graphics, RectangleF captionRect)
        {
            // SetClip replaces the border ring clip left by RenderBorder, keeping the background
            // inside the caption.
            graphics.SetClip(captionRect);

            adapter.RenderCaptionBackground(new CareSuiteFormRenderEventArgs(this, Rectangle.Round(captionRect), graphics));
        }

        private void RenderCaptionButton(Graphics graphics, CaptionButton button, RectangleF captionRect)
        {
            // The button is clipped to its overlap with the caption. If they do not overlap,
            // Intersect returns an empty rectangle and nothing is drawn.
            var intersectionRect = RectangleF.Intersect(captionRect, button.DisplayRectangle);
            graphics.SetClip(intersectionRect);

            adapter.RenderCaptionButton(new CareSuiteFormRenderCaptionButtonEventArgs(button, graphics));
        }

        private void RenderCaptionIcon(Graphics graphics, RectangleF captionRect)
        {
            // Same clipping rule as for the buttons, applied to the icon's rectangle.
            var intersectionRect = RectangleF.Intersect(captionRect, captionIcon.DisplayRectangle);
            graphics.SetClip(intersectionRect);


            adapter.RenderCaptionIcon(new CareSuiteFormRenderCaptionIconEventArgs(this, captionIcon, graphics));
        }

        private void RenderCaptionText(Graphics graphics, RectangleF captionRect)
        {
            // Same clipping rule, applied to the text's rectangle.
            var intersectionRect = RectangleF.Intersect(captionRect, captionText.DisplayRectangle);

            graphics.SetClip(intersectionRect);

            adapter.RenderCaptionText(new CareSuiteFormRenderCaptionTextEventArgs(this, captionText, graphics));
        }

        /// <summary>
        /// Converts the GDI+ region to a GDI region handle using this graphics object, then selects
        /// it into the device context. The DC keeps its own copy of the region, so the handle can
        /// be released at once in the finally block.
        /// </summary>
        private void SetClipRegion(IntPtr hDC, Graphics graphics, Region region)
        {
            var h = region.GetHrgn(graphics);

            try
            {
                SafeNativeMethods.SelectClipRgn(new HandleRef(null, hDC), new HandleRef(region, h));
            }
            finally
            {
                region.ReleaseHrgn(h);
            }
        }

        /// <summary>
        /// Convenience overload that reads the current window rectangle first.
        /// </summary>
        private void UpdateCaption()
        {
            UpdateCaption(WindowUtility.GetWindowRectangle(this));
        }

        /// <summary>
        /// Sets each button's visibility and enabled state from HelpButton, MaximizeBox,
        /// MinimizeBox, the tool-window style and the window state, then measures and arranges the
        /// caption. With both boxes on: Normal shows maximize and minimize; Maximized shows
        /// minimize and restore; Minimized shows maximize and restore.
        /// </summary>
        private void UpdateCaption(RectangleF windowRect)
        {
            if (adapter != null)
            {
                var windowState = WindowUtility.GetWindowState(this);

                // The close button is always shown and enabled, whatever the other form properties
                // say.
                captionButtons.CloseButton.IsVisible = true;
                    captionButtons.CloseButton.IsEnabled = true;

                    // Help appears only on a non-tool window that has HelpButton set and neither a
                    // maximize nor a minimize box, so it never shares the caption with them.
                    captionButtons.HelpButton.IsVisible =
                    (!IsToolWindow && (HelpButton && (!MaximizeBox && !MinimizeBox)));
                    captionButtons.HelpButton.IsEnabled = HelpButton;

                // Visibility needs only one of the two boxes, while enabling needs MaximizeBox
                // itself. With only MinimizeBox set, maximize is shown but disabled; the restore
                // button follows the same rule.
                captionButtons.MaximizeButton.IsVisible =
                    !IsToolWindow && (MaximizeBox || MinimizeBox) &&
                    (windowState != FormWindowState.Maximized);
                    captionButtons.MaximizeButton.IsEnabled = MaximizeBox &&
                                                              (windowState != FormWindowState.Maximized);

                captionButtons.MinimizeButton.IsVisible =
                    !IsToolWindow && (MaximizeBox || MinimizeBox) &&
                    (windowState != FormWindowState.Minimized);
                    captionButtons.MinimizeButton.IsEnabled = MinimizeBox &&
                                                              (windowState != FormWindowState.Minimized);

                captionButtons.RestoreButton.IsVisible =
                    !IsToolWindow && (MaximizeBox || MinimizeBox) &&
                    (windowState != FormWindowState.Normal);

                captionButtons.RestoreButton.IsEnabled = MaximizeBox &&
                                                         (windowState != FormWindowState.Normal);


                // Measured from the same rectangle used above, so the layout matches the current
                // window state.
                var captionRect = GetCaptionRectangle(windowRect);

                ArrangeCaption(captionRect);
            }
        }

        /// <summary>
        /// In the Normal state, asks the adapter for a window region sized to the window. A null
        /// region leaves Region unchanged. Maximizing clears Region so the whole window is visible.
        /// The Minimized state changes nothing.
        /// </summary>
        private void UpdateRegion()
        {
            var windowState = WindowUtility.GetWindowState(this);

            if (windowState == FormWindowState.Normal)
            {
                var windowRect = WindowUtility.GetWindowRectangle(this);

                var region = adapter.GetWindowRegion(windowRect.Size);

                if (region != null)
                {
                    Region = region;
                    return;
                }
            }
            else if (windowState == FormWindowState.Maximized)
            {
                Region = null;
            }
        }

        /// <summary>
        /// Falls back to the system frame in the designer, with no adapter, for borderless forms,
        /// or without user32. Otherwise each listed message goes to its handler, and each handler
        /// decides whether to call base.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (DesignMode || (adapter == null) || FormBorderStyle == FormBorderStyle.None || !SafeNativeMethods.IsUser32Available)
            {
                base.WndProc(ref m);

                return;
            }

            switch (m.Msg)
            {
                case (int)WindowsMessages.WM_CREATE:

                    WmCreate(ref m);
                    break;

                case (int)WindowsMessages.WM_GETMINMAXINFO:

                    WmGetMinMaxInfo(ref m);
                    break;

                case (int)WindowsMessages.WM_LBUTTONUP:

                    WmLButtonUp(ref m);
                    break;

                case (int)WindowsMessages.WM_MOUSEMOVE:

                    WmMouseMove(ref m);
                    break;

                case (int)WindowsMessages.WM_NCACTIVATE:

                    WmNCActivate(ref m);
                    break;

                case (int)WindowsMessages.WM_NCCALCSIZE:

                    WmNCCalcSize(ref m);
                    break;

                case (int)WindowsMessages.WM_NCHITTEST:

                    WmNCHitTest(ref m);
                    break;

                case (int)WindowsMessages.WM_NCLBUTTONDOWN:

                    WmNCLButtonDown(ref m);
                    break;

                case (int)WindowsMessages.WM_NCMOUSEMOVE:

                    WmNCMouseMove(ref m);
                    break;

                case (int)WindowsMessages.WM_NCPAINT:

                    WmNCPaint(ref m);
                    break;

                case (int)WindowsMessages.WM_NCRBUTTONUP:

                    WmNCRButtonUp(ref m);
                    break;

                case (int)WindowsMessages.WM_SETTEXT:

                    WmSetText(ref m);
                    break;

                case (int)WindowsMessages.WM_SIZE:

                    WmSize(ref m);
                    break;

                case (int)WindowsMessages.WM_STYLECHANGING:

                    WmStyleChanging(ref m);
                    break;

                case (int)WindowsMessages.WM_COPYDATA:

                    // cbData counts bytes while each char of a .NET string is two bytes, so the
                    // Substring keeps cbData / 2 characters. For example, a cbData of 10 keeps 5
                    // characters.
                    var copyDataStruct = new MessageHelper.COPYDATASTRUCT();
                    Type t = copyDataStruct.GetType();

                    copyDataStruct = (MessageHelper.COPYDATASTRUCT)m.GetLParam(t);
                    string strData = copyDataStruct.lpData;

                    HandleInProcessMessage(strData.Substring(0, copyDataStruct.cbData / 2));

                    break;

                default:

                    base.WndProc(ref m);

                    break;
            }
        }

        /// <summary>
        /// Removes WS_CAPTION from the creation structure and writes it back into the message's
        /// memory before the default handling sees it, so the system does not draw or reserve its
        /// own title bar. The desktop window manager's frame drawing is turned off after the
        /// default handling has run.
        /// </summary>
        private void WmCreate(ref Message m)
        {
            var createStruct = (CREATESTRUCT)m.GetLParam(typeof(CREATESTRUCT));

            createStruct.style &= ~(int)WindowStyles.WS_CAPTION;

            Marshal.StructureToPtr(createStruct, m.LParam, false);

            base.WndProc(ref m);

            if (IsOperatingSystemDwmCapable)
            {
                DisableDwmNonClientRendering();
            }
        }

        /// <summary>
        /// Fills the maximize and tracking limits. A maximized window fills the working area of its
        /// current screen, not the full bounds. ptMaxPosition is relative to the monitor's origin,
        /// so it is the working area's offset from the bounds. Example: a 40-pixel bar at the top
        /// gives 0,40.
        /// </summary>
        private void WmGetMinMaxInfo(ref Message m)
        {
            var minmaxInfo = (MINMAXINFO)m.GetLParam(typeof(MINMAXINFO));

            var screen = Screen.FromControl(this);

            minmaxInfo.ptMaxPosition = new Point(
                screen.WorkingArea.Location.X - screen.Bounds.Location.X,
                screen.WorkingArea.Location.Y - screen.Bounds.Location.Y
                );

            minmaxInfo.ptMaxSize = screen.WorkingArea.Size;

            var windowRect = (RectangleF)WindowUtility.GetWindowRectangle(this);
            var remainingRect = windowRect;

            var borderEventArgs = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);
            adapter.MeasureFormBorder(borderEventArgs);

            var borderSize = borderEventArgs.PreferredSize;

            remainingRect.Inflate(
                -borderSize.Width,
                -borderSize.Height
                );

            var captionEventArgs = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);
            adapter.MeasureCaption(captionEventArgs);

            var captionSize = captionEventArgs.PreferredSize;

            var minimumEventArgs = new CareSuiteFormMeasureEventArgs(this, windowRect.Size);
            adapter.MeasureMinimumFormSize(minimumEventArgs);

            // Width is at least two borders; height is at least the caption plus two borders. The
            // adapter's minimum can raise both. Example: border 4, caption 30 and an adapter
            // minimum of 100x20 give max(8,100)=100 by max(38,20)=38. The MinimumSize property can
            // then raise each value further.
            var minimumSize = new SizeF(
                Math.Max(2.0F * borderSize.Width, minimumEventArgs.PreferredSize.Width),
                Math.Max(captionSize.Height + (2.0F * borderSize.Height), minimumEventArgs.PreferredSize.Height)
                );

            if (minimumSize.Width < MinimumSize.Width) 
                {
                    minimumSize.Width = MinimumSize.Width;
                }
            if (minimumSize.Height < MinimumSize.Height) 
                {
                    minimumSize.Height = MinimumSize.Height;
                }

            minmaxInfo.ptMinTrackSize = Size.Round(minimumSize);

            // A MaximumSize dimension of 0 means no limit, so the system's value is kept.
            // Otherwise the value is raised to the minimum track size, so the maximum can never
            // fall below the minimum.
            if (MaximumSize.Width > 0)
            {
                minmaxInfo.ptMaxTrackSize.Width = Math.Max(minmaxInfo.ptMinTrackSize.Width, MaximumSize.Width);
            }

            if (MaximumSize.Height > 0)
            {
                minmaxInfo.ptMaxTrackSize.Height = Math.Max(minmaxInfo.ptMinTrackSize.Height, MaximumSize.Height);
            }

            // The changes are written back into the message's memory before base handling runs.
            Marshal.StructureToPtr(minmaxInfo, m.LParam, false);

            base.WndProc(ref m);
        }

        /// <summary>
        /// Capture taken in WmNCLButtonDown delivers this release as a client message with client
        /// coordinates, which are converted to window coordinates here. The click fires only if the
        /// cursor is still over the button and the button is enabled, so releasing elsewhere
        /// cancels it. Without an active button the message goes to base.
        /// </summary>
        private void WmLButtonUp(ref Message m)
        {
            if (activeButton != null)
            {
                Capture = false;

                var location = LParamToPoint(m.LParam);

                var windowLocation = WindowUtility.ClientToWindow(this, location);

                activeButton.IsPressed = false;
                activeButton.IsMouseOver = false;

                // The frame repaint is queued before the click runs, so the released look is drawn
                // whatever the command does to the window.
                InvalidateNonClient();

                    if (activeButton.DisplayRectangle.Contains(windowLocation) && activeButton.IsEnabled)
                    {
                        activeButton.PerformClick();
                    }

                activeButton = null;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Client-area moves clear hover from every button, so hover left over from non-client
        /// moves ends once the cursor enters the client area. Under capture, only activeButton can
        /// be marked hovered again. The frame is repainted if any hover flag was set before or
        /// after.
        /// </summary>
        private void WmMouseMove(ref Message m)
        {
            var invalidateNonClient = false;

            foreach (var captionButton in captionButtons)
            {
                if (captionButton.IsMouseOver)
                {
                    invalidateNonClient = true;
                }
                captionButton.IsMouseOver = false;
            }

            if (activeButton != null)
            {
                var location = LParamToPoint(m.LParam);

                var windowLocation = WindowUtility.ClientToWindow(this, location);

                if (activeButton.DisplayRectangle.Contains(windowLocation))
                {
                    activeButton.IsMouseOver = true;
                    invalidateNonClient = true;
                }
            }
            if (invalidateNonClient)
            {
                InvalidateNonClient();
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// After base handles activation, the whole window is redrawn at once so the frame shows
        /// the active or inactive state.
        /// </summary>
        private void WmNCActivate(ref Message m)
        {
            base.WndProc(ref m);

            InvalidateWindow();
        }

        /// <summary>
        /// The first RECT in lParam holds the proposed window rectangle, whether or not wParam
        /// selects the extended structure. It is replaced by the client rectangle: shrunk by the
        /// border in the Normal state, then with its top moved down by the caption height. Example:
        /// 100,100 at 800x600 with border 4 and caption 30 gives 104,134 at 792x562. Base is not
        /// called, so the system adds no frame of its own.
        /// </summary>
        private void WmNCCalcSize(ref Message m)
        {
            var clientSize = (RectangleF)((RECT)m.GetLParam(typeof(RECT))).ToRectangle();
            var borderSize = new SizeF();

            var remainingRect = clientSize;

            var windowState = WindowUtility.GetWindowState(this);

            if (windowState == FormWindowState.Normal)
            {
                var borderEventArgs = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);

                adapter.MeasureFormBorder(borderEventArgs);

                borderSize = borderEventArgs.PreferredSize;

                remainingRect.Inflate(
                    -borderSize.Width,
                    -borderSize.Height
                    );
            }

            var captionEventArgs = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);
            adapter.MeasureCaption(captionEventArgs);

            var captionSize = captionEventArgs.PreferredSize;

            var newClientRect = new RectangleF(
                remainingRect.Left,
                remainingRect.Top + captionSize.Height,
                remainingRect.Width,
                remainingRect.Height - captionSize.Height
                );

            // Rounded to whole pixels and written over the first RECT in the message's memory.
            Marshal.StructureToPtr((RECT)Rectangle.Round(newClientRect), m.LParam, false);

            // The remaining rectangle is in screen coordinates, so its corner is made
            // window-relative before the caption is arranged.
            var captionLocation = (PointF)WindowUtility.ScreenToWindow(
                this,
                Point.Round(remainingRect.Location)
                );

            var captionRect = new RectangleF(
                captionLocation,
                captionSize
                );

            ArrangeCaption(captionRect);

            Invalidate();
        }

        /// <summary>
        /// Classifies a screen point that lies inside the border. The caption strip spans the full
        /// remaining width at the measured caption height. A point on a visible button returns
        /// HTBORDER rather than HTCAPTION, so the system neither drags the window nor maximizes on
        /// double-click, and WmNCLButtonDown handles the press. A point on the icon returns
        /// HTSYSMENU. A point below the strip returns HTCLIENT.
        /// </summary>
        private IntPtr RemainingRectangleContainsScreenLocation(RectangleF remainingRect, Point screenLocation)
        {
            var hitTestValue = WmNCHitTestResult.HTCLIENT;

            var captionEventArgs = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);
            adapter.MeasureCaption(captionEventArgs);

            var captionRect = new RectangleF(
                remainingRect.Location,
                new SizeF(
                    remainingRect.Width,
                    captionEventArgs.PreferredSize.Height
                    )
                );

            if (captionRect.Contains(screenLocation))
            {
                hitTestValue = WmNCHitTestResult.HTCAPTION;

                var windowLocation = (PointF)WindowUtility.ScreenToWindow(this, screenLocation);

                var captionButton = GetCaptionButtonAt(windowLocation);
                if (captionButton != null)
                {
                    hitTestValue = WmNCHitTestResult.HTBORDER;
                }
                else if (captionIcon.DisplayRectangle.Contains(windowLocation))
                {
                    hitTestValue = WmNCHitTestResult.HTSYSMENU;
                }
            }
            return hitTestValue;
        }

        /// <summary>
        /// Maps a point in the border band to a resize edge or corner. The sizing grip size sets
        /// how far each corner zone reaches along the edges. The left, top, right and bottom bands
        /// are tested in that order, and the first match wins. Example: window 0,0 at 800x600,
        /// border 4, grip 16. Point 2,300 gives HTLEFT, point 2,590 gives HTBOTTOMLEFT (590 ≥ 584),
        /// and point 2,10 gives HTTOPLEFT. If no band matches, the zero result is HTNOWHERE.
        /// </summary>
        private IntPtr WhenIsResizable(Point screenLocation, RectangleF remainingRect, RectangleF windowRect)
        {
            IntPtr hitTestValue = IntPtr.Zero;
            var borderEventArgs = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);

            adapter.MeasureSizingGrip(borderEventArgs);

            var borderSize = borderEventArgs.PreferredSize;

            if ((screenLocation.X < remainingRect.Left) && (screenLocation.Y <= remainingRect.Bottom))
            {
                if (screenLocation.Y >= (windowRect.Top + borderSize.Height))
                {
                    if (screenLocation.Y < (windowRect.Bottom - borderSize.Height))
                    {
                        return WmNCHitTestResult.HTLEFT;
                    }

                    return WmNCHitTestResult.HTBOTTOMLEFT;
                }

                return WmNCHitTestResult.HTTOPLEFT;
            }
            if ((screenLocation.X >= remainingRect.Left) && (screenLocation.Y < remainingRect.Top))
            {
                if (screenLocation.X >= (windowRect.Left + borderSize.Width))
                {
                    if (screenLocation.X < (windowRect.Right - borderSize.Width))
                    {
                        return WmNCHitTestResult.HTTOP;
                    }

                    return WmNCHitTestResult.HTTOPRIGHT;
                }

                return WmNCHitTestResult.HTTOPLEFT;
            }
            if ((screenLocation.X >= remainingRect.Right) && (screenLocation.Y >= remainingRect.Top))
            {
                if (screenLocation.Y >= (windowRect.Top + borderSize.Height))
                {
                    if (screenLocation.Y < (windowRect.Bottom - borderSize.Height))
                    {
                        return WmNCHitTestResult.HTRIGHT;
                    }

                    return WmNCHitTestResult.HTBOTTOMRIGHT;
                }

                return WmNCHitTestResult.HTTOPRIGHT;
            }
            if ((screenLocation.X <= remainingRect.Right) && (screenLocation.Y >= remainingRect.Bottom))
            {
                if (screenLocation.X >= (windowRect.Left + borderSize.Width))
                {
                    if (screenLocation.X < (windowRect.Right - borderSize.Width))
                    {
                        return WmNCHitTestResult.HTBOTTOM;
                    }

                    return WmNCHitTestResult.HTBOTTOMRIGHT;
                }

                return WmNCHitTestResult.HTBOTTOMLEFT;
            }
            return hitTestValue;
        }

        /// <summary>
        /// lParam is a screen point. Points outside the window return HTNOWHERE. The border is
        /// measured only in the Normal state, so a maximized window never yields resize codes. The
        /// HTERROR start value is replaced on every path.
        /// </summary>
        private void WmNCHitTest(ref Message m)
        {
            var windowRect = (RectangleF)WindowUtility.GetWindowRectangle(this);
            var remainingRect = windowRect;

            var screenLocation = LParamToPoint(m.LParam);

            var hitTestValue = WmNCHitTestResult.HTERROR;

            if (!remainingRect.Contains(screenLocation))
            {
                m.Result = WmNCHitTestResult.HTNOWHERE;

                return;
            }

            var windowState = WindowUtility.GetWindowState(this);

            if (windowState == FormWindowState.Normal)
            {
                var borderEventArgs = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);
                adapter.MeasureFormBorder(borderEventArgs);

                var borderSize = borderEventArgs.PreferredSize;

                remainingRect.Inflate(
                    -borderSize.Width,
                    -borderSize.Height
                    );
            }

            if (remainingRect.Contains(screenLocation))
            {
                hitTestValue = RemainingRectangleContainsScreenLocation(remainingRect, screenLocation);
            }
            else
            {
                hitTestValue = WmNCHitTestResult.HTBORDER;

                if (IsResizable)
                {
                    hitTestValue = WhenIsResizable(screenLocation, remainingRect, windowRect);
                }
            }
            m.Result = hitTestValue;
        }

        /// <summary>
        /// HTBORDER here means the press came from a caption button or a fixed border, as assigned
        /// by the hit test. The mouse is captured and any button under the point becomes the
        /// pressed activeButton. HTSYSMENU opens the system menu. Other codes go to base, which
        /// keeps caption dragging and edge resizing working.
        /// </summary>
        private void WmNCLButtonDown(ref Message m)
        {
            if (m.WParam == WmNCHitTestResult.HTBORDER)
            {
                Capture = true;

                var screenLocation = LParamToPoint(m.LParam);

                var windowLocation = WindowUtility.ScreenToWindow(this, screenLocation);

                var captionButton = GetCaptionButtonAt(windowLocation);

                if (captionButton != null)
                {
                    captionButton.IsPressed = true;
                    captionButton.IsMouseOver = true;

                    activeButton = captionButton;

                    InvalidateNonClient();
                }
            }
            else if (m.WParam == WmNCHitTestResult.HTSYSMENU)
            {
                SystemMenu.Show(this, Point.Empty);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Remembers which button had hover, clears hover on all of them, and sets it again on the
        /// button under the cursor. While a button is pressed, only that button qualifies. The
        /// frame is repainted only when the hovered button changes. Moving from close to maximize
        /// repaints, but moving within close does not. Base is not called.
        /// </summary>
        private void WmNCMouseMove(ref Message m)
        {
            CaptionButton current = null;
            CaptionButton mouseOver = null;

            foreach (var captionButton in captionButtons)
            {
                if (captionButton.IsMouseOver)
                {
                    current = captionButton;
                }
                captionButton.IsMouseOver = false;
            }

            if (m.WParam == WmNCHitTestResult.HTBORDER)
                {
                    var screenLocation = LParamToPoint(m.LParam);

                    var windowLocation = WindowUtility.ScreenToWindow(this, screenLocation);

                    if (activeButton != null)
                    {
                        if (activeButton.DisplayRectangle.Contains(windowLocation))
                        {
                            activeButton.IsMouseOver = true;
                            mouseOver = activeButton;
                        }
                    }
                    else
                    {
                        var captionButton = GetCaptionButtonAt(windowLocation);

                        if (captionButton != null)
                        {
                            captionButton.IsMouseOver = true;
                            mouseOver = captionButton;
                        }
                    }
                }

                // Both values are null when the cursor leaves the buttons after no hover, so
                // nothing is repainted then.
                if (mouseOver != current)
                {
                    InvalidateNonClient();
                }
        }

        /// <summary>
        /// Paints the whole frame off screen on each message, whatever update region wParam
        /// carries. The buffer is the window's size and is cleared to white; the border is drawn in
        /// the Normal state, then the caption. The DC from GetWindowDC covers the entire window,
        /// and the finally block releases it even if drawing throws. Base is not called, so the
        /// system draws no frame over this one.
        /// </summary>
        private void WmNCPaint(ref Message m)
        {
            var windowRect = WindowUtility.GetWindowRectangle(this, RectangleOrigin.Window);

            var hDC = SafeNativeMethods.GetWindowDC(new HandleRef(this, this.Handle));

            BufferedGraphics bufferedGraphics = null;

            try
            {
                bufferedGraphics = BufferedGraphicsManager.Current.Allocate(hDC, windowRect);

                bufferedGraphics.Graphics.Clear(WindowBackgroundColor);

                var windowState = WindowUtility.GetWindowState(this);

                var remainingRect = (RectangleF)windowRect;

                if (windowState == FormWindowState.Normal)
                {
                    var borderEventArgs = new CareSuiteFormMeasureEventArgs(this, windowRect.Size);
                    adapter.MeasureFormBorder(borderEventArgs);

                    var borderSize = borderEventArgs.PreferredSize;

                    RenderBorder(bufferedGraphics.Graphics, windowRect, borderSize);

                    remainingRect.Inflate(
                        -borderSize.Width,
                        -borderSize.Height
                        );
                }

                var captionEventArgs = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);
                    adapter.MeasureCaption(captionEventArgs);

                var captionRect = new RectangleF(
                    remainingRect.Location,
                    captionEventArgs.PreferredSize
                    );

                RenderCaption(bufferedGraphics.Graphics, captionRect);

                // Clipping the window DC to the non-client region makes the buffer copy below skip
                // the client area.
                using (var region = CreateNonClientRegion())
                {
                    SetClipRegion(hDC, bufferedGraphics.Graphics, region);
                }

                // Copies the buffer to the window DC in one step, within the clip set above.
                bufferedGraphics.Render();
            }
            finally
            {
                if (bufferedGraphics != null)
                {
                    bufferedGraphics.Dispose();
                }

                SafeNativeMethods.ReleaseDC(new HandleRef(this, this.Handle), hDC);
            }
        }

        /// <summary>
        /// A right-button release on the caption or the icon opens the system menu at the cursor,
        /// converted to client coordinates (negative Y above the client area). Any other hit area
        /// goes to base.
        /// </summary>
        private void WmNCRButtonUp(ref Message m)
        {
            if ((m.WParam == WmNCHitTestResult.HTSYSMENU) || (m.WParam == WmNCHitTestResult.HTCAPTION))
            {
                var screenLocation = LParamToPoint(m.LParam);
                var windowLocation = this.PointToClient(screenLocation);
                SystemMenu.Show(this, windowLocation);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Base stores the new text first, so the caption is measured and repainted with it.
        /// </summary>
        private void WmSetText(ref Message m)
        {
            base.WndProc(ref m);

            UpdateCaption();
            InvalidateNonClient();
        }

        /// <summary>
        /// After base applies the size, the buttons are refreshed for the new window state, for
        /// example swapping maximize and restore. The window region is then updated and the frame
        /// repainted.
        /// </summary>
        private void WmSize(ref Message m)
        {
            base.WndProc(ref m);

            UpdateCaption();
            UpdateRegion();
            InvalidateNonClient();
        }

        /// <summary>
        /// When wParam is GWL_STYLE, as opposed to the extended style, WS_CAPTION is removed from
        /// the incoming style, so a property change that rewrites the style cannot bring back the
        /// system caption. The caption is refreshed and repainted before base handling runs.
        /// </summary>
        private void WmStyleChanging(ref Message m)
        {
            if (m.WParam.ToInt32() == (int)GetWindowLongFlags.GWL_STYLE)
            {
                var styleStruct = (STYLESTRUCT)m.GetLParam(typeof(STYLESTRUCT));

                styleStruct.styleNew &= ~(int)WindowStyles.WS_CAPTION;

                Marshal.StructureToPtr(styleStruct, m.LParam, false);
            }

            UpdateCaption();
            InvalidateNonClient();

            base.WndProc(ref m);
        }
    }
}
