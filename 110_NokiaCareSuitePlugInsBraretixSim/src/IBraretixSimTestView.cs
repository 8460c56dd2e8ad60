/*
 * Callbacks the model uses to drive the SIM test page: layout state, a warning dialog, and
 * per-slot status text keyed by TsSimSlotNum.
 */
namespace Nokia.CareSuite.PlugIns.BraretixSimTest
{
    using System.Windows.Forms;

    using Nokia.Braretix.Product.Sim;

    /// <summary>
    /// The interface of the SIM test view.
    /// </summary>
    public interface IBraretixSimTestView : IWin32Window
    {
        void SetViewState(ViewState viewState);

        void SetViewState(ViewState viewState, string warningMessage);

        void ShowWarningDialog(string message);

        void SetSimTestStatus(TsSimSlotNum slotNumber, string status);

        void SetSimPresenceStatus(TsSimSlotNum slotNumber, string status);
    }
}
