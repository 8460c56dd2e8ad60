/*
 * Declares starting a task that downloads a URI to a named file and reports progress as long
 * values.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Nokia.CareSuite.Downloads
{
    public interface IFileDownloadTaskFactory
    {
        Task StartNew(Uri uri, string fileName, CancellationToken cancellationToken, IProgress<long> progress);
    }
}
