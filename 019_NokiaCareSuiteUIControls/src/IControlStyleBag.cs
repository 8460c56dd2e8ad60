/*
 * Exposes reading and setting ControlStyles flags, which Control keeps protected.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public interface IControlStyleBag
    {
        bool GetStyle(ControlStyles flag);
        void SetStyle(ControlStyles flag, bool value);
    }
}
