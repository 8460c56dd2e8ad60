/*
 * Declares the product modes and the operations for switching, querying, powering off and
 * restarting a device.
 */
namespace Nokia.Sirrah.Mode
{
    public enum ProductMode
    {
        Local,
        Normal,
        Flash
    }

    public interface ISirrahMode
    {
        void Initialize();

        void ModeChange(ProductMode targetMode);

        ProductMode ModeQuery();

        void PowerOff();

        void Restart();
    }
}
