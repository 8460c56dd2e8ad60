/*
 * Lets outside code reach a control's protected SetStyle and GetStyle through an implementing
 * control.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public interface IControlStyleBag
    {
        void SetStyle(ControlStyles flag, bool value);
        bool GetStyle(ControlStyles flag);
    }
}
