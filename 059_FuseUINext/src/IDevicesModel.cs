namespace FuseUINext
{
    /// <summary>
    /// Model of the devices view.
    /// </summary>
    public interface IDevicesModel
    {
    }
}
