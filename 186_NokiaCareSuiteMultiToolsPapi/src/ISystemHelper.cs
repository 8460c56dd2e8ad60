/*
 * Declares registry, file, thread-pool and sleep operations, plus set and wait pairs for an
 * auto-reset and a manual-reset event, so callers can be given another implementation.
 */
namespace Nokia.CareSuite.MultiTools.Papi
{
    using System.IO;
    using System.Threading;

    internal interface ISystemHelper
    {
        string ReadRegistryKey(string registryPath, string key);

        bool FileExists(string path);

        Stream GetStream(string path);

        void QueueWorkItem(WaitCallback callback, object state);

        void Sleep(int time);

        void SetAutoResetEvent();

        void WaitOneAutoResetEvent();

        void SetManualResetEvent();

        void WaitOneManualResetEvent();
    }
}
