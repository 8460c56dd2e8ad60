/*
 * Abstracts thread-pool queuing, registry reads and file opening behind an interface, so callers
 * reach them through ISystem.
 */
using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange
{
    internal interface ISystem
    {
        void QueueUserWorkItem(WaitCallback waitCallback);

        string GetRegistryValue(string registryKey, string registryValue);

        Stream GetFileStream(string path);
    }
}
