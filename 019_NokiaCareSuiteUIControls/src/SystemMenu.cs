/*
 * Shows a window's system menu at a point inside a control, then carries out the chosen item by
 * posting it back to that control as a system command.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public class SystemMenu
    {
        public static void Show(Control control, Point clientLocation)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            if (!control.IsHandleCreated || !control.Visible)
            {
                throw new InvalidOperationException("System menu cannot be shown on an invisible control.");
            }

            HandleRef controlHandle = new HandleRef(control, control.Handle);

            IntPtr systemMenuHandle = SafeNativeMethods.GetSystemMenu(controlHandle, false);                        
            Point screenLocation = control.PointToScreen(clientLocation);
            // With the return-command flag, the call returns the chosen item's id instead of
            // notifying the window, and zero when the menu is dismissed; that is why zero is
            // skipped below.
            IntPtr selectedItem = SafeNativeMethods.TrackPopupMenuEx(new HandleRef(null, systemMenuHandle), 
                TrackPopupMenuFlags.TPM_RETURNCMD, screenLocation.X, screenLocation.Y, controlHandle, IntPtr.Zero);

            if (selectedItem != IntPtr.Zero)
            {
                SafeNativeMethods.PostMessage(controlHandle, NativeMethods.WM_SYSCOMMAND, selectedItem, IntPtr.Zero);
            }
        }
    }
}
