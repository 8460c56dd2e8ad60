/*
 * The emergency download of a Delta Gemini phone as the plug-ins use it (EmergencyDownload
 * implements it; its factory hands it out).
 */
namespace Nokia.Delta.Gemini.EmergencyDownload
{
    using System;
    using System.Collections.Generic;

    using Nokia.Delta.Connectivity;

    /// <summary>
    /// Emergency download (Sahara and Firehose) to a phone in emergency download mode.
    /// </summary>
    public interface IEmergencyDownload : IDisposable
    {
        event EventHandler<EmergencyDownloadProgressEventArgs> Progress;

        void Initialize(Connection deltaConnection);

        void UnInitialize();

        void SetFiles(IEnumerable<Tuple<string, string>> files);

        void SetToFirehoseMode();

        DownloadResult Download();

        void Restart(uint delay = 0);

        void PowerOff(uint delay = 0);

        void ErasePartition(string partitionName);

        void EraseArea(int startSector, int numPartitionSectors, int sectorSize);
    }
}
