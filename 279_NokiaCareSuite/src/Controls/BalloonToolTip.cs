/*
 * Shows a balloon tooltip next to a control by driving a native tooltip window in tracking mode.
 * The public component keeps title, text and colours as cached settings. Each Show builds a fresh
 * BalloonToolTipInternal from them, and later setter calls are forwarded to that live instance.
 * BalloonToolTipInternal creates the native window lazily, parented to the control's top-level
 * control. It follows that control's handle and parent events, so it can rebuild or drop the
 * window when the form's handle changes. BalloonToolTipWindow turns each operation into one
 * tooltip message, and its NativeWindow subclass routes window messages back so that mouse clicks
 * close the balloon. A display runs create, add tool, position, activate; hiding runs deactivate,
 * remove tool, destroy.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using Nokia.CareSuite.Controls;

namespace Nokia.CareSuite.Controls
{
    /// <summary>
    /// Displays a tooltip in the form of a balloon.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="BalloonToolTip"/> can be used to display extended information about minor warnings,
    /// advertisement tips, or other tasks requiring the user's attention.
    /// </para>
    /// </remarks>
    public class BalloonToolTip
        : Component
    {
        /// <summary>
        /// The four defaults match the DefaultValue attributes on the properties, so the designer
        /// sees untouched values as defaults.
        /// </summary>
        private string text = string.Empty;
        private string title = string.Empty;
        private Color foreColor = SystemColors.InfoText;
        private Color backColor = SystemColors.Info;
        /// <summary>
        /// Null while nothing is shown. Show replaces it, and Hide or Dispose clear it, so setters
        /// only cache values until the next Show.
        /// </summary>
        private BalloonToolTipInternal toolTip;

        /// <summary>
        /// Gets or sets the tooltip title.
        /// </summary>
        /// <value>
        /// The tooltip title.
        /// </value>
        /// <remarks>
        /// The default value is an empty string ("").
        /// </remarks>
        [DefaultValue("")]
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                // Null becomes an empty string, so the getter never returns null and matches
                // DefaultValue("").
                var newPageTitle = value ?? string.Empty;

                // An unchanged value returns early and sends no message to a live tooltip.
                if (title == newPageTitle)
                    return;

                title = newPageTitle;

                if (toolTip == null)
                    return;

                // A visible tooltip is updated at once. Otherwise the cached title is applied by
                // the next Show.
                toolTip.Title = newPageTitle;
            }
        }

        /// <summary>
        /// Gets or sets the tooltip text.
        /// </summary>
        /// <value>
        /// The tooltip text.
        /// </value>
        /// <remarks>
        /// The default value is an empty string ("").
        /// </remarks>
        [DefaultValue("")]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Same normalisation and early return as Title: null is stored as "", and a
                // repeated value sends nothing.
                var newPageText = value ?? string.Empty;

                if (text == newPageText)
                    return;

                text = newPageText;

                if (toolTip == null)
                    return;

                toolTip.Text = newPageText;
            }
        }

        /// <summary>
        /// Gets or sets the foreground color of the balloon.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> that provides the foreground color for the balloon.
        /// </value>
        /// <remarks>
        /// The default value is the <see cref="SystemColors.InfoText"/> color.
        /// <para>
        /// The value cannot be an empty color.
        /// </para>
        /// </remarks>
        [DefaultValue(typeof(Color), "InfoText")]
        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                // Color.Empty is rejected with an ArgumentException naming "value", and the
                // previous colour stays stored. No equality check follows, so setting the same
                // colour again still messages a live tooltip.
                if (value.IsEmpty)
                    throw new System.ArgumentException(string.Empty, "value");

                foreColor = value;

                if (toolTip == null)
                    return;

                toolTip.ForeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the background color of the balloon.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> that provides the background color for the balloon.
        /// </value>
        /// <remarks>
        /// The default value is the <see cref="SystemColors.Info"/> color.
        /// <para>
        /// The value cannot be an empty color.
        /// </para>
        /// </remarks>
        [DefaultValue(typeof(Color), "Info")]
        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                // Same rule as ForeColor: an empty colour throws and leaves backColor unchanged.
                if (value.IsEmpty)
                    throw new System.ArgumentException(string.Empty, "value");

                backColor = value;

                if (toolTip == null)
                    return;

                toolTip.BackColor = value;
            }
        }

        /// <summary>
        /// Shows the <see cref="BalloonToolTip"/> with the specified <see cref="Control"/>.
        /// </summary>
        /// <param name="control">
        /// The <see cref="Control"/> form the <see cref="BalloonToolTip"/> will be displayed.
        /// </param>
        /// <param name="point">
        /// The <see cref="Point"/> at which to show the <see cref="BalloonToolTip"/>, specified
        /// in client coordinates.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="control"/> is <see langword="null"/>.
        /// </exception>
        public void Show(Control control, Point point)
        {
            if (control == null)
                throw new System.ArgumentNullException("control");

            // A tooltip already shown is deactivated and destroyed first, so at most one internal
            // tooltip exists per component.
            if (toolTip != null)
                Hide();

            // While the object initializer runs, the new internal has no native window yet, so its
            // setters only store the values. CreateWindow and Show then apply them.
            toolTip = new BalloonToolTipInternal(control)
                          {
                              Title = title,
                              Text = text,
                              BackColor = backColor,
                              ForeColor = foreColor,
                              Location = point,
                          };

            // Show may draw nothing when the control's root window is not the active window.
            // toolTip stays assigned even then, so Hide still cleans it up.
            toolTip.Show();
        }

        /// <summary>
        /// Hides the current, if any, <see cref="BalloonToolTip"/>.
        /// </summary>
        public void Hide()
        {
            if (toolTip == null)
                return;

            // Deactivate and remove the tool before destroying the native window. Nulling the
            // field afterwards makes later setters cache only.
            toolTip.Hide();
            toolTip.Dispose();
            toolTip = null;
        }

        #region Component

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="BalloonToolTip"/> and
        /// optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources;
        /// <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true. The native window is destroyed
            // directly, without the Hide step.
            if (disposing && toolTip != null)
            {
                toolTip.Dispose();
                toolTip = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region BalloonToolTipInternal

        /// <summary>
        /// Ties one control to one native tooltip window. It keeps its own copies of every setting
        /// so they can be reapplied when the native window is recreated.
        /// </summary>
        private sealed class BalloonToolTipInternal
            : System.IDisposable
        {
            private readonly Control control;
            /// <summary>
            /// The form whose HandleCreated, HandleDestroyed and ParentChanged events are watched.
            /// It is null while no native window exists.
            /// </summary>
            private Control topLevelControl;
            private Point location;
            /// <summary>
            /// The wrapper object exists from construction, but its native handle exists only
            /// between CreateWindow and DestroyWindow.
            /// </summary>
            private readonly BalloonToolTipWindow window = new BalloonToolTipWindow();
            private string text = string.Empty;
            private string title = string.Empty;
            private Color foreColor = SystemColors.InfoText;
            private Color backColor = SystemColors.Info;

            #region BalloonToolTipInternal(Control control)

            public BalloonToolTipInternal(Control control)
            {
                this.control = control;
            }

            #endregion

            #region Control Control { get; }

            public Control Control
            {
                get { return control; }
            }

            #endregion

            #region string Title { get; set; }

            public string Title
            {
                get
                {
                    return title;
                }
                set
                {
                    title = value;

                    if (!IsWindowCreated)
                        return;

                    // Only a title change is followed by Refresh (TTM_UPDATE), which makes the
                    // visible balloon redraw with the new title.
                    window.SetTitle(value);
                    window.Refresh();
                }
            }

            #endregion

            #region string Text { get; set; }

            public string Text
            {
                get
                {
                    return text;
                }
                set
                {
                    text = value;

                    if (!IsWindowCreated)
                        return;

                    // Updates the text of the tool keyed by the control's handle. It only takes
                    // effect once Show has added that tool.
                    window.SetText(control, value);
                }
            }

            #endregion

            #region Color ForeColor { get; set; }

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

            #endregion

            #region Color BackColor { get; set; }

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

            #endregion

            #region Point Location { get; set; }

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

            #endregion

            #region bool IsWindowCreated { get; }

            /// <summary>
            /// True exactly while the native tooltip handle is non-zero, and every setter and Hide
            /// check it.
            /// </summary>
            private bool IsWindowCreated
            {
                get { return window.IsHandleCreated; }
            }

            #endregion

            #region void Dispose()

            public void Dispose()
            {
                DestroyWindow();
            }

            #endregion

            #region void Hide()

            /// <summary>
            /// After deactivation the tool is deleted, so the next Show finds HasTool false and
            /// adds it again with the current text.
            /// </summary>
            public void Hide()
            {
                if (!IsWindowCreated)
                    return;

                window.SetIsActive(control, false);
                window.RemoveTool(control);
            }

            #endregion

            #region void Show()

            public void Show()
            {
                // The native window is created on first Show, or again after a handle loss has
                // destroyed it.
                if (!IsWindowCreated)
                    CreateWindow();

                // GA_ROOT gives the control's root window. Reading control.Handle makes WinForms
                // create the control's handle if it does not exist yet.
                var topLevelWindow = Interop.UnsafeNativeMethods.GetAncestor(new System.Runtime.InteropServices.HandleRef(control, control.Handle), Interop.GetAncestor_gaFlags.GA_ROOT);
                var activeWindow = Controls.Interop.UnsafeNativeMethods.GetActiveWindow();

                // The balloon appears only while the control's root window is the active window.
                // Otherwise Show returns with the native window created but no tool added.
                if (topLevelWindow != activeWindow)
                    return;

                // The tool is keyed by the control's handle and added once with the cached text. A
                // tool that is already there keeps its text, which the Text setter updates.
                if (!window.HasTool(control))
                    window.AddTool(control, text);

                // Position is sent, as screen coordinates, before tracking is switched on, so the
                // balloon starts at the requested client point.
                window.SetLocation(control, location);
                window.SetIsActive(control, true);
            }

            #endregion

            #region void CreateWindow()

            private void CreateWindow()
            {
                if (IsWindowCreated)
                    return;

                // The top-level control is cached so its events can be unhooked later, even if
                // control.TopLevelControl changes meanwhile.
                topLevelControl = control.TopLevelControl;

                // Asking the top-level control to create itself lets its handle serve as the
                // tooltip's parent window. With no top-level control the tooltip gets a zero
                // parent.
                if (topLevelControl != null)
                    topLevelControl.CreateControl();

                // Handlers are hooked before the handle is created, so a later rebuild of the
                // form's handle recreates the tooltip as well.
                AddTopLevelControlEventHandlers();

                // We create the native window even if contents are empty.
                // So the ToolTip toggling will be performed faster later on.
                window.CreateHandle(topLevelControl);
                {
                    // The maximum width is set to the system's largest trackable window width,
                    // which lets the balloon be as wide as its text needs.
                    window.SetMaximumWidth(System.Windows.Forms.SystemInformation.MaxWindowTrackSize.Width);
                    window.SetLocation(control, location);
                    // Text is not sent here. It travels with AddTool in Show, because it belongs
                    // to the tool rather than to the window.
                    window.SetTitle(title);
                    window.SetBackColor(backColor);
                    window.SetForeColor(foreColor);
                }
            }

            #endregion

            #region void RecreateWindow()

            /// <summary>
            /// DestroyWindow also unhooks the handlers and clears topLevelControl. CreateWindow
            /// then hooks whatever control.TopLevelControl is now.
            /// </summary>
            private void RecreateWindow()
            {
                DestroyWindow();
                CreateWindow();
            }

            #endregion

            #region void HandleTopLevelControlHandleCreated(object sender, EventArgs e)

            private void HandleTopLevelControlHandleCreated(object sender, System.EventArgs e)
            {
                // The rebuilt window has no tool and is not active, so the balloon stays hidden
                // until Show runs again.
                RecreateWindow();
            }

            #endregion

            #region void HandleTopLevelControlHandleDestroyed(object sender, EventArgs e)

            private void HandleTopLevelControlHandleDestroyed(object sender, System.EventArgs e)
            {
                // Dropping the tooltip together with its parent's handle means no native window is
                // left pointing at a destroyed parent.
                DestroyWindow();
            }

            #endregion

            #region void HandleTopLevelControlParentChanged(object sender, EventArgs e)

            private void HandleTopLevelControlParentChanged(object sender, System.EventArgs e)
            {
                // Handlers move to the new top-level control, but the existing native window keeps
                // its old parent until it is recreated.
                RemoveTopLevelControlEventHandlers();
                topLevelControl = control.TopLevelControl;
                AddTopLevelControlEventHandlers();
            }

            #endregion

            #region void AddTopLevelControlEventHandlers()

            private void AddTopLevelControlEventHandlers()
            {
                if (topLevelControl == null)
                    return;

                topLevelControl.HandleCreated += HandleTopLevelControlHandleCreated;
                topLevelControl.HandleDestroyed += HandleTopLevelControlHandleDestroyed;
                topLevelControl.ParentChanged += HandleTopLevelControlParentChanged;
            }

            #endregion

            #region void RemoveTopLevelControlEventHandlers()

            private void RemoveTopLevelControlEventHandlers()
            {
                if (topLevelControl == null)
                    return;

                topLevelControl.HandleCreated -= HandleTopLevelControlHandleCreated;
                topLevelControl.HandleDestroyed -= HandleTopLevelControlHandleDestroyed;
                topLevelControl.ParentChanged -= HandleTopLevelControlParentChanged;
            }

            #endregion

            #region void DestroyWindow()

            private void DestroyWindow()
            {
                // With no native window, the handlers and topLevelControl are left as they are.
                if (!IsWindowCreated)
                    return;

                RemoveTopLevelControlEventHandlers();
                topLevelControl = null;
                window.DestroyHandle();
            }

            #endregion

            #region BalloonToolTipWindow

            /// <summary>
            /// Owns the native tooltip handle. Each public method builds the needed arguments and
            /// sends one tooltip message to Handle.
            /// </summary>
            private sealed class BalloonToolTipWindow
                : System.IDisposable
            {
                private readonly BalloonToolTipNativeWindow internalWindow;

                public BalloonToolTipWindow()
                {
                    internalWindow = new BalloonToolTipNativeWindow(this);
                }

                #region nint Handle { get; }

                [System.ComponentModel.Browsable(false)]
                public System.IntPtr Handle
                {
                    get { return internalWindow.Handle; }
                }

                #endregion

                #region bool IsHandleCreated { get; }

                public bool IsHandleCreated
                {
                    get { return internalWindow.Handle != System.IntPtr.Zero; }
                }

                #endregion

                #region void CreateHandle(IWin32Window parentWindow)

                /// <summary>
                /// The tooltip classes are registered through InitCommonControlsEx before a window
                /// of class "tooltips_class32" is created, since creating that class needs them
                /// registered first.
                /// </summary>
                public void CreateHandle(System.Windows.Forms.IWin32Window parentWindow)
                {
                    var icex = new Controls.Interop.INITCOMMONCONTROLSEX();
                    icex.dwSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Controls.Interop.INITCOMMONCONTROLSEX));
                    icex.dwICC = Controls.Interop.INITCOMMONCONTROLSEX_dwICC.ICC_TAB_CLASSES;
                    Controls.Interop.UnsafeNativeMethods.InitCommonControlsEx(ref icex);

                    var createParams = new System.Windows.Forms.CreateParams();
                    createParams.ClassName = "tooltips_class32";
                    // TTS_ALWAYSTIP shows the tip even when its owner is inactive, TTS_BALLOON
                    // gives the balloon shape, and TTS_CLOSE adds a close button.
                    createParams.Style
                        = (int)(Controls.Interop.TOOLTIP_WINDOW_STYLES.TTS_ALWAYSTIP
                        | Controls.Interop.TOOLTIP_WINDOW_STYLES.TTS_BALLOON
                        | Controls.Interop.TOOLTIP_WINDOW_STYLES.TTS_CLOSE);
                    createParams.Parent = parentWindow != null
                                              ? parentWindow.Handle
                                              : System.IntPtr.Zero;

                    internalWindow.CreateHandle(createParams);

                    // With SWP_NOSIZE, SWP_NOMOVE and SWP_NOACTIVATE, this call only changes
                    // z-order, placing the tooltip as not topmost.
                    Controls.Interop.UnsafeNativeMethods.SetWindowPos(new System.Runtime.InteropServices.HandleRef(this, this.Handle), new System.Runtime.InteropServices.HandleRef(null, Interop.NativeConstants.HWND_NOTOPMOST), 0, 0, 0, 0,
                        Controls.Interop.SetWindowPos_uFlags.SWP_NOSIZE
                        | Controls.Interop.SetWindowPos_uFlags.SWP_NOMOVE
                        | Controls.Interop.SetWindowPos_uFlags.SWP_NOACTIVATE
                    );
                }

                #endregion

                #region void AddTool(IWin32Window toolWindow)

                public void AddTool(System.Windows.Forms.IWin32Window toolWindow)
                {
                    AddTool(toolWindow, null);
                }

                #endregion

                #region void AddTool(IWin32Window toolWindow, string text)

                /// <summary>
                /// TTF_IDISHWND makes uId a window handle, and TTF_TRACK makes the tip show only
                /// where TTM_TRACKPOSITION puts it. HasTool, RemoveTool, SetText and SetIsActive
                /// find the tool by this same hwnd/uId pair.
                /// </summary>
                public void AddTool(System.Windows.Forms.IWin32Window toolWindow, string text)
                {
                    var info = new Controls.Interop.TOOLINFO();

                    info.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Controls.Interop.TOOLINFO));
                    info.hwnd = toolWindow.Handle;
                    info.uId = toolWindow.Handle;
                    info.uFlags
                        = Controls.Interop.TOOLINFO_uFlags.TTF_IDISHWND
                        | Controls.Interop.TOOLINFO_uFlags.TTF_TRACK;
                    info.hinst = System.IntPtr.Zero;
                    info.lpszText = text;
                    
                    Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                        Controls.Interop.TTM.TTM_ADDTOOLW, System.IntPtr.Zero, ref info);
                }

                #endregion

                #region bool HasTool(IWin32Window toolWindow)

                public bool HasTool(System.Windows.Forms.IWin32Window toolWindow)
                {
                    var info = new Controls.Interop.TOOLINFO();

                    info.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Controls.Interop.TOOLINFO));
                    info.hwnd = toolWindow.Handle;
                    info.uId = toolWindow.Handle;

                    var result = Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                        Controls.Interop.TTM.TTM_GETTOOLINFOW, System.IntPtr.Zero, ref info);

                    // TTM_GETTOOLINFOW returns non-zero when a tool with this hwnd/uId pair
                    // exists.
                    return result != System.IntPtr.Zero;
                }

                #endregion

                #region void RemoveTool(IWin32Window toolWindow)

                public void RemoveTool(System.Windows.Forms.IWin32Window toolWindow)
                {
                    var info = new Controls.Interop.TOOLINFO();

                    info.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Controls.Interop.TOOLINFO));
                    info.hwnd = toolWindow.Handle;
                    info.uId = toolWindow.Handle;

                    Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                        Controls.Interop.TTM.TTM_DELTOOLW, System.IntPtr.Zero, ref info);
                }

                #endregion

                #region void Refresh()

                public void Refresh()
                {
                    Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                        Controls.Interop.TTM.TTM_UPDATE, System.IntPtr.Zero, System.IntPtr.Zero);
                }

                #endregion

                #region void SetBackColor(Color color)

                public void SetBackColor(Color color)
                {
                    // ToWin32 turns the colour into a Win32 colour int, which goes in wParam
                    // through the int-wParam SendMessage overload.
                    var backColor = System.Drawing.ColorTranslator.ToWin32(color);

                    Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                        Controls.Interop.TTM.TTM_SETTIPBKCOLOR, backColor, System.IntPtr.Zero);
                }

                #endregion

                #region void SetForeColor(Color color)

                public void SetForeColor(Color color)
                {
                    var foreColor = System.Drawing.ColorTranslator.ToWin32(color);

                    Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                        Controls.Interop.TTM.TTM_SETTIPTEXTCOLOR, foreColor, System.IntPtr.Zero);
                }

                #endregion

                #region void SetLocation(IWin32Window toolWindow, Point location)

                public void SetLocation(System.Windows.Forms.IWin32Window toolWindow, Point location)
                {
                    var point = new Controls.Interop.POINT();

                    point.x = location.X;
                    point.y = location.Y;
                    Controls.Interop.UnsafeNativeMethods.ClientToScreen(new System.Runtime.InteropServices.HandleRef(toolWindow, toolWindow.Handle), ref point);

                    // lParam packs screen x into the low 16 bits and y into the high 16 bits. The
                    // point (300, 200) becomes (200 << 16) | 300 = 13107500.
                    Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                        Controls.Interop.TTM.TTM_TRACKPOSITION, System.IntPtr.Zero, new System.IntPtr((((point.y << 16) | (point.x & 0xFFFF)))));
                }

                #endregion

                #region void SetText(IWin32Window toolWindow, string text)

                public void SetText(System.Windows.Forms.IWin32Window toolWindow, string text)
                {
                    var info = new Controls.Interop.TOOLINFO();

                    info.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Controls.Interop.TOOLINFO));
                    info.hwnd = toolWindow.Handle;
                    info.uId = toolWindow.Handle;
                    info.lpszText = text;

                    Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                        Controls.Interop.TTM.TTM_UPDATETIPTEXTW, System.IntPtr.Zero, ref info);
                }

                #endregion

                #region void SetTitle(string title)

                public void SetTitle(string title)
                {
                    // wParam zero asks for no title icon. The title string is marshalled through
                    // the string lParam overload.
                    Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                        Controls.Interop.TTM.TTM_SETTITLE, System.IntPtr.Zero, title);
                }

                #endregion

                #region void SetIsActive(IWin32Window toolWindow, bool isActive)

                public void SetIsActive(System.Windows.Forms.IWin32Window toolWindow, bool isActive)
                {
                    var info = new Controls.Interop.TOOLINFO();
                    info.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Controls.Interop.TOOLINFO));
                    info.hwnd = toolWindow.Handle;
                    info.uId = toolWindow.Handle;
                    // Convert.ToInt32 gives 1 for true and 0 for false, the values
                    // TTM_TRACKACTIVATE expects in wParam.
                    var active = System.Convert.ToInt32(isActive);

                    Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                        Controls.Interop.TTM.TTM_TRACKACTIVATE, new System.IntPtr(active), ref info);
                }

                #endregion

                #region void SetMaximumWidth(int width)

                public void SetMaximumWidth(int width)
                {
                    Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                        Controls.Interop.TTM.TTM_SETMAXTIPWIDTH, System.IntPtr.Zero, width);
                }

                #endregion

                #region void DestroyHandle()

                public void DestroyHandle()
                {
                    internalWindow.DestroyHandle();
                }

                #endregion

                #region void Dispose()

                public void Dispose()
                {
                    if (IsHandleCreated)
                        DestroyHandle();
                }

                #endregion

                #region void WndProc(ref Message m)

                /// <summary>
                /// Left and right clicks on the balloon pop it through TTM_POP and are not passed
                /// on. All other messages go to default processing.
                /// </summary>
                private void WndProc(ref System.Windows.Forms.Message m)
                {
                    switch (m.Msg)
                    {
                        case Controls.Interop.NativeMethodsCT.WM_LBUTTONDOWN:
                        case Controls.Interop.NativeMethodsCT.WM_RBUTTONDOWN:
                            Controls.Interop.UnsafeNativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(this, this.Handle),
                                Controls.Interop.TTM.TTM_POP, System.IntPtr.Zero, null);
                            break;

                        default:
                            internalWindow.DefWndProc(ref m);
                            break;
                    }
                }

                #endregion

                #region BalloonToolTipNativeWindow

                /// <summary>
                /// A NativeWindow subclass that sends every message to the owner's WndProc. This
                /// lets the owner intercept clicks and still call DefWndProc for the rest.
                /// </summary>
                private sealed class BalloonToolTipNativeWindow
                    : System.Windows.Forms.NativeWindow
                {
                    private readonly BalloonToolTipWindow owner;

                    public BalloonToolTipNativeWindow(BalloonToolTipWindow owner)
                    {
                        this.owner = owner;
                    }

                    protected override void WndProc(ref System.Windows.Forms.Message m)
                    {
                        owner.WndProc(ref m);
                    }
                }

                #endregion
            }

            #endregion
        }

        #endregion
    }
}
