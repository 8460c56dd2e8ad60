/*
 * Pops up a control's native system menu at a point given in that control's client coordinates. If
 * the user picks an item, the chosen command is posted back to the control's own window rather
 * than handled here.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using Nokia.CareSuite.WinForms.Interop;
using TrackPopupMenuFlags = Nokia.CareSuite.UI.Controls.TrackPopupMenuFlags;

namespace Nokia.CareSuite.WinForms.Forms {
    public class SystemMenu {
        
        public static void Show(Control control, Point clientLocation) {
            if (control == null) {
                throw new ArgumentNullException("control");
            }
            // A created handle and a visible control are both required; this throws instead of
            // forcing handle creation.
            if (!control.IsHandleCreated || !control.Visible) {
                throw new InvalidOperationException("System menu cannot be shown on an invisible control.");
            }
            // Passing false returns the window's current system menu instead of resetting it.
            IntPtr systemMenu = SafeNativeMethods.GetSystemMenu(new HandleRef(control, control.Handle), false);
            // TrackPopupMenuEx expects screen coordinates, so the client point is converted first.
            Point point = control.PointToScreen(clientLocation);
            // TPM_RETURNCMD makes the call return the selected item's id, or zero when the menu is
            // dismissed.
            IntPtr returnValue = SafeNativeMethods.TrackPopupMenuEx(
                new HandleRef(null, systemMenu), 
                TrackPopupMenuFlags.TPM_RETURNCMD, 
                point.X, 
                point.Y, 
                new HandleRef(control, control.Handle), IntPtr.Zero);
            // Posting queues the command asynchronously, after the menu has closed.
            if (returnValue != IntPtr.Zero) {
                SafeNativeMethods.PostMessage(new HandleRef(control, control.Handle), 0x112, returnValue, IntPtr.Zero);
            }
        }
    }
}
