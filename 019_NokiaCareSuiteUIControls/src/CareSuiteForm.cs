/*
 * Replaces the standard Windows frame of a form with a skinned non-client area whose sizes, window
 * region and drawing all come from an adapter object. WndProc intercepts the non-client messages
 * only at run time, on Windows NT platforms, and only when the border style is not None. Size,
 * text and style changes recompute which caption buttons show and ask the adapter to arrange the
 * caption. WM_NCCALCSIZE carves the client area out of the window, WM_NCHITTEST maps the cursor to
 * caption, button, icon and sizing zones, and WM_NCPAINT paints border and caption into a clipped
 * buffer. The shared activeButton field follows a caption button from a non-client press, through
 * mouse capture, to the release that clicks it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Commands;

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteForm : Form
    {
        /// <summary>
        /// Key under which AdapterChanged handlers are stored in the form's Events list, so no
        /// delegate field is needed per instance.
        /// </summary>
        private static readonly object AdapterChangedEventKey = new object();
        /// <summary>
        /// Colour the whole non-client buffer is cleared to before border and caption are drawn
        /// over it.
        /// </summary>
        private static readonly Color WindowBackgroundColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// Supplies every measurement, region and rendering step of the custom frame; set once in
        /// the constructor and never reassigned.
        /// </summary>
        private readonly CareSuiteFormAdapter adapter = null;

        private readonly CaptionButtonCollection captionButtons = null;

        private readonly CaptionIcon captionIcon = null;

        private readonly CaptionText captionText = null;

        /// <summary>
        /// Caption button pressed by a non-client left-button press; it stays set while the mouse
        /// is captured and is cleared on the next left-button release.
        /// </summary>
        private CaptionButton activeButton = null;

        /// <summary>
        /// Arguments of the most recent caption arrangement, replaced on every call to
        /// ArrangeCaption.
        /// </summary>
        private CareSuiteFormArrangeCaptionEventArgs arrangeCaptionEventArgs = null;

        public CareSuiteForm()
        {
            // Runs before the adapter and caption elements exist, so the designer-style defaults
            // are applied first.
            InitializeComponent();

            adapter = DefaultCareSuiteFormAdapter.Instance;

            captionButtons = new CaptionButtonCollection(new CaptionButton[]
            {
                new CaptionButton(this, SystemCommands.CloseCommand, "Close"),
                new CaptionButton(this, SystemCommands.MaximizeCommand, "Maximize"),
                new CaptionButton(this, SystemCommands.RestoreCommand, "Restore"),
                new CaptionButton(this, SystemCommands.MinimizeCommand, "Minimize"),
                new CaptionButton(this, SystemCommands.HelpCommand, "Help")
            });

            captionIcon = new CaptionIcon(this);
            captionText = new CaptionText(this);

            // Both flags start true: the close button shows and closing is not cancelled until a
            // caller turns them off.
            ShowCloseButton = true;
            AllowClose = true;

            // The form subscribes to its own closing event so AllowClose can veto any close,
            // whatever triggered it.
            FormClosing += HandleCareSuiteFormClosing;
        }

        /// <summary>
        /// Handlers are kept in the inherited Events list under AdapterChangedEventKey and are
        /// raised by OnAdapterChanged.
        /// </summary>
        internal event EventHandler AdapterChanged
        {
            add { Events.AddHandler(AdapterChangedEventKey, value); }
            remove { Events.RemoveHandler(AdapterChangedEventKey, value); }
        }

        public bool ShowCloseButton
        {
            get;
            set;
        }

        public bool AllowClose
        {
            get;
            set;
        }

        public virtual string EnvironmentInfoAppName
        {
            get;
            set;
        }

        /// <summary>
        /// True for an OS major version of 6 or higher; WmCreate uses it to decide whether to turn
        /// off DWM non-client rendering.
        /// </summary>
        private static bool IsOperatingSystemDwmCapable
        {
            get { return Environment.OSVersion.Version.Major >= 6; }
        }

        /// <summary>
        /// The skinned non-client area is drawn with user32 and dwmapi, which exist only on Windows;
        /// elsewhere the form keeps the frame that the platform draws.
        /// </summary>
        private static bool IsNativeFrameAvailable
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// Only these two border styles get edge and corner sizing codes from WmNCHitTest; other
        /// styles report a plain border.
        /// </summary>
        private bool IsResizable
        {
            get { return FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow; }
        }

        /// <summary>
        /// Tool windows never show the help, maximize, minimize or restore caption buttons.
        /// </summary>
        private bool IsToolWindow
        {
            get { return FormBorderStyle == FormBorderStyle.SizableToolWindow || FormBorderStyle == FormBorderStyle.FixedToolWindow; }
        }

        /// <summary>
        /// Receives the text carried by WM_COPYDATA messages; the base implementation ignores it,
        /// so derived forms override it to react.
        /// </summary>
        protected virtual void HandleInProcessMessage(string message)
        {
        }

        /// <summary>
        /// Invokes the handlers registered through AdapterChanged; with no subscribers the lookup
        /// yields null and nothing happens.
        /// </summary>
        protected virtual void OnAdapterChanged(EventArgs args)
        {
            EventHandler handler = Events[AdapterChangedEventKey] as EventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// The caption can only be measured and arranged once a window handle exists, and only
        /// where the native frame code runs.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (IsNativeFrameAvailable)
            {
                UpdateCaption();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // All four conditions must hold for custom frame handling; otherwise every message
            // takes the default path and the standard frame is kept. Each Wm handler decides
            // itself whether to call base.
            if (!DesignMode && adapter != null && FormBorderStyle != FormBorderStyle.None && IsNativeFrameAvailable)
            {
                switch (m.Msg)
                {
                    case WM.WM_CREATE:
                        WmCreate(ref m);
                        break;

                    case WM.WM_GETMINMAXINFO:
                        WmGetMinMaxInfo(ref m);
                        break;

                    case WM.WM_LBUTTONUP:
                        WmLButtonUp(ref m);
                        break;

                    case WM.WM_MOUSEMOVE:
                        WmMouseMove(ref m);
                        break;

                    case WM.WM_NCACTIVATE:
                        WmNCActivate(ref m);
                        break;

                    case WM.WM_NCCALCSIZE:
                        WmNCCalcSize(ref m);
                        break;

                    case WM.WM_NCHITTEST:
                        WmNCHitTest(ref m);
                        break;

                    case WM.WM_NCLBUTTONDOWN:
                        WmNCLButtonDown(ref m);
                        break;

                    case WM.WM_NCMOUSEMOVE:
                        WmNCMouseMove(ref m);
                        break;

                    case WM.WM_NCPAINT:
                        WmNCPaint(ref m);
                        break;

                    case WM.WM_NCRBUTTONUP:
                        WmNCRButtonUp(ref m);
                        break;

                    case WM.WM_SETTEXT:
                        WmSetText(ref m);
                        break;

                    case WM.WM_SIZE:
                        WmSize(ref m);
                        break;

                    case WM.WM_STYLECHANGING:
                        WmStyleChanging(ref m);
                        break;

                    case WM.WM_COPYDATA:
                        // lParam points at a COPYDATASTRUCT, which is marshalled into a managed
                        // copy to reach the string and its byte count.
                        MessageHelper.COPYDATASTRUCT copyData = new MessageHelper.COPYDATASTRUCT();
                        Type copyDataType = copyData.GetType();

                        copyData = (MessageHelper.COPYDATASTRUCT)m.GetLParam(copyDataType);

                        string sMessage = copyData.LpData;

                        if (sMessage != null)
                        {
                            // CbData is a byte count and each .NET char takes two bytes, so
                            // halving it gives a character count, clamped to 0 and to the string
                            // length. For example, CbData 10 with a 12-character string gives 5
                            // characters; CbData 40 with the same string gives 12.
                            int messageLength = Math.Min(Math.Max(copyData.CbData / 2, 0), sMessage.Length);

                            this.HandleInProcessMessage(sMessage.Substring(0, messageLength));
                        }
                        break;

                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// The unchecked cast keeps the low 32 bits of lParam even on 64-bit processes. Point(int)
        /// then takes the low word as X and the high word as Y.
        /// </summary>
        private static Point LParamToPoint(IntPtr lParam)
        {
            return new Point(unchecked((int)lParam.ToInt64()));
        }

        /// <summary>
        /// The adapter is handed the caption rectangle together with the buttons, text and icon,
        /// and it lays them out; hit testing and painting later read their DisplayRectangle values.
        /// </summary>
        private void ArrangeCaption(RectangleF captionRect)
        {
            // Arrange caption elements using the caption rectangle. 
            arrangeCaptionEventArgs = new CareSuiteFormArrangeCaptionEventArgs(this, captionRect, captionButtons, captionText, captionIcon);
            adapter.ArrangeCaption(arrangeCaptionEventArgs);
        }

        /// <summary>
        /// Builds a ring between the window edge and a rectangle shrunk by the border size on each
        /// side. For a 300x200 window with a 4x4 border the inner rectangle is (4,4,292,192), so
        /// the region is a 4-pixel frame.
        /// </summary>
        private Region CreateBorderRegion(SizeF borderSize)
        {
            // Get the window rectangle in window coordinates. 
            Rectangle windowRect = WindowUtility.GetWindowRectangle(this, RectangleOrigin.Window);

            Rectangle clientRect = Rectangle.Round(RectangleF.Inflate(windowRect, -borderSize.Width, -borderSize.Height));

            Region region = new Region(windowRect);
            region.Exclude(clientRect);

            return region;
        }

        /// <summary>
        /// Window minus client, both in window coordinates, so the result covers exactly the border
        /// and caption area that WmNCPaint may draw on.
        /// </summary>
        private Region CreateNonClientRegion()
        {
            Rectangle windowRect = WindowUtility.GetWindowRectangle(this, RectangleOrigin.Window);

            Rectangle clientRect = WindowUtility.GetClientRectangle(this, RectangleOrigin.Window);

            Region region = new Region(windowRect);
            region.Exclude(clientRect);

            return region;
        }

        /// <summary>
        /// The policy value is copied into unmanaged memory because DwmSetWindowAttribute takes a
        /// pointer to it; the finally block frees that memory even when a failing HRESULT is turned
        /// into an exception.
        /// </summary>
        private void DisableDwmNonClientRendering()
        {
            IntPtr dwmNcRenderingPolicy = DWMNCRENDERINGPOLICY.AllocHGlobal(DWMNCRENDERINGPOLICY.DWMNCRP_DISABLED);
            try
            {
                // Disable non-client area rendering on the window.
                int result = SafeNativeMethods.DwmSetWindowAttribute(
                    new HandleRef(this, Handle),
                    DWMWINDOWATTRIBUTE.DWMWA_NCRENDERING_POLICY,
                    dwmNcRenderingPolicy, Marshal.SizeOf(typeof(DWMNCRENDERINGPOLICY)));

                if (result != NativeMethods.S_OK)
                {
                    Marshal.ThrowExceptionForHR(result);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(dwmNcRenderingPolicy);
            }
        }

        /// <summary>
        /// Returns the first visible button, in collection order, whose display rectangle holds the
        /// point, or null when none does. The point must be in window coordinates, like the
        /// rectangles set by the adapter.
        /// </summary>
        private CaptionButton GetCaptionButtonAt(PointF windowLocation)
        {
            // Find the caption button that contains the specified window location. 
            foreach (CaptionButton captionButton in captionButtons)
            {
                // Ignore buttons that aren't visible. 
                if (!captionButton.IsVisible)
                {
                    continue;
                }

                if (captionButton.DisplayRectangle.Contains(windowLocation))
                {
                    return captionButton;
                }
            }

            return null;
        }

        /// <summary>
        /// windowRect is in screen coordinates. In the Normal state the border measured by the
        /// adapter is removed first; maximized and minimized windows have no border, so the caption
        /// starts at the window edge. The position is converted to window coordinates and the size
        /// comes from the adapter.
        /// </summary>
        private RectangleF GetCaptionRectangle(RectangleF windowRect)
        {
            RectangleF captionRect = windowRect;

            FormWindowState windowState = WindowUtility.GetWindowState(this);

            if (windowState == FormWindowState.Normal)
            {
                CareSuiteFormMeasureEventArgs ea = new CareSuiteFormMeasureEventArgs(this, captionRect.Size);
                adapter.MeasureFormBorder(ea);
                SizeF size = ea.PreferredSize;

                captionRect.Inflate(-size.Width, -size.Height);
            }

            PointF location = (PointF)WindowUtility.ScreenToWindow(this, Point.Round(captionRect.Location));

            CareSuiteFormMeasureEventArgs e = new CareSuiteFormMeasureEventArgs(this, captionRect.Size);
            adapter.MeasureCaption(e);
            SizeF sizeF = e.PreferredSize;

            return new RectangleF(location, sizeF);
        }

        /// <summary>
        /// The Frame flag makes Windows send WM_NCPAINT, so only the custom frame is repainted and
        /// child controls are left alone.
        /// </summary>
        private void InvalidateNonClient()
        {
            InvalidateWindow(RedrawWindowFlags.Frame | RedrawWindowFlags.Invalidate | RedrawWindowFlags.NoChildren);
        }

        /// <summary>
        /// Heavier than InvalidateNonClient: it also erases, repaints children, and with UpdateNow
        /// paints at once instead of waiting for the message queue.
        /// </summary>
        private void InvalidateWindow()
        {
            InvalidateWindow(RedrawWindowFlags.Frame | RedrawWindowFlags.Invalidate | RedrawWindowFlags.InternalPaint | RedrawWindowFlags.UpdateNow | RedrawWindowFlags.Erase | RedrawWindowFlags.AllChildren);
        }

        private void InvalidateWindow(RedrawWindowFlags flags)
        {
            SafeNativeMethods.RedrawWindow(new HandleRef(this, Handle), IntPtr.Zero, new HandleRef(null, IntPtr.Zero), flags);
        }

        /// <summary>
        /// Called when the cursor is inside the window minus any border. The top strip, as tall as
        /// the adapter's caption height, is the caption. Everything below it is client area.
        /// </summary>
        private IntPtr RemainingRectangleContainsScreenLocation(RectangleF remainingRect, Point screenLocation)
        {
            IntPtr result = WmNCHitTestResult.HTCLIENT;

            //  Lop off the client portion of the remaining rectangle. 
            CareSuiteFormMeasureEventArgs e = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);
            adapter.MeasureCaption(e);
            RectangleF captionRect = new RectangleF(remainingRect.Location, new SizeF(remainingRect.Width, e.PreferredSize.Height));

            // remainingRect and screenLocation are both in screen coordinates here, while buttons
            // and icon are tested after conversion to window coordinates.
            if (captionRect.Contains(screenLocation))
            {
                // The location is within the caption rectangle. 
                result = WmNCHitTestResult.HTCAPTION;

                // Convert the screen location to window coordinates. 
                PointF windowLocation = (PointF)WindowUtility.ScreenToWindow(this, screenLocation);

                // Get the first visible caption button under the cursor. 
                CaptionButton captionButton = GetCaptionButtonAt(windowLocation);

                if (captionButton != null)
                {
                    // A button reports HTBORDER, not HTCAPTION, so pressing it does not start a
                    // window drag. WmNCLButtonDown and WmNCMouseMove then treat HTBORDER as "over
                    // a caption button".
                    result = WmNCHitTestResult.HTBORDER;
                }

                // Get the caption icon. 
                else if (captionIcon.DisplayRectangle.Contains(windowLocation))
                {
                    // HTSYSMENU makes a left press open the system menu in WmNCLButtonDown and a
                    // right release open it in WmNCRButtonUp.
                    result = WmNCHitTestResult.HTSYSMENU;
                }
            }

            return result;
        }

        private void RenderBorder(Graphics graphics, Rectangle windowRect, SizeF borderSize)
        {
            // The region is disposed after drawing, and the clip assigned from it must not be used
            // past this block.
            using (Region region = CreateBorderRegion(borderSize))
            {
                // Clip the drawing surface to the border. 
                graphics.Clip = region;

                // Render the border. 
                CareSuiteFormRenderEventArgs e = new CareSuiteFormRenderEventArgs(this, windowRect, graphics);
                // Background is drawn before the border itself so the border lies on top.
                adapter.RenderFormBorderBackground(e);
                adapter.RenderFormBorder(e);
            }
        }

        /// <summary>
        /// Draw order is background, icon, text, then buttons, so later elements paint over earlier
        /// ones where they overlap.
        /// </summary>
        private void RenderCaption(Graphics graphics, RectangleF captionRect)
        {
            // Draw the caption background. 
            RenderCaptionBackground(graphics, captionRect);

            // Draw the caption icon. 
            RenderCaptionIcon(graphics, captionRect);

            // Draw the caption text. 
            RenderCaptionText(graphics, captionRect);

            // Draw each visible caption button. 
            foreach (CaptionButton captionButton in captionButtons)
            {
                // Ignore buttons that aren't visible. 
                if (!captionButton.IsVisible)
                {
                    continue;
                }

                RenderCaptionButton(graphics, captionButton, captionRect);
            }
        }

        private void RenderCaptionBackground(Graphics graphics, RectangleF captionRect)
        {
            graphics.SetClip(captionRect);
            adapter.RenderCaptionBackground(new CareSuiteFormRenderEventArgs(this, Rectangle.Round(captionRect), graphics));
        }

        private void RenderCaptionButton(Graphics graphics, CaptionButton button, RectangleF captionRect)
        {
            // Clipping to the overlap of the button and the caption keeps the adapter from drawing
            // past either; a button lying wholly outside the caption draws nothing.
            RectangleF rect = RectangleF.Intersect(captionRect, button.DisplayRectangle);

            graphics.SetClip(rect);

            adapter.RenderCaptionButton(new CareSuiteFormRenderCaptionButtonEventArgs(button, graphics));
        }

        private void RenderCaptionIcon(Graphics graphics, RectangleF captionRect)
        {
            RectangleF rect = RectangleF.Intersect(captionRect, captionIcon.DisplayRectangle);

            graphics.SetClip(rect);

            adapter.RenderCaptionIcon(new CareSuiteFormRenderCaptionIconEventArgs(this, captionIcon, graphics));
        }

        private void RenderCaptionText(Graphics graphics, RectangleF captionRect)
        {
            RectangleF rect = RectangleF.Intersect(captionRect, captionText.DisplayRectangle);

            graphics.SetClip(rect);

            adapter.RenderCaptionText(new CareSuiteFormRenderCaptionTextEventArgs(this, captionText, graphics));
        }

        /// <summary>
        /// GetHrgn creates a GDI region handle for the managed region. SelectClipRgn selects a copy
        /// of it into the device context, so the handle can be released right after.
        /// </summary>
        private void SetClipRegion(IntPtr hDC, Graphics graphics, Region region)
        {
            IntPtr hrgn = region.GetHrgn(graphics);
            try
            {
                SafeNativeMethods.SelectClipRgn(new HandleRef(null, hDC), new HandleRef(region, hrgn));
            }
            finally
            {
                region.ReleaseHrgn(hrgn);
            }
        }

        private void UpdateCaption()
        {
            // Uses the current window rectangle, which GetCaptionRectangle treats as screen
            // coordinates.
            UpdateCaption(WindowUtility.GetWindowRectangle(this));
        }

        private void UpdateCaption(RectangleF windowRect)
        {
            // Update the caption button state based on the current window state. 
            if (adapter != null)
            {
                FormWindowState windowState = WindowUtility.GetWindowState(this);

                // The close button's visibility and enabled state both follow ShowCloseButton.
                captionButtons.CloseButton.IsVisible = this.ShowCloseButton;
                captionButtons.CloseButton.IsEnabled = this.ShowCloseButton;

                // Help shows only on non-tool windows with HelpButton set and with neither
                // maximize nor minimize box, so it never shares the caption with those buttons.
                captionButtons.HelpButton.IsVisible = !IsToolWindow && HelpButton && (!MaximizeBox && !MinimizeBox);
                captionButtons.HelpButton.IsEnabled = HelpButton;

                // With either box set, a Normal window shows Maximize and Minimize and hides
                // Restore, while a maximized window shows Restore and Minimize. The enabled state
                // follows the matching box alone, so with only MinimizeBox set, Maximize is shown
                // but disabled.
                captionButtons.MaximizeButton.IsVisible = !IsToolWindow && (MaximizeBox || MinimizeBox) && windowState != FormWindowState.Maximized;
                captionButtons.MaximizeButton.IsEnabled = MaximizeBox && windowState != FormWindowState.Maximized;

                captionButtons.MinimizeButton.IsVisible = !IsToolWindow && (MaximizeBox || MinimizeBox) && windowState != FormWindowState.Minimized;
                captionButtons.MinimizeButton.IsEnabled = MinimizeBox && windowState != FormWindowState.Minimized;

                captionButtons.RestoreButton.IsVisible = !IsToolWindow && (MaximizeBox || MinimizeBox) && windowState != FormWindowState.Normal;
                captionButtons.RestoreButton.IsEnabled = MaximizeBox && windowState != FormWindowState.Normal;

                // Visibility is set before arranging so the adapter lays out only the buttons that
                // will show.
                RectangleF captionRect = GetCaptionRectangle(windowRect);

                ArrangeCaption(captionRect);
            }
        }

        /// <summary>
        /// Called after each resize because the adapter's region depends on the window size.
        /// </summary>
        private void UpdateRegion()
        {
            FormWindowState windowState = WindowUtility.GetWindowState(this);

            if (windowState == FormWindowState.Normal)
            {
                // Only the size is passed, so the region the adapter returns is in window-relative
                // coordinates.
                Rectangle windowRect = WindowUtility.GetWindowRectangle(this);

                // Get the window region from the adapter using the window size. 
                Region region = adapter.GetWindowRegion(windowRect.Size);

                // If the adapter provided a non-null region, use it. 
                if (region != null)
                {
                    // A null region from the adapter leaves the current region in place; a
                    // minimized window leaves it unchanged too.
                    Region = region;
                }
            }
            else if (windowState == FormWindowState.Maximized)
            {
                // Clear the window region otherwise the task bar will not be clickable when maximized. 
                Region = null;
            }
        }

        /// <summary>
        /// Picks a sizing hit code for a cursor in the border ring. The adapter's sizing-grip size
        /// sets how far the corner zones reach along each edge. With window top 0, bottom 400 and
        /// grip height 16, a left-edge point at Y 10 gives HTTOPLEFT, at Y 200 HTLEFT and at Y 390
        /// HTBOTTOMLEFT.
        /// </summary>
        private IntPtr WhenIsResizable(Point screenLocation, RectangleF remainingRect, RectangleF windowRect)
        {
            IntPtr result = IntPtr.Zero;

            // Get the sizing grip size. 
            CareSuiteFormMeasureEventArgs e = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);
            adapter.MeasureSizingGrip(e);

            SizeF size = e.PreferredSize;

            // The four branches are tried in order and the first match wins, which settles points
            // lying in two edge strips at a corner. A point matching none leaves the result at
            // IntPtr.Zero.
            if (screenLocation.X < remainingRect.Left && screenLocation.Y <= remainingRect.Bottom)
            {
                // The user is on the left edge. 
                if (screenLocation.Y >= windowRect.Top + size.Height)
                {
                    if (screenLocation.Y < windowRect.Bottom - size.Height)
                    {
                        result = WmNCHitTestResult.HTLEFT;
                    }
                    else
                    {
                        result = WmNCHitTestResult.HTBOTTOMLEFT;
                    }
                }
                else
                {
                    result = WmNCHitTestResult.HTTOPLEFT;
                }
            }
            else if (screenLocation.X >= remainingRect.Left && screenLocation.Y < remainingRect.Top)
            {
                // The user is on the top edge. 
                if (screenLocation.X >= windowRect.Left + size.Width)
                {
                    if (screenLocation.X < windowRect.Right - size.Width)
                    {
                        result = WmNCHitTestResult.HTTOP;
                    }
                    else
                    {
                        result = WmNCHitTestResult.HTTOPRIGHT;
                    }
                }
                else
                {
                    result = WmNCHitTestResult.HTTOPLEFT;
                }
            }
            else if (screenLocation.X >= remainingRect.Right && screenLocation.Y >= remainingRect.Top)
            {
                // The user is on the right edge. 
                if (screenLocation.Y >= windowRect.Top + size.Height)
                {
                    if (screenLocation.Y < windowRect.Bottom - size.Height)
                    {
                        result = WmNCHitTestResult.HTRIGHT;
                    }
                    else
                    {
                        result = WmNCHitTestResult.HTBOTTOMRIGHT;
                    }
                }
                else
                {
                    result = WmNCHitTestResult.HTTOPRIGHT;
                }
            }
            else if (screenLocation.X <= remainingRect.Right && screenLocation.Y >= remainingRect.Bottom)
            {
                // The user is on the bottom edge. 
                if (screenLocation.X >= windowRect.Left + size.Width)
                {
                    if (screenLocation.X < windowRect.Right - size.Width)
                    {
                        result = WmNCHitTestResult.HTBOTTOM;
                    }
                    else
                    {
                        result = WmNCHitTestResult.HTBOTTOMRIGHT;
                    }
                }
                else
                {
                    result = WmNCHitTestResult.HTBOTTOMLEFT;
                }
            }

            return result;
        }

        /// <summary>
        /// The style bits are changed in the CREATESTRUCT before base handling, so the window is
        /// created without the standard dialog frame and border.
        /// </summary>
        private void WmCreate(ref Message m)
        {
            // Get the CREATESTRUCT. 
            CREATESTRUCT createStruct = (CREATESTRUCT)m.GetLParam(typeof(CREATESTRUCT));

            //  Remove the WS_DLGFRAME style and WS_BORDER style from the window style. 
            createStruct.style &= ~(WindowStyles.WS_DLGFRAME | WindowStyles.WS_BORDER);

            // Marshal the updated create struct back to its lParam on the message. 
            Marshal.StructureToPtr(createStruct, m.LParam, false);
            // DWM rendering can only be changed once the window exists, which is why it is done
            // after base handling.
            base.WndProc(ref m);

            // If DWM is loaded, disable non-client rendering so that window hit
            // testing will be performed by DwmDefWindowProc instead of the wndproc.
            if (IsOperatingSystemDwmCapable)
            {
                DisableDwmNonClientRendering();
            }
        }

        /// <summary>
        /// Fills the MINMAXINFO that Windows uses to size a maximized window and to limit dragging;
        /// the struct is written back before base handling.
        /// </summary>
        private void WmGetMinMaxInfo(ref Message m)
        {
            // Get the MINMAXINFO structure. 
            MINMAXINFO minMaxInfo = (MINMAXINFO)m.GetLParam(typeof(MINMAXINFO));

            // Set the minimum tracking/maximized size. 
            Screen screen = Screen.FromControl(this);

            Rectangle bounds = screen.WorkingArea;

            Point location = bounds.Location;

            // ptMaxPosition is relative to the monitor, so the working-area offset keeps a
            // maximized window off the task bar. With monitor bounds at (0,0) and a 40-pixel task
            // bar on top, it becomes (0,40).
            minMaxInfo.ptMaxPosition = new Point(location.X - screen.Bounds.Location.X, screen.WorkingArea.Location.Y - screen.Bounds.Location.Y);
            minMaxInfo.ptMaxSize = screen.WorkingArea.Size;

            RectangleF windowRect = WindowUtility.GetWindowRectangle(this);
            RectangleF formRect = windowRect;

            CareSuiteFormMeasureEventArgs borderE = new CareSuiteFormMeasureEventArgs(this, formRect.Size);

            adapter.MeasureFormBorder(borderE);

            SizeF borderSize = borderE.PreferredSize;

            formRect.Inflate(-borderSize.Width, -borderSize.Height);

            CareSuiteFormMeasureEventArgs captionE = new CareSuiteFormMeasureEventArgs(this, formRect.Size);
            adapter.MeasureCaption(captionE);

            SizeF captionSize = captionE.PreferredSize;

            CareSuiteFormMeasureEventArgs sizeE = new CareSuiteFormMeasureEventArgs(this, windowRect.Size);

            adapter.MeasureMinimumFormSize(sizeE);

            // The minimum must fit two borders in width, and caption plus two borders in height,
            // unless the adapter asks for more. Border 4, caption 30 and adapter minimum 200x100
            // give (max(8,200), max(38,100)) = 200x100.
            SizeF sizeF = new SizeF(
                Math.Max(2f * borderSize.Width, sizeE.PreferredSize.Width),
                Math.Max(captionSize.Height + 2f * borderSize.Height, sizeE.PreferredSize.Height));

            // MinimumSize only raises the limit: a MinimumSize of 300x50 turns 200x100 into
            // 300x100.
            if (sizeF.Width < this.MinimumSize.Width)
            {
                sizeF.Width = this.MinimumSize.Width;
            }
            if (sizeF.Height < this.MinimumSize.Height)
            {
                sizeF.Height = this.MinimumSize.Height;
            }

            minMaxInfo.ptMinTrackSize = Size.Round(sizeF);

            // A MaximumSize component of zero means no limit. Otherwise the maximum is held at or
            // above the minimum track size so the two never cross.
            if (this.MaximumSize.Width > 0)
            {
                minMaxInfo.ptMaxTrackSize.Width = Math.Max(minMaxInfo.ptMinTrackSize.Width, this.MaximumSize.Width);
            }
            if (this.MaximumSize.Height > 0)
            {
                minMaxInfo.ptMaxTrackSize.Height = Math.Max(minMaxInfo.ptMinTrackSize.Height, this.MaximumSize.Height);
            }

            // Marshal the updated minmax struct back to its lParam on the message. 
            Marshal.StructureToPtr(minMaxInfo, m.LParam, false);

            base.WndProc(ref m);
        }

        /// <summary>
        /// Arrives while the mouse is captured after a press on a caption button. lParam of
        /// WM_LBUTTONUP carries client coordinates, which is why ClientToWindow is used.
        /// </summary>
        private void WmLButtonUp(ref Message m)
        {
            if (activeButton != null)
            {
                Capture = false;

                // Get the cursor position in screen coordinates. 
                Point location = LParamToPoint(m.LParam);

                // Convert the cursor position to window coordinates. 
                Point windowLocation = WindowUtility.ClientToWindow(this, location);

                // Update the button state. 
                activeButton.IsPressed = false;
                activeButton.IsMouseOver = false;
                InvalidateNonClient();

                // Check if the cursor is still on the button. 
                if (activeButton.DisplayRectangle.Contains(windowLocation))
                {
                    // Execute the command, if there is one. 
                    if (activeButton.IsEnabled)
                    {
                        activeButton.PerformClick();
                    }
                }

                // Clear the active caption button. 
                activeButton = null;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Handles client mouse moves, which include the captured moves after a caption button
        /// press, and keeps only the active button highlighted while the cursor is over it.
        /// </summary>
        private void WmMouseMove(ref Message m)
        {
            // Check if the mouse is over any of the buttons. 
            bool doInvalidateNonClient = false;

            // Set all caption buttons to not mouse over before checking what is under the mouse. 
            foreach (CaptionButton captionButton in captionButtons)
            {
                // A repaint is needed if any button was highlighted before this move, since the
                // loop clears them all.
                if (captionButton.IsMouseOver)
                {
                    doInvalidateNonClient = true;
                }

                captionButton.IsMouseOver = false;
            }

            // Check if there is an active caption button. 
            if (activeButton != null)
            {
                // Get the cursor position in screen coordinates. 
                Point location = LParamToPoint(m.LParam);

                // Convert the cursor position to window coordinates. 
                Point windowLocation = WindowUtility.ClientToWindow(this, location);

                // Update if the active button is under the mouse. 
                if (activeButton.DisplayRectangle.Contains(windowLocation))
                {
                    activeButton.IsMouseOver = true;
                    doInvalidateNonClient = true;
                }
            }

            // Invalidate the non-client region if a button's mouse over state was touched. 
            if (doInvalidateNonClient)
            {
                InvalidateNonClient();
            }

            // The move is always passed on so client-area mouse handling still works.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Default activation handling runs first; the full repaint after it redraws the custom
        /// frame for the new active state.
        /// </summary>
        private void WmNCActivate(ref Message m)
        {
            base.WndProc(ref m);

            InvalidateWindow();
        }

        /// <summary>
        /// lParam's first RECT holds the proposed window rectangle in screen coordinates and is
        /// overwritten with the client rectangle. Base is not called, so the default non-client
        /// calculation is replaced.
        /// </summary>
        private void WmNCCalcSize(ref Message m)
        {
            RectangleF windowRect = ((RECT)m.GetLParam(typeof(RECT))).ToRectangle();
            RectangleF formRect = windowRect;

            FormWindowState windowState = WindowUtility.GetWindowState(this);

            if (windowState == FormWindowState.Normal)
            {
                // Lop off the border. 
                CareSuiteFormMeasureEventArgs e = new CareSuiteFormMeasureEventArgs(this, formRect.Size);
                adapter.MeasureFormBorder(e);
                SizeF sizeF = e.PreferredSize;

                formRect.Inflate(-sizeF.Width, -sizeF.Height);
            }

            //  Lop off the caption. 
            CareSuiteFormMeasureEventArgs ea = new CareSuiteFormMeasureEventArgs(this, formRect.Size);
            adapter.MeasureCaption(ea);
            SizeF captionSizeF = ea.PreferredSize;

            // The client area starts below the caption strip. An 800x600 window at (0,0) with a
            // 4x4 border and a 30-pixel caption gives a client rectangle of (4,34,792,562).
            RectangleF clientRect = new RectangleF(formRect.Left, formRect.Top + captionSizeF.Height, formRect.Width, formRect.Height - captionSizeF.Height);

            Marshal.StructureToPtr((RECT)Rectangle.Round(clientRect), m.LParam, false);

            PointF location = (PointF)WindowUtility.ScreenToWindow(this, Point.Round(formRect.Location));

            RectangleF captionRect = new RectangleF(location, captionSizeF);

            // Arrange the caption elements using the new caption rectangle. 
            ArrangeCaption(captionRect);

            // The client area is repainted because its size or position may have just changed.
            Invalidate();
        }

        /// <summary>
        /// Replaces the default hit test entirely. It answers HTNOWHERE outside the window. Inside
        /// the border it answers a sizing code or HTBORDER, and inside the rest it answers a
        /// caption, button, icon or client code.
        /// </summary>
        private void WmNCHitTest(ref Message m)
        {
            RectangleF windowRect = WindowUtility.GetWindowRectangle(this);
            RectangleF remainingRect = windowRect;
            Point screenLocation = LParamToPoint(m.LParam);

            // Set the default hit test value to error, indicating an unhandled condition. 
            IntPtr result = WmNCHitTestResult.HTERROR;

            // Check if the cursor is within the window area. 
            if (!remainingRect.Contains(screenLocation))
            {
                m.Result = WmNCHitTestResult.HTNOWHERE;
                return;
            }

            // Remove the resizing border edges from the hit test rectangle if necessary. 
            FormWindowState windowState = WindowUtility.GetWindowState(this);

            // A maximized window has no border strip, so the whole window is caption and client
            // and sizing codes never occur.
            if (windowState == FormWindowState.Normal)
            {
                CareSuiteFormMeasureEventArgs e = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);
                adapter.MeasureFormBorder(e);

                SizeF sizeF = e.PreferredSize;

                remainingRect.Inflate(-sizeF.Width, -sizeF.Height);
            }

            if (remainingRect.Contains(screenLocation))
            {
                result = RemainingRectangleContainsScreenLocation(remainingRect, screenLocation);
            }
            else
            {
                // The cursor is within the window border rectangle. 
                result = WmNCHitTestResult.HTBORDER;

                // There are only hit testvalues for resizing the border if the form is resizable. 
                if (IsResizable)
                {
                    result = WhenIsResizable(screenLocation, remainingRect, windowRect);
                }
            }

            // Set the message result. 
            m.Result = result;
        }

        /// <summary>
        /// wParam carries the hit code from WmNCHitTest. HTBORDER means a caption button or the
        /// border of a non-resizable form. Other codes, such as HTCAPTION and the sizing codes,
        /// fall to default handling, which moves or sizes the window.
        /// </summary>
        private void WmNCLButtonDown(ref Message m)
        {
            if (m.WParam == WmNCHitTestResult.HTBORDER)
            {
                // Capture the mouse. 
                Capture = true;

                // Get the cursor position in screen coordinates. 
                Point location = LParamToPoint(m.LParam);

                // Convert the cursor position to window coordinates. 
                Point windowLocation = WindowUtility.ScreenToWindow(this, location);

                // Find the caption button that got hit. 
                CaptionButton captionButton = GetCaptionButtonAt(windowLocation);

                // Check if a button was under the mouse. 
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
                // Point.Empty is passed here, not the cursor position as in WmNCRButtonUp.
                SystemMenu.Show(this, Point.Empty);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Tracks which caption button the cursor hovers over when no button is pressed. Base is
        /// not called. A repaint happens only when the hovered button changes: moving from Close
        /// onto Maximize repaints, while moving within Close does not.
        /// </summary>
        private void WmNCMouseMove(ref Message m)
        {
            CaptionButton captionButtonBackup = null;
            CaptionButton captionButton = null;

            // Reset the button's mouse over state and save the last mouseover button to restore it. 
            foreach (CaptionButton item in captionButtons)
            {
                if (item.IsMouseOver)
                {
                    captionButtonBackup = item;
                }

                item.IsMouseOver = false;
            }

            // Check if the mouse was over the caption. 
            if (m.WParam == WmNCHitTestResult.HTBORDER)
            {
                // Get the cursor position in screen coordinates. 
                Point location = LParamToPoint(m.LParam);

                // Convert the cursor position to window coordinates. 
                Point windowLocation = WindowUtility.ScreenToWindow(this, location);

                // While a button is pressed, only that button can show as hovered, so sliding onto
                // a different button does not highlight it.
                if (activeButton != null)
                {
                    // If the active button is still in the caption rectangle, set it to mouse over. 
                    if (activeButton.DisplayRectangle.Contains(windowLocation))
                    {
                        activeButton.IsMouseOver = true;
                        captionButton = activeButton;
                    }
                }
                else
                {
                    CaptionButton overCaptionButton = GetCaptionButtonAt(windowLocation);

                    if (overCaptionButton != null)
                    {
                        overCaptionButton.IsMouseOver = true;
                        captionButton = overCaptionButton;
                    }
                }
            }

            // Invalidate the non-client area if the caption button state has changed. 
            if (captionButton != captionButtonBackup)
            {
                InvalidateNonClient();
            }
        }

        /// <summary>
        /// Base is not called, so the standard frame is never drawn. The window DC covers the whole
        /// window, client included, which is why the output is clipped to the non-client region
        /// before the buffer is rendered.
        /// </summary>
        private void WmNCPaint(ref Message m)
        {
            // Get the window rectangle in window coordinates. 
            Rectangle windowRect = WindowUtility.GetWindowRectangle(this, RectangleOrigin.Window);

            // Create a non-client device context on which to paint. 
            IntPtr dc = SafeNativeMethods.GetWindowDC(new HandleRef(this, Handle));
            BufferedGraphics buffer = null;

            try
            {
                // Use buffered graphics to prevent flicker. 
                buffer = BufferedGraphicsManager.Current.Allocate(dc, windowRect);

                // Make sure the caption background is cleared. 
                buffer.Graphics.Clear(WindowBackgroundColor);

                FormWindowState windowState = WindowUtility.GetWindowState(this);

                // Maintain a variable to track the client rectangle as objects are painted.
                RectangleF remainingRect = windowRect;

                // Only a Normal window has a drawn border; in other states the caption starts at
                // the window edge.
                if (windowState == FormWindowState.Normal)
                {
                    // Get sizing border size. 
                    CareSuiteFormMeasureEventArgs e = new CareSuiteFormMeasureEventArgs(this, windowRect.Size);
                    adapter.MeasureFormBorder(e);
                    SizeF sizeF = e.PreferredSize;

                    RenderBorder(buffer.Graphics, windowRect, sizeF);

                    remainingRect.Inflate(-sizeF.Width, -sizeF.Height);
                }

                // Get caption rectangle. 
                CareSuiteFormMeasureEventArgs captionE = new CareSuiteFormMeasureEventArgs(this, remainingRect.Size);
                adapter.MeasureCaption(captionE);
                RectangleF captionRect = new RectangleF(remainingRect.Location, captionE.PreferredSize);

                // Paint the caption. 
                RenderCaption(buffer.Graphics, captionRect);

                // Clip the drawing surface to the non-client area. 
                using (Region nonClientRegion = CreateNonClientRegion())
                {
                    // The clip is set on the target DC, not the buffer, so Render copies only the
                    // frame area and the client area painted by the form is left intact.
                    SetClipRegion(dc, buffer.Graphics, nonClientRegion);
                }

                // Render the buffer. 
                buffer.Render();
            }
            finally
            {
                // The buffer is disposed and the DC released even if drawing throws, since both
                // hold GDI resources.
                if (buffer != null)
                {
                    buffer.Dispose();
                }

                SafeNativeMethods.ReleaseDC(new HandleRef(this, Handle), dc);
            }
        }

        /// <summary>
        /// A right-button release on the caption or icon opens the system menu at the cursor, given
        /// to the menu in client coordinates; other releases keep default handling.
        /// </summary>
        private void WmNCRButtonUp(ref Message m)
        {
            if (m.WParam == WmNCHitTestResult.HTSYSMENU || m.WParam == WmNCHitTestResult.HTCAPTION)
            {
                // Get the cursor position in screen coordinates. 
                Point screenLocation = LParamToPoint(m.LParam);

                // Convert the screen location to client coordinates. 
                Point clientLocation = PointToClient(screenLocation);

                SystemMenu.Show(this, clientLocation);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Base handling runs first so the new Text is in place before the caption is re-arranged
        /// and repainted.
        /// </summary>
        private void WmSetText(ref Message m)
        {
            base.WndProc(ref m);
            UpdateCaption();
            InvalidateNonClient();
        }

        /// <summary>
        /// Caption layout and window region both depend on the new size and state, so they are
        /// recomputed after default handling and then the frame is repainted.
        /// </summary>
        private void WmSize(ref Message m)
        {
            base.WndProc(ref m);
            UpdateCaption();
            UpdateRegion();
            InvalidateNonClient();
        }

        /// <summary>
        /// wParam tells whether the normal or the extended style is changing. Only the normal style
        /// has the border bits removed, so setting form properties cannot bring back the standard
        /// frame.
        /// </summary>
        private void WmStyleChanging(ref Message m)
        {
            // Remove the WS_DLGFRAME style and WS_BORDER style from the new window style. 
            if (m.WParam.ToInt32() == WindowStyles.GWL_STYLE)
            {
                STYLESTRUCT styleStruct = (STYLESTRUCT)m.GetLParam(typeof(STYLESTRUCT));
                styleStruct.styleNew &= ~(WindowStyles.WS_DLGFRAME | WindowStyles.WS_BORDER);
                Marshal.StructureToPtr(styleStruct, m.LParam, false);
            }

            // Caption buttons are recomputed from the form's current properties before the style
            // change is passed on.
            UpdateCaption();
            InvalidateNonClient();
            base.WndProc(ref m);
        }

        private void HandleCareSuiteFormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the event stops every close, including one from the close caption button,
            // while AllowClose is false.
            if (!this.AllowClose)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// AutoScaleMode.None keeps these pixel sizes from being rescaled, so they match the pixel
        /// sizes the adapter measures in.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(292, 266);
            this.ForeColor = Color.Black;
            this.Name = "CareSuiteForm";
            this.ResumeLayout(false);
        }
    }
}
