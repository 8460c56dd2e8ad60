namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog
{
    using System.Threading;
    using Microsoft.Win32;

    internal sealed class SystemHelper : ISystemHelper
    {
        public void QueueUserWorkItem(WaitCallback callback)
        {
            ThreadPool.QueueUserWorkItem(callback);
        }

        /// <summary>
        /// A string value under HKEY_LOCAL_MACHINE; empty where the installation has not set it.
        /// </summary>
        public string GetRegistryValue(string registryKey, string registryValue)
        {
            return Registry.GetValue(Registry.LocalMachine.Name + "\\" + registryKey, registryValue, null) as string ?? string.Empty;
        }
    }
}
