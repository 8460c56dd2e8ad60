/*
 * Declares a get and set pair holding one FuseMediaConfiguration; IDeviceScanModel inherits it.
 */
namespace FuseUINext
{
    public interface IMediaConfigurationContext
    {
        void SetConfiguration(FuseMediaConfiguration configuration);

        FuseMediaConfiguration GetConfiguration();
    }
}
