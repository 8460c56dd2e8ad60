namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog
{
    using System.Threading;

    /// <summary>
    /// The system services that the product code change uses: the thread pool and the registry.
    /// </summary>
    internal interface ISystemHelper
    {
        void QueueUserWorkItem(WaitCallback callback);

        string GetRegistryValue(string registryKey, string registryValue);
    }
}
