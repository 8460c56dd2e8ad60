/*
 * Puts thread-pool queuing, registry reads and opening file streams behind one interface, so
 * callers reach these system operations only through it.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRecovery
{
    using System.IO;
    using System.Threading;

    internal interface ISystem
    {
        void QueueUserWorkItem(WaitCallback waitCallback);

        string GetRegistryValue(string registryKey, string registryValue);

        Stream GetFileStream(string path);
    }
}
