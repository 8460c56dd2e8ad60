/*
 * A tree view that drops every left-button double-click message before the native control or the
 * base class handles it. Double-clicking therefore neither expands nor collapses nodes, and no
 * double-click events are raised for it.
 */
using System.Windows.Forms;
using System;

namespace Nokia.CareSuite.WinForms.Controls {
    /// <summary>
    /// Allows disabling of the Double Click (DblClick, MouseDoubleClick) event on a TreeView control.
    /// This must be used if you don't want the built-in MouseDown processing to expand and collapse TreeNodes.
    /// </summary>
    public class NoDblClickTreeView : TreeView {
        protected override void WndProc(ref Message m) {
            const int WM_LBUTTONDBLCLK = 0x0203;

            // Only the left-button message is matched, so right and middle double-clicks still
            // reach the base class.
            if (m.Msg == WM_LBUTTONDBLCLK) {
                // ignore double click
                return;
            }

            // Otherwise make the call to the base class.
            base.WndProc(ref m);
        }
    }
}
