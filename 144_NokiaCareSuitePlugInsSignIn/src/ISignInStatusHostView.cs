/*
 * A window-backed view whose status area takes a control and hands it back typed as the requested
 * control type.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SignIn
{
    internal interface ISignInStatusHostView : IWin32Window
    {
        void SetStatusControl(System.Windows.Forms.Control control);
        T GetStatusControl<T>() where T : Control;
    }
}
