namespace Nokia.CareSuite.Net.SelectedProxy
{
    /// <summary>
    /// Describes the type of proxy
    /// </summary>
    public interface IProxy
    {
        ProxyType ProxyType { get; }
    }
}
