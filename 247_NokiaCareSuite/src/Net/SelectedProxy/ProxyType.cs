/*
 * Lists the proxy kinds that IProxy.ProxyType can report: system, none or manual.
 */
namespace Nokia.CareSuite.Net.SelectedProxy
{
    public enum ProxyType
    {
        System,
        None,
        Manual
    }
}
