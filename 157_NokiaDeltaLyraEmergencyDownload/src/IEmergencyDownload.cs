using System;
using System.Collections.Generic;
using Nokia.Delta.Connectivity;

namespace Nokia.Delta.Lyra.EmergencyDownload
{
    /// <summary>
    /// Interface to use Emergency Download functionality.
    /// </summary>
    public interface IEmergencyDownload : IDisposable
    {
        /// <summary>
        /// Progress notification. e.g. used by the UI to show progress bars, etc.
        /// </summary>
        event EventHandler<EmergencyDownloadProgressEventArgs> Progress;

        /// <summary>
        /// Initializes the specified connection.
        /// </summary>
        /// <param name="deltaConnection">
        /// delta connection object to use.
        /// </param>
        void Initialize(Connection deltaConnection);

        /// <summary>
        /// Set files to be used.
        /// </summary>
        /// <remarks>
        /// The tuple item Item1 should contain the path to the file, while the item2
        /// should contain the path to the deployed file.
        /// </remarks>
        /// <param name="files">
        /// List of files to be used for image download.
        /// </param>
        void SetFiles(IEnumerable<Tuple<string, string>> files);

        /// <summary>
        /// Will setup the Emergency Download handler to be used in GP mode
        /// </summary>
        void SetToFirehoseMode();

        /// <summary>
        /// Starts the download.
        /// </summary>
        /// <returns>The result object.</returns>
        DownloadResult Download();

        /// <summary>
        /// Downloads the partition.
        /// </summary>
        /// <param name="partitionName">Name of the partition.</param>
        /// <param name="data">The data.</param>
        /// <returns>The result object.</returns>
        DownloadResult DownloadPartition(string partitionName, IEnumerable<byte> data);

        /// <summary>
        /// Restarts the Phone with the specified delay.
        /// </summary>
        /// <param name="delay">Device restart delay parameter.</param>
        void Restart(uint delay = 0);

        /// <summary>
        /// Erases the partition.
        /// </summary>
        /// <param name="partitionName">Name of the partition.</param>
        void ErasePartition(string partitionName);

        /// <summary>
        /// Erases the area.
        /// </summary>
        /// <param name="startSector">The start sector.</param>
        /// <param name="numPartitionSectors">Sectors within the erased area.</param>
        /// <param name="sectorSize">Size of the sector.</param>
        void EraseArea(int startSector, int numPartitionSectors, int sectorSize);

        /// <summary>
        /// Erases the all.
        /// </summary>
        void EraseAll();

        /// <summary>
        /// Reads the public id.
        /// </summary>
        /// <returns>Public id from device.</returns>
        IEnumerable<byte> ReadPublicId();

        /// <summary>
        /// Closes up the class
        /// </summary>
        void UnInitialize();
    }
}
