/*
 * Declares three system operations: queuing thread-pool work, reading a registry value and opening
 * a file stream.
 */
using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange
{
    internal interface ISystem
    {
        void QueueUserWorkItem(WaitCallback waitCallback);

        string GetRegistryValue(string registryKey, string registryValue);

        Stream GetFileStream(string path);
    }
}
