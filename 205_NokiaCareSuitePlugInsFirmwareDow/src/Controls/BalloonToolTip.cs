/*
 * Shows a Win32 balloon-style tracking tooltip pointing at a spot on a given control. The public
 * component keeps title, text and colours. Each Show builds a fresh inner object for the target
 * control, and Hide or Dispose tears that object down. The inner object stores the same values,
 * creates the native tooltip lazily on Show, and forwards property changes only once that window
 * exists. It follows the form's handle and parent events to rebuild or drop the window. The
 * innermost class subclasses the common tooltip class, registers the control's handle as its tool
 * and closes the balloon on a mouse click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload.Controls
{
    /// <summary>
    /// Settings live here between shows, so a caller can set Title, Text and colours before calling
    /// Show and reuse them for later shows on other controls.
    /// </summary>
    public class BalloonToolTip : Component
    {
        /// <summary>
        /// Binds one balloon to one control. The outer component discards the instance on Hide and
        /// creates a new one on every Show.
        /// </summary>
        private sealed class BalloonToolTipInternal : IDisposable
        {
            #region Fields

            private readonly Control control;
            /// <summary>
            /// Created once per instance; only its native handle comes and goes, so DestroyWindow
            /// followed by CreateWindow reuses the same wrapper.
            /// </summary>
            private readonly BalloonToolTipWindow window = new BalloonToolTipWindow();
            /// <summary>
            /// The form whose events are hooked, cached so the exact same instance can be unhooked
            /// later even after the control moves to another form.
            /// </summary>
            private Control topLevelControl;
            /// <summary>
            /// Client coordinates of the control; SetLocation converts them to screen coordinates
            /// whenever they are pushed to the native window.
            /// </summary>
            private Point location;
            private string text = string.Empty;
            private string title = string.Empty;
            private Color foreColor = SystemColors.InfoText;
            private Color backColor = SystemColors.Info;

            #endregion

            #region Constructors

            public BalloonToolTipInternal(Control control)
            {
                this.control = control;
            }

            #endregion

            public Control Control
            {
                get { return control; }
            }

            public string Title
            {
                get
                {
                    return title;
                }
                // Before the window exists the value is only stored, and CreateWindow applies it
                // later; once it exists, the tooltip is also asked to redraw so the new title
                // shows at once.
                set
                {
                    title = value;

                    if (!IsWindowCreated)
                        return;

                    window.SetTitle(value);
                    window.Refresh();
                }
            }

            public string Text
            {
                get
                {
                    return text;
                }
                // The stored text is not sent by CreateWindow; it reaches the native tool through
                // AddTool in Show, or through SetText if the window already exists.
                set
                {
                    text = value;

                    if (!IsWindowCreated)
                        return;

                    window.SetText(control, value);
                }
            }

            public Color ForeColor
            {
                get
                {
                    return foreColor;
                }
                set
                {
                    foreColor = value;

                    if (!IsWindowCreated)
                        return;

                    window.SetForeColor(value);
                }
            }

            public Color BackColor
            {
                get
                {
                    return backColor;
                }
                set
                {
                    backColor = value;

                    if (!IsWindowCreated)
                        return;

                    window.SetBackColor(value);
                }
            }

            public Point Location
            {
                get
                {
                    return location;
                }
                set
                {
                    location = value;

                    if (!IsWindowCreated)
                        return;

                    window.SetLocation(control, value);
                }
            }

            /// <summary>
            /// True only while the native tooltip handle is nonzero, so it also turns false after
            /// the window is destroyed by its form or closed by a click.
            /// </summary>
            private bool IsWindowCreated
            {
                get { return window.IsHandleCreated; }
            }

            public void Dispose()
            {
                DestroyWindow();
            }

            /// <summary>
            /// Deactivating tracking hides the balloon before the tool entry for the control is
            /// deleted; the native window itself stays until Dispose.
            /// </summary>
            public void Hide()
            {
                if (!IsWindowCreated)
                    return;

                window.SetIsActive(control, false);
                window.RemoveTool(control);
            }

            /// <summary>
            /// Creation happens here rather than in the constructor, so the object initializer in
            /// the outer Show only stores values and they are applied in one pass by CreateWindow.
            /// </summary>
            public void Show()
            {
                if (!IsWindowCreated)
                    CreateWindow();

                // The balloon only appears when the control's root window is the active window. If
                // another window is active, Show returns with the window created but no tool added
                // and nothing shown.
                IntPtr rootWindow = UnsafeNativeMethods.GetAncestor(new HandleRef(control, control.Handle), GetAncestor_gaFlags.GA_ROOT);
                IntPtr activeWindow = UnsafeNativeMethods.GetActiveWindow();

                if (rootWindow != activeWindow)
                    return;

                // The tool is keyed by the control's handle, so checking first avoids registering
                // the same control twice when Show runs again on an existing window.
                if (!window.HasTool(control))
                    window.AddTool(control, text);

                // The position is sent before activation so the balloon appears at the requested
                // point instead of a previous or default one.
                window.SetLocation(control, location);
                window.SetIsActive(control, true);
            }

            /// <summary>
            /// Order matters here. The form gets a handle first so the tooltip has an owner, then
            /// the handle is created, and only then can settings be sent, since every setter
            /// message goes to that handle.
            /// </summary>
            private void CreateWindow()
            {
                if (IsWindowCreated)
                    return;

                topLevelControl = control.TopLevelControl;

                // CreateControl forces the form's handle to exist; without a top-level control the
                // tooltip is created with no owner.
                if (topLevelControl != null)
                    topLevelControl.CreateControl();

                AddTopLevelControlEventHandlers();
                window.CreateHandle(topLevelControl);
                // Setting any maximum width lets the tooltip wrap text onto several lines, and the
                // largest window tracking width keeps long lines from being cut early.
                window.SetMaximumWidth(SystemInformation.MaxWindowTrackSize.Width);
                window.SetLocation(control, location);
                window.SetTitle(title);
                window.SetBackColor(backColor);
                window.SetForeColor(foreColor);
            }

            /// <summary>
            /// Run when the form gets a new handle, because a tooltip owned by the old form handle
            /// no longer belongs to the live form.
            /// </summary>
            private void RecreateWindow()
            {
                DestroyWindow();
                CreateWindow();
            }

            private void HandleTopLevelControlHandleCreated(object sender, EventArgs e)
            {
                RecreateWindow();
            }

            private void HandleTopLevelControlHandleDestroyed(object sender, EventArgs e)
            {
                DestroyWindow();
            }

            /// <summary>
            /// Only the event subscriptions move to the new top-level control; an existing native
            /// window keeps its old owner until it is recreated.
            /// </summary>
            private void HandleTopLevelControlParentChanged(object sender, EventArgs e)
            {
                RemoveTopLevelControlEventHandlers();
                topLevelControl = control.TopLevelControl;
                AddTopLevelControlEventHandlers();
            }

            /// <summary>
            /// Paired with RemoveTopLevelControlEventHandlers on the same cached field, so each add
            /// has a matching remove against the same control.
            /// </summary>
            private void AddTopLevelControlEventHandlers()
            {
                if (topLevelControl == null)
                    return;

                topLevelControl.HandleCreated += HandleTopLevelControlHandleCreated;
                topLevelControl.HandleDestroyed += HandleTopLevelControlHandleDestroyed;
                topLevelControl.ParentChanged += HandleTopLevelControlParentChanged;
            }

            private void RemoveTopLevelControlEventHandlers()
            {
                if (topLevelControl == null)
                    return;

                topLevelControl.HandleCreated -= HandleTopLevelControlHandleCreated;
                topLevelControl.HandleDestroyed -= HandleTopLevelControlHandleDestroyed;
                topLevelControl.ParentChanged -= HandleTopLevelControlParentChanged;
            }

            /// <summary>
            /// Unhooks before destroying, so the HandleDestroyed handler cannot call back into a
            /// half-torn-down instance. Clearing the cached form makes a later CreateWindow read
            /// the control's current form.
            /// </summary>
            private void DestroyWindow()
            {
                if (!IsWindowCreated)
                    return;

                RemoveTopLevelControlEventHandlers();
                topLevelControl = null;
                window.DestroyHandle();
            }

            /// <summary>
            /// Wraps the native tooltip handle and turns each operation into a tooltip message sent
            /// to it; every method except CreateHandle assumes the handle already exists.
            /// </summary>
            private sealed class BalloonToolTipWindow : IDisposable
            {
                private const int TTS_ALWAYSTIP = 0x01;
                private const int TTS_BALLOON = 0x40;
                private const int TTS_CLOSE = 0x80;
                private const int TTM_DELTOOL = 0x0405;
                private const int TTM_UPDATETIPTEXT = 0x0439;
                private const int WM_CLOSE = 0x0010;

                /// <summary>
                /// Receives the window's messages and passes them back to this class's WndProc, so
                /// clicks can be intercepted here.
                /// </summary>
                private readonly BalloonToolTipNativeWindow internalWindow;

                public BalloonToolTipWindow()
                {
                    internalWindow = new BalloonToolTipNativeWindow(this);
                }

                [Browsable(false)]
                public IntPtr Handle
                {
                    get
                    {
                        return internalWindow.Handle;
                    }
                }

                public bool IsHandleCreated
                {
                    get { return internalWindow.Handle != IntPtr.Zero; }
                }

                /// <summary>
                /// Registers the common-control classes that include tooltips, creates the window
                /// as a balloon with a close button that shows even when its owner is inactive, and
                /// then adjusts only its z-order.
                /// </summary>
                public void CreateHandle(IWin32Window parentWindow)
                {
                    var iccex = new INITCOMMONCONTROLSEX();
                    iccex.dwSize = Marshal.SizeOf(typeof(INITCOMMONCONTROLSEX));
                    iccex.dwICC = INITCOMMONCONTROLSEX_dwICC.ICC_TAB_CLASSES;

                    UnsafeNativeMethods.InitCommonControlsEx(ref iccex);

                    var createParams = new CreateParams();
                    createParams.ClassName = NativeConstants.TOOLTIPS_CLASS;
                    createParams.Style = TTS_CLOSE | TTS_BALLOON | TTS_ALWAYSTIP;
                    // A null parent yields an unowned tooltip; otherwise the form owns it, so the
                    // tooltip is destroyed together with the form's handle.
                    createParams.Parent = (parentWindow == null) ? IntPtr.Zero : parentWindow.Handle;

                    internalWindow.CreateHandle(createParams);

                    // The no-size, no-move and no-activate flags make this call change nothing but
                    // the z-order, taking the balloon out of the topmost band.
                    UnsafeNativeMethods.SetWindowPos(
                        new HandleRef(this, Handle),
                        new HandleRef(null, NativeConstants.HWND_NOTOPMOST),
                        0,
                        0,
                        0,
                        0,
                        SetWindowPos_uFlags.SWP_NOSIZE | SetWindowPos_uFlags.SWP_NOMOVE | SetWindowPos_uFlags.SWP_NOACTIVATE
                    );
                }

                public void AddTool(IWin32Window toolWindow)
                {
                    AddTool(toolWindow, null);
                }

                /// <summary>
                /// Using the control's handle as both window and id, together with the id-is-handle
                /// flag, makes the control itself the tool. The track flag means the balloon is
                /// placed and shown only by explicit track messages, not by mouse hover.
                /// </summary>
                public void AddTool(IWin32Window toolWindow, string text)
                {
                    var toolInfo = new TOOLINFO();
                    toolInfo.cbSize = Marshal.SizeOf(typeof(TOOLINFO));
                    toolInfo.hwnd = toolWindow.Handle;
                    toolInfo.uId = toolWindow.Handle;
                    toolInfo.uFlags = TOOLINFO_uFlags.TTF_IDISHWND | TOOLINFO_uFlags.TTF_TRACK;
                    toolInfo.hinst = IntPtr.Zero;
                    toolInfo.lpszText = text;

                    UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), NativeConstants.TTM_ADDTOOLW, IntPtr.Zero, ref toolInfo);
                }

                /// <summary>
                /// Asks the tooltip for the entry keyed by the control's handle; a zero reply means
                /// no such tool is registered.
                /// </summary>
                public bool HasTool(IWin32Window toolWindow)
                {
                    var toolInfo = new TOOLINFO();
                    toolInfo.cbSize = Marshal.SizeOf(typeof(TOOLINFO));
                    toolInfo.hwnd = toolWindow.Handle;
                    toolInfo.uId = toolWindow.Handle;

                    IntPtr hasTool = UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), NativeConstants.TTM_GETTOOLINFOW, IntPtr.Zero, ref toolInfo);

                    return hasTool != IntPtr.Zero;
                }

                /// <summary>
                /// Uses the same handle-based key as AddTool, so it deletes only the entry for this
                /// control.
                /// </summary>
                public void RemoveTool(IWin32Window toolWindow)
                {
                    var toolInfo = new TOOLINFO();
                    toolInfo.cbSize = Marshal.SizeOf(typeof(TOOLINFO));
                    toolInfo.hwnd = toolWindow.Handle;
                    toolInfo.uId = toolWindow.Handle;

                    UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_DELTOOL, IntPtr.Zero, ref toolInfo);
                }

                /// <summary>
                /// Makes the tooltip redraw, which is how a changed title becomes visible while the
                /// balloon is already showing.
                /// </summary>
                public void Refresh()
                {
                    UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), NativeConstants.TTM_UPDATE, IntPtr.Zero, IntPtr.Zero);
                }

                /// <summary>
                /// ColorTranslator turns the managed colour into the Win32 colour value that the
                /// tooltip colour messages expect; SetForeColor below does the same for the text
                /// colour.
                /// </summary>
                public void SetBackColor(Color color)
                {
                    int backColor = ColorTranslator.ToWin32(color);
                    UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), NativeConstants.TTM_SETTIPBKCOLOR, backColor, IntPtr.Zero);
                }

                public void SetForeColor(Color color)
                {
                    int foreColor = ColorTranslator.ToWin32(color);
                    UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), NativeConstants.TTM_SETTIPTEXTCOLOR, foreColor, IntPtr.Zero);
                }

                public void SetLocation(IWin32Window toolWindow, Point location)
                {
                    var point = new POINT();
                    point.x = location.X;
                    point.y = location.Y;

                    UnsafeNativeMethods.ClientToScreen(new HandleRef(toolWindow, toolWindow.Handle), ref point);

                    // TTM_TRACKPOSITION takes screen coordinates packed as x in the low word and y
                    // in the high word, e.g. (120, 45) becomes (45 << 16) | 120. x is masked to its low
                    // word, so a negative x on a monitor left of the primary one does not change y.
                    UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), NativeConstants.TTM_TRACKPOSITION, IntPtr.Zero, new IntPtr((point.y << 16) | (point.x & 0xFFFF)));
                }

                /// <summary>
                /// Replaces the text of the existing tool entry for the control; it does not add
                /// the tool if it is missing.
                /// </summary>
                public void SetText(IWin32Window toolWindow, string text)
                {
                    var toolInfo = new TOOLINFO();
                    toolInfo.cbSize = Marshal.SizeOf(typeof(TOOLINFO));
                    toolInfo.hwnd = toolWindow.Handle;
                    toolInfo.uId = toolWindow.Handle;
                    toolInfo.lpszText = text;

                    UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_UPDATETIPTEXT, IntPtr.Zero, ref toolInfo);
                }

                public void SetTitle(string title)
                {
                    UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), NativeConstants.TTM_SETTITLEW, IntPtr.Zero, title);
                }

                /// <summary>
                /// Convert.ToInt32 maps true to 1 and false to 0, which switches tracking, and so
                /// the balloon's visibility, on or off for this control's tool.
                /// </summary>
                public void SetIsActive(IWin32Window toolWindow, bool isActive)
                {
                    var toolInfo = new TOOLINFO();
                    toolInfo.cbSize = Marshal.SizeOf(typeof(TOOLINFO));
                    toolInfo.hwnd = toolWindow.Handle;
                    toolInfo.uId = toolWindow.Handle;

                    int active = Convert.ToInt32(isActive);
                    UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), NativeConstants.TTM_TRACKACTIVATE, new IntPtr(active), ref toolInfo);
                }

                public void SetMaximumWidth(int width)
                {
                    UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), NativeConstants.TTM_SETMAXTIPWIDTH, IntPtr.Zero, width);
                }

                public void DestroyHandle()
                {
                    internalWindow.DestroyHandle();
                }

                /// <summary>
                /// Destroys the native handle only if one exists, so calling it again does nothing.
                /// </summary>
                public void Dispose()
                {
                    if (IsHandleCreated)
                        DestroyHandle();
                }

                /// <summary>
                /// A left or right click on the balloon sends a close message to the tooltip itself
                /// instead of passing the click on. Every other message goes to the original
                /// tooltip window procedure.
                /// </summary>
                private void WndProc(ref Message m)
                {
                    switch (m.Msg)
                    {
                        case NativeConstants.WM_LBUTTONDOWN:
                        case NativeConstants.WM_RBUTTONDOWN:
                            UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), WM_CLOSE, IntPtr.Zero, (string)null);
                            break;

                        default:
                            internalWindow.DefWndProc(ref m);
                            break;
                    }
                }

                /// <summary>
                /// Exists only to route messages; a nested class can call the outer class's private
                /// WndProc, which NativeWindow's protected override cannot expose by itself.
                /// </summary>
                private sealed class BalloonToolTipNativeWindow : NativeWindow
                {
                    private readonly BalloonToolTipWindow owner;

                    public BalloonToolTipNativeWindow(BalloonToolTipWindow owner)
                    {
                        this.owner = owner;
                    }

                    protected override void WndProc(ref Message m)
                    {
                        owner.WndProc(ref m);
                    }
                }
            }
        }

        #region Fields

        private string text = string.Empty;
        private string title = string.Empty;
        private Color foreColor = SystemColors.InfoText;
        private Color backColor = SystemColors.Info;
        /// <summary>
        /// Null whenever no balloon is live. Setters forward to it only while it exists, and Show
        /// always replaces it.
        /// </summary>
        private BalloonToolTipInternal toolTip;

        #endregion

        #region Properties

        [DefaultValue("")]
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                // Null is stored as an empty string, so the getter never returns null and the
                // default value attribute stays true after a null assignment.
                string newTitle = value ?? String.Empty;

                // Skips the native update when the value is unchanged; for example, assigning the
                // current title again sends no message and forces no redraw.
                if (title == newTitle)
                    return;

                title = newTitle;

                if (toolTip == null)
                    return;

                toolTip.Title = newTitle;
            }
        }

        [DefaultValue("")]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                string newText = value ?? String.Empty;

                if (text == newText)
                    return;

                text = newText;

                if (toolTip == null)
                    return;

                toolTip.Text = newText;
            }
        }

        [DefaultValue(typeof(Color), "InfoText")]
        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                // An empty colour has no Win32 value to send, so it is rejected here instead of
                // reaching ColorTranslator; BackColor below applies the same rule.
                if (value.IsEmpty)
                    throw new ArgumentException(string.Empty, "value");

                foreColor = value;

                if (toolTip == null)
                    return;

                toolTip.ForeColor = value;
            }
        }

        [DefaultValue(typeof(Color), "Info")]
        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                if (value.IsEmpty)
                    throw new ArgumentException(string.Empty, "value");

                backColor = value;

                if (toolTip == null)
                    return;

                toolTip.BackColor = value;
            }
        }


        #endregion

        #region MethodsPublic

        /// <summary>
        /// The point is in the control's client coordinates. For example, (0, control.Height) aims
        /// the balloon at the bottom-left corner of the control.
        /// </summary>
        public void Show(Control control, Point point)
        {
            if (control == null)
                throw new ArgumentNullException("control");

            // Any balloon still showing, even one on another control, is hidden and disposed
            // first, so at most one balloon from this component is live at a time.
            if (toolTip != null)
                Hide();

            toolTip = new BalloonToolTipInternal(control)
                          {
                              Title = title,
                              Text = text,
                              BackColor = backColor,
                              ForeColor = foreColor,
                              Location = point
                          };

            toolTip.Show();
        }

        public void Hide()
        {
            if (toolTip == null)
                return;

            // The tool is deactivated and removed before the native window is destroyed, and the
            // field is cleared so later setters only store their values.
            toolTip.Hide();
            toolTip.Dispose();
            toolTip = null;
        }

        #endregion

        #region MethodsProtected

        /// <summary>
        /// Unlike Hide, this disposes the inner object directly without deactivating the tool
        /// first; destroying its native window also takes the balloon off screen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null)
            {
                toolTip.Dispose();
                toolTip = null;
            }

            base.Dispose(disposing);
        }


        #endregion
    }
}
