/*
 * Gathers thread-pool queuing, registry value reads and file stream opening behind one interface,
 * so each can be replaced.
 */
using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset
{
    internal interface ISystemHelper
    {
        void QueueUserWorkItem(WaitCallback waitCallback);
        string GetRegistryValue(string registryKey, string registryValue);
        Stream GetFileStream(string path);
    }
}
