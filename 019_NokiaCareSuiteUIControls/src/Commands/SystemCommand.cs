/*
 * Wraps one window system-command id with a display name and delivers it to a control's window as
 * a system-command message. Every Post or Send overload first goes through VerifyControl. It then
 * may turn a client point into packed screen coordinates for lParam, and finally posts the message
 * (queued, returning at once) or sends it (waiting for the window to handle it). Without a point,
 * lParam is zero.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.UI.Controls.Commands
{
    public sealed class SystemCommand
    {
        private readonly int id;
        private readonly string name;

        /// <summary>
        /// Any id is accepted; only a null name is rejected.
        /// </summary>
        public SystemCommand(int id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            this.id = id;
            this.name = name;
        }

        public int Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }        

        public bool Post(Control control)
        {
            return PostInternal(control, Point.Empty, false);
        }

        public bool Post(Control control, Point location)
        {
            return PostInternal(control, location, true);
        }
        
        public bool Send(Control control)
        {
            return SendInternal(control, Point.Empty, false);
        }

        public bool Send(Control control, Point location)
        {
            return SendInternal(control, location, true);
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// The point is relative to the control, so it is converted to screen coordinates before
        /// packing.
        /// </summary>
        private static IntPtr MakeLParam(Control control, Point location)
        {                                              
            Point screenCoords = control.PointToScreen(location);
            return PointToLParam(screenCoords);
        }

        /// <summary>
        /// Y goes into the high 16 bits and X into the low 16 bits; X=10, Y=20 gives 20*65536+10 =
        /// 1310730. Masking X stops a negative X from setting the high word.
        /// </summary>
        private static IntPtr PointToLParam(Point point)
        {            
            return new IntPtr((point.Y << 16) | (point.X & 0xFFFF));
        }     

        /// <summary>
        /// Rejecting a control with no handle means the later read of control.Handle never forces
        /// the handle to be created.
        /// </summary>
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

        private bool PostInternal(Control control, Point location, bool useLocation)
        {
            VerifyControl(control);

            IntPtr lParam = useLocation ? MakeLParam(control, location) : IntPtr.Zero;
            return PostMessage(control, lParam);
        }

        private bool PostMessage(Control control, IntPtr lParam)
        {
            HandleRef handle = new HandleRef(control, control.Handle);
            return SafeNativeMethods.PostMessage(handle, NativeMethods.WM_SYSCOMMAND, new IntPtr(this.id), lParam);
        }        

        private bool SendInternal(Control control, Point location, bool useLocation)
        {
            VerifyControl(control);

            IntPtr lParam = useLocation ? MakeLParam(control, location) : IntPtr.Zero;            
            return SendMessage(control, lParam);
        }

        private bool SendMessage(Control control, IntPtr lParam)
        {
            HandleRef handle = new HandleRef(control, control.Handle);
            IntPtr result = SafeNativeMethods.SendMessage(handle, NativeMethods.WM_SYSCOMMAND, new IntPtr(this.id), lParam);            
            // This is true only when the window's handler returned zero; the Post path instead
            // reports whether the message was queued.
            return result == IntPtr.Zero;
        }
    }
}
