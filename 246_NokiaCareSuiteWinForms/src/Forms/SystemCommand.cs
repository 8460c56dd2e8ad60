namespace Nokia.CareSuite.WinForms.Forms
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using Nokia.CareSuite.WinForms.Interop;

    /// <summary>
    /// Represents a command sent to specific window. The system commands all have values of the
    /// form <see cref="F:SC_*"/>, and menu commands associated with window menus are of the same
    /// form.
    /// </summary>
    public sealed class SystemCommand
    {
        private readonly int id;
        private readonly string name;

        /// <summary>
        /// Gets the command identifier.
        /// </summary>
        public int Id
        {
            get
            {
                return this.id;
            }
        }

        /// <summary>
        /// Gets the name of the system command.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemCommand"/> class.
        /// </summary>
        /// <param name="id">
        /// The identifier of the command.
        /// </param>
        /// <param name="name">
        /// The name of the command.
        /// </param>
        /// <exception cref="System.ArgumentNullException"><paramref name="name"/> is <c>null</c>.</exception>
        public SystemCommand(int id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            this.id = id;
            this.name = name;
        }

        private static IntPtr MakeLParam(Control control, Point location)
        {
            Point point = control.PointToScreen(location);
            return PointToLParam(point);
        }

        private static IntPtr PointToLParam(Point point)
        {
            return new IntPtr(point.Y << 16 | (point.X & 0xFFFF));
        }

        /// <summary>
        /// Posts the current command message to the specified window.
        /// </summary>
        /// <param name="control">
        /// The <see cref="T:System.Windows.Forms.Control"/> to send the message to.
        /// </param>
        /// <returns>
        /// If the function succeeds, the return value is <b>true</b>. If the function fails, the
        /// return value is <b>false</b>.
        /// </returns>
        public bool Post(Control control)
        {
            return this.PostInternal(control, Point.Empty, false);
        }

        /// <summary>
        /// Posts the current command message with the specified shortcut to the specified window.
        /// </summary>
        /// <param name="control">
        /// The <see cref="T:System.Windows.Forms.Control"/> to send the message to.
        /// </param>
        /// <param name="location">
        /// The x- or y-coordinate of a corner of the window. The low-order word of this parameter
        /// specifies the x-coordinate of the corner, and the high-order word specifies the
        /// y-coordinate. This parameter is used only if the uCmd parameter is SC_MOVE or SC_SIZE,
        /// and can be ignored in all other cases.
        /// </param>
        /// <returns>
        /// If the function succeeds, the return value is <b>true</b>. If the function fails, the
        /// return value is <b>false</b>.
        /// </returns>
        public bool Post(Control control, Point location)
        {
            return this.PostInternal(control, location, true);
        }

        private bool PostInternal(Control control, Point location, bool useLocation)
        {
            VerifyControl(control);

            IntPtr lParam = useLocation ? MakeLParam(control, location) : IntPtr.Zero;
            return this.PostMessage(control, lParam);
        }

        private bool PostMessage(Control control, IntPtr lParam)
        {
            return SafeNativeMethods.PostMessage(new HandleRef(control, control.Handle), SafeNativeMethods.WM_SYSCOMMAND, new IntPtr(this.id), lParam);
        }

        /// <summary>
        /// Sends the current command message to a window or windows.
        /// </summary>
        /// <param name="control">
        /// The <see cref="T:System.Windows.Forms.Control"/> to send the message to.
        /// </param>
        /// <returns>
        /// <b>true</b> if the window returned zero after processing the message; otherwise, <b>false</b>.
        /// </returns>
        public bool Send(Control control)
        {
            return this.SendInternal(control, Point.Empty, false);
        }

        /// <summary>
        /// Sends the current command message with the specified shortcut to a window or windows.
        /// </summary>
        /// <param name="control">
        /// The <see cref="T:System.Windows.Forms.Control"/> to send the message to.
        /// </param>
        /// <param name="location">
        /// The x- or y-coordinate of a corner of the window. The low-order word of this parameter
        /// specifies the x-coordinate of the corner, and the high-order word specifies the
        /// y-coordinate. This parameter is used only if the uCmd parameter is SC_MOVE or SC_SIZE,
        /// and can be ignored in all other cases.
        /// </param>
        /// <returns>
        /// <b>true</b> if the window returned zero after processing the message; otherwise, <b>false</b>.
        /// </returns>
        public bool Send(Control control, Point location)
        {
            return this.SendInternal(control, location, true);
        }

        private bool SendInternal(Control control, Point location, bool useLocation)
        {
            VerifyControl(control);

            IntPtr lParam = useLocation ? MakeLParam(control, location) : IntPtr.Zero;
            return this.SendMessage(control, lParam);
        }

        private bool SendMessage(Control control, IntPtr lParam)
        {
            IntPtr result = SafeNativeMethods.SendMessage(new HandleRef(control, control.Handle), SafeNativeMethods.WM_SYSCOMMAND, new IntPtr(this.id), lParam);
            return result == IntPtr.Zero;
        }

        private static void VerifyControl(Control control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            if (!control.IsHandleCreated)
            {
                throw new InvalidOperationException("Window handle is not valid.");
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:SystemCommand"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:SystemCommand"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return this.name;
        }
    }
}
