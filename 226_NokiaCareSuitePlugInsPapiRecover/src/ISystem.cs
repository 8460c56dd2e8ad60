/*
 * Wraps thread pool queuing, registry reads and file opening; RecoveryDialogPresenter's internal
 * constructor accepts it.
 */
using System.Threading;
using System.IO;

namespace Nokia.CareSuite.PlugIns.PapiRecovery
{
    internal interface ISystem
    {
        void QueueUserWorkItem(WaitCallback waitCallback);

        string GetRegistryValue(string registryKey, string registryValue);

        Stream GetFileStream(string path);
    }
}
