/*
 * Puts thread pool queuing, registry value reads and file stream opening behind one interface, so
 * implementations can be substituted.
 */
namespace Nokia.CareSuite.PlugIns.SirrahRecovery
{
    /// <summary>
    /// Encapsulates access to system.  
    /// </summary>
    interface ISystem
    {
        void QueueUserWorkItem(System.Threading.WaitCallback waitCallback);
        string GetRegistryValue(string registryKey, string registryValue);
        System.IO.Stream GetFileStream(string path);
    }
}
