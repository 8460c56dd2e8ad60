/*
 * Drives a device through emergency download. A Sahara transfer first sends the file tagged
 * "Firehose", and after a pause Firehose commands program, patch, erase or restart the device.
 * Initialize, which builds both protocol objects on the shared connection, and SetFiles, which
 * stores the (type, path) pairs that operations look up by type, must run before the operations
 * that need them. Each public operation wraps any failure in EmergencyDownloadException. Progress
 * uses one Percentage window: each step moves the window, and Firehose's own 0–100 reports are
 * scaled into the current window before being raised to subscribers.
 */
namespace Nokia.Delta.Lyra.EmergencyDownload
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using Nokia.Delta.Connectivity;
    using Nokia.Delta.Diagnostics;

    /// <summary>
    /// Firehose programming returns this and the class passes it through unchanged. ToString
    /// prints, for example, "DownloadResult {FileCount=3, TotalBytes=1024, Speed=12.35,
    /// TotalTime=00:00:04}": the doubled braces become literal ones and Speed is rounded to two
    /// decimals.
    /// </summary>
    public struct DownloadResult
    {
        public int FileCount { get; set; }
        public long TotalBytes { get; set; }
        public double Speed { get; set; }
        public TimeSpan TotalTime { get; set; }

        public override String ToString()
        {
            return string.Format("{0} {{FileCount={1}, TotalBytes={2}, Speed={3:f2}, TotalTime={4}}}",
                                 GetType().Name, FileCount, TotalBytes, Speed, TotalTime);
        }
    }

    public class EmergencyDownload : IEmergencyDownload, IDisposable
    {
        private readonly TimeSpan defaultTimeout = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Pause after the Sahara transfer so that the Firehose loader has started before the first
        /// Firehose command is sent.
        /// </summary>
        private readonly TimeSpan waitBetweenSaharaAndFirehose = TimeSpan.FromMilliseconds(1500);
        private Sahara sahara;
        private Firehose firehose;
        private Connection connection;
        /// <summary>
        /// Holds (file type, file path) pairs, looked up by the types "Firehose", "RawProgram" and
        /// "Patch". It is null until SetFiles runs.
        /// </summary>
        private List<Tuple<string, string>> edFiles;
        /// <summary>
        /// A mutable struct held in a field, so calls on it change this instance in place. Current
        /// is the last reported percentage and Next is the top of the window that Firehose progress
        /// is scaled into.
        /// </summary>
        private Percentage percentage;

        protected EmergencyDownload()
        {
        }

        public event EventHandler<EmergencyDownloadProgressEventArgs> Progress;

        /// <summary>
        /// Creates an instance of EmergencyDownload.
        /// </summary>
        /// <returns>
        /// The reference to an instance of EmergencyDownload.
        /// </returns>
        public static IEmergencyDownload CreateInstance()
        {
            return new EmergencyDownload();
        }

        /// <summary>
        /// Must run before any other operation: it builds Sahara and Firehose on the one connection
        /// and subscribes to Firehose progress.
        /// </summary>
        public void Initialize(Connection deltaConnection)
        {
            Tracer<EmergencyDownload>.WriteInformation("Initialize");
            connection = deltaConnection;
            sahara = new Sahara(connection);
            firehose = new Firehose(connection);
            firehose.Initialize();
            firehose.Progress += FirehoseOnProgress;
            percentage = new Percentage();
        }

        /// <summary>
        /// Only unhooks the progress handler; the protocol objects stay alive until Dispose.
        /// </summary>
        public void UnInitialize()
        {
            if (firehose != null)
            {
                firehose.Progress -= FirehoseOnProgress;
            }
        }

        public void SetFiles(IEnumerable<Tuple<string, string>> files)
        {
            Tracer<EmergencyDownload>.WriteInformation("Set files for flashing");
            // Copied to a list, so later lookups see a fixed set even if the caller's sequence is
            // lazy or changes afterwards.
            edFiles = files.ToList();
        }

        public void SetToFirehoseMode()
        {
            // Window trace: SetNextPercentage(0) reports 0, (60) reports 0, (70) reports 60, and
            // the two (100) calls report 70 and then 100.
            percentage.SetPercentage(0, 0);
            OnProgress(new EmergencyDownloadProgressEventArgs("Set device to firehose mode",
                                                              percentage.SetNextPercentage(0)));
            // Checked before the try, so a missing Firehose file is reported with its own message
            // rather than as a Sahara failure.
            CheckFilePresence("Firehose");
            try
            {
                OnProgress(new EmergencyDownloadProgressEventArgs("Send sahara image",
                                                                  percentage.SetNextPercentage(60)));
                // Single throws if the type appears twice; because it runs inside the try, that
                // becomes the generic Sahara-failure exception.
                string firehoseFilePath = edFiles.Single(file => file.Item1 == "Firehose").Item2;
                sahara.Download(firehoseFilePath);
            }
            catch (SaharaException ex)
            {
                throw new EmergencyDownloadException("Failed using Sahara protocol", ex);
            }
            catch (Exception ex)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Sahara protocol", ex);
            }
            OnProgress(new EmergencyDownloadProgressEventArgs("Sahara image sent", percentage.SetNextPercentage(70)));
            Tracer<EmergencyDownload>.WriteInformation(string.Format("Wait {0} ms for firehose start",
                                                                     waitBetweenSaharaAndFirehose.TotalMilliseconds));
            Thread.Sleep(waitBetweenSaharaAndFirehose);
            try
            {
                // Nop is the first Firehose command, so a loader that did not start shows up here
                // as "Firehose protocol is not available".
                firehose.Nop();
                OnProgress(new EmergencyDownloadProgressEventArgs("Configure Firehose",
                                                                  percentage.SetNextPercentage(100)));
                firehose.Configure(0, false, false, false, 0, 0x00c000, "8x23", "eMMC");
            }
            catch (FirehoseException ex)
            {
                throw new EmergencyDownloadException("Firehose protocol is not available", ex);
            }
            catch (Exception ex)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Firehose protocol", ex);
            }
            OnProgress(
                new EmergencyDownloadProgressEventArgs("Communication established with firehose protocol",
                                                       percentage.SetNextPercentage(100)));
        }

        public DownloadResult Download()
        {
            CheckFilePresence("RawProgram");
            // The patch file is optional. Its absence is detected through the exception
            // CheckFilePresence throws, which still writes the message to the error trace.
            bool isPatchPresent = true;
            try
            {
                CheckFilePresence("Patch");
            }
            catch (EmergencyDownloadException)
            {
                isPatchPresent = false;
            }
            // Window trace with a patch: the first report gives 10, "Send files" reports 10 with
            // Firehose progress scaled into 10–90, "Send patch" reports 90 with 90–100, and the
            // finish reports 100. Without a patch, programming fills 10–100.
            percentage.SetPercentage(0, 10);
            OnProgress(new EmergencyDownloadProgressEventArgs("Download files to device", percentage.SetNextPercentage(10)));
            DownloadResult fileTransferSpeed;
            try
            {
                if(isPatchPresent)
                {
                    OnProgress(new EmergencyDownloadProgressEventArgs("Send files",
                                                                  percentage.SetNextPercentage(90)));
                }
                else
                {
                    OnProgress(new EmergencyDownloadProgressEventArgs("Send files",
                                                                  percentage.SetNextPercentage(100)));
                }
                // Program receives every set file, not only the raw program entries.
                fileTransferSpeed = firehose.Program(edFiles);
                if(isPatchPresent)
                {
                    OnProgress(new EmergencyDownloadProgressEventArgs("Send patch",
                                                                      percentage.SetNextPercentage(100)));
                    var filePath = edFiles.Single(file => file.Item1 == "Patch").Item2;
                    firehose.Patch(filePath);
                }
            }
            catch (FirehoseException ex)
            {
                throw new EmergencyDownloadException("Failed using Firehose protocol", ex);
            }
            catch (Exception ex)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Firehose protocol", ex);
            }
            OnProgress(new EmergencyDownloadProgressEventArgs("Download finished",
                                                              percentage.SetNextPercentage(100)));
            return fileTransferSpeed;
        }

        /// <summary>
        /// Reports 0 and 100 directly without moving the window, so any Firehose progress raised
        /// during the restart is scaled by whatever window the previous operation left.
        /// </summary>
        public void Restart(uint delay = 0)
        {
            OnProgress(new EmergencyDownloadProgressEventArgs("Restart device", 0));
            try
            {
                firehose.Restart(delay);
            }
            catch (FirehoseException ex)
            {
                throw new EmergencyDownloadException("Failed to restart device", ex);
            }
            catch (Exception ex)
            {
                throw new EmergencyDownloadException("Failed by not handled exception to restart device", ex);
            }
            OnProgress(new EmergencyDownloadProgressEventArgs("Done", 100));
        }

        /// <summary>
        /// The partition is located through the RawProgram file. With the window at 0–100, only
        /// Firehose's own reports are raised; this method raises none.
        /// </summary>
        public void ErasePartition(string partitionName)
        {
            CheckFilePresence("RawProgram");
            percentage.SetPercentage(0, 100);
            try
            {
                firehose.ErasePartition(edFiles.Single(file => file.Item1 == "RawProgram").Item2, partitionName);
            }
            catch (FirehoseException ex)
            {
                throw new EmergencyDownloadException("Failed using Firehose protocol", ex);
            }
            catch (Exception ex)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Firehose protocol", ex);
            }
        }

        /// <summary>
        /// Needs no files and raises no progress of its own.
        /// </summary>
        public void EraseAll()
        {
            percentage.SetPercentage(0, 100);
            try
            {
                firehose.EraseAll();
            }
            catch (FirehoseException ex)
            {
                throw new EmergencyDownloadException("Failed using Firehose protocol", ex);
            }
            catch (Exception ex)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Firehose protocol", ex);
            }
        }

        /// <summary>
        /// Writes data into the named partition, located through the RawProgram file, and returns
        /// Firehose's transfer result; Firehose progress maps onto 0–100.
        /// </summary>
        public DownloadResult DownloadPartition(string partitionName, IEnumerable<byte> data)
        {
            CheckFilePresence("RawProgram");
            percentage.SetPercentage(0, 100);
            try
            {
                var result = firehose.Program(partitionName, edFiles.Single(file => file.Item1 == "RawProgram").Item2,
                                              data);
                return result;
            }
            catch (FirehoseException ex)
            {
                throw new EmergencyDownloadException("Failed using Firehose protocol", ex);
            }
            catch (Exception ex)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Firehose protocol", ex);
            }
        }

        public void EraseArea(int startSector, int numPartitionSectors, int sectorSize)
        {
            percentage.SetPercentage(0, 0);
            // Reports 0 and opens the window 0–100 for Firehose's erase progress; the closing
            // report gives 100.
            OnProgress(new EmergencyDownloadProgressEventArgs("Erase area", percentage.SetNextPercentage(100)));

            try
            {
                firehose.EraseArea(startSector, numPartitionSectors, sectorSize);
            }
            catch (FirehoseException ex)
            {
                throw new EmergencyDownloadException("Failed using Firehose protocol", ex);
            }
            catch (Exception ex)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Firehose protocol", ex);
            }

            OnProgress(new EmergencyDownloadProgressEventArgs("Erase area finished", percentage.SetNextPercentage(100)));
        }

        /// <summary>
        /// Uses Sahara rather than Firehose, so it needs Initialize but not SetFiles.
        /// </summary>
        public IEnumerable<byte> ReadPublicId()
        {
            percentage.SetPercentage(0, 100);
                       OnProgress(new EmergencyDownloadProgressEventArgs("Read serial number",
                                                              percentage.SetNextPercentage(100)));
            IEnumerable<byte> result;
            try
            {
                result = sahara.ReadPublicId();
            }
            catch (SaharaException ex)
            {
                throw new EmergencyDownloadException("Failed using Sahara protocol", ex);
            }
            catch (Exception ex)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Sahara protocol", ex);
            }
            OnProgress(new EmergencyDownloadProgressEventArgs("Erase area finished", percentage.SetNextPercentage(100)));
        return result;
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes both protocol objects and nulls them, so a second call does nothing. The
        /// connection passed to Initialize is not disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (sahara != null)
                {
                    sahara.Dispose();
                }
                sahara = null;
                if (firehose != null)
                {
                    firehose.Dispose();
                }
                firehose = null;
            }
        }
        #endregion

        private void OnProgress(EmergencyDownloadProgressEventArgs e)
        {
            Tracer<EmergencyDownload>.WriteInformation("Progress (" + e.ProgressPercentage + "%): " + e.StatusText);
            // The trace line is written even when nobody has subscribed.
            if (Progress != null)
            {
                Progress(this, e);
            }
        }

        /// <summary>
        /// Scales Firehose's 0–100 into the current window. With Current 10 and Next 90, a report
        /// of 33 gives 80 × 0.33 = 26.4, truncated to 26, so 36 is raised with Firehose's status
        /// text.
        /// </summary>
        private void FirehoseOnProgress(object sender, EmergencyDownloadProgressEventArgs e)
        {
            var delta = percentage.Next - percentage.Current;
            delta = (int) (delta*(e.ProgressPercentage/100.0));
            OnProgress(new EmergencyDownloadProgressEventArgs(e.StatusText, percentage.Current + delta));
        }

        private void CheckFilePresence(string fileType)
        {
            // Throws, and so writes an error trace, when no entry has the given type.
            if (!edFiles.Any(file => file.Item1 == fileType))
            {
                throw new EmergencyDownloadException(string.Format("Set files do not contain file with type {0}",
                                                                   fileType));
            }
        }

        private struct Percentage
        {
            public int Current;
            public int Next;

            public void SetPercentage(int current, int next)
            {
                Current = current;
                Next = next;
            }

            /// <summary>
            /// Slides the window: the old Next becomes Current and is returned for reporting, so
            /// each call reports where the previous step ended rather than its own argument.
            /// </summary>
            public int SetNextPercentage(int next)
            {
                Current = Next;
                Next = next;
                return Current;
            }
        }
    }
}
