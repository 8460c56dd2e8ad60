/*
 * View contract: display a product mode string and enable or disable refresh.
 */
namespace Nokia.CareSuite.PlugIns.WezenProductMode
{
    public interface IWezenProductModeView
    {
        void UpdateProductMode(string productMode);

        void SetRefreshButtonEnabledState(bool state);
    }
}
