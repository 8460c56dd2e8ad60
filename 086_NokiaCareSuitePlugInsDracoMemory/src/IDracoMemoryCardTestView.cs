/*
 * Callbacks through which the model sets the view state, warning text and result label.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.DracoMemoryCardTest
{
    public interface IDracoMemoryCardTestView : IWin32Window
    {
        void SetViewState(ViewState viewState, string warningMessage);

        void SetViewState(ViewState viewState);

        void SetLabel(string readMemoryCardStatus);
    }
}
