namespace Nokia.CareSuite.PlugIns.CrashFilesUpload
{
    using System;
    using System.Threading;

    /// <summary>
    /// Interface for uploading crash files.
    /// </summary>
    [CLSCompliant(false)]
    public interface ICrashFilesUpload
    {
        /// <summary>
        /// Upload the crash files.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        void ReadAndUploadCrashFiles(CancellationToken cancellationToken);
    }
}
