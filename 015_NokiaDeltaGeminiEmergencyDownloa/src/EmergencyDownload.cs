/*
 * Drives a device through emergency recovery by pairing a Sahara object, which sends the loader
 * image, with a Firehose object, which then programs, patches, erases, restarts or powers off the
 * device, both over one shared Connection. Initialize must come first, then SetFiles, since every
 * operation looks up the stored list by type tag ("Firehose", "RawProgram", "Patch"). Each
 * operation maps its stages onto 0–100 percent through the shared Percentage field, and
 * FirehoseOnProgress rescales the firehose's own 0–100 reports into the open stage. Every protocol
 * or other failure is rethrown as EmergencyDownloadException.
 */
namespace Nokia.Delta.Gemini.EmergencyDownload
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using Nokia.Delta.Connectivity;
    using Nokia.Delta.Diagnostics;

    /// <summary>
    /// The emergency download.
    /// </summary>
    public class EmergencyDownload : IEmergencyDownload, IDisposable
    {
        /// <summary>
        /// The sahara object.
        /// </summary>
        private Sahara sahara;

        /// <summary>
        /// The firehose object.
        /// </summary>
        private Firehose firehose;

        /// <summary>
        /// The connection that is used.
        /// </summary>
        private Connection connection;

        /// <summary>
        /// The set of files that will be downloaded on PDADD.
        /// </summary>
        private List<Tuple<string, string>> edFiles;

        /// <summary>
        /// The default timeout for serial communication.
        /// </summary>
        private readonly TimeSpan defaultTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// The internal progress structure.
        /// </summary>
        private Percentage percentage;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmergencyDownload"/> class.
        /// </summary>
        protected EmergencyDownload()
        {
        }

        /// <summary>
        /// Progress event.
        /// </summary>
        public event EventHandler<EmergencyDownloadProgressEventArgs> Progress;

        /// <summary>
        /// Creates a new instance of the <see cref="IEmergencyDownload"/> interface.
        /// </summary>
        /// <returns>
        /// A new instance of <see cref="IEmergencyDownload"/>.
        /// </returns>
        public static IEmergencyDownload CreateInstance()
        {
            // The constructor is protected, so outside code obtains instances through this factory
            // or through a subclass.
            return new EmergencyDownload();
        }

        /// <summary>
        /// Initialize emergency download framework.
        /// </summary>
        /// <param name="deltaConnection">
        /// The delta connection that is used.
        /// </param>
        public void Initialize(Connection deltaConnection)
        {
            Tracer<EmergencyDownload>.WriteInformation("Initialize");

            // The connection is only stored and passed to both protocol objects. Dispose never
            // disposes it, so it stays with the caller.
            this.connection = deltaConnection;
            this.sahara = new Sahara(this.connection);
            this.firehose = new Firehose(this.connection);
            // Firehose is initialized before its Progress event is hooked. Only firehose progress
            // is forwarded, so the Sahara download shows no intermediate percentages.
            this.firehose.Initialize();
            this.firehose.Progress += this.FirehoseOnProgress;

            // This resets Current and Next to zero. Percentage is a mutable struct held in a
            // non-readonly field, so the calls on this.percentage change the field itself. Copying
            // it to a local or marking the field readonly would lose every update.
            this.percentage = new Percentage();
        }

        /// <summary>
        /// Uninitialize emergency operations.
        /// </summary>
        public void UnInitialize()
        {
            // This only unsubscribes from firehose progress; the protocol objects stay alive until
            // Dispose.
            if (this.firehose != null)
            {
                this.firehose.Progress -= this.FirehoseOnProgress;
            }
        }

        /// <summary>
        /// Set files for flashing.
        /// </summary>
        /// <param name="files">
        /// Set of <see cref="Tuple{T1,T2}"/> which binds the tuple of two string values
        /// as value1 = file type (Firehose, Patch), value2 = file path.
        /// </param>
        public void SetFiles(IEnumerable<Tuple<string, string>> files)
        {
            Tracer<EmergencyDownload>.WriteInformation("Set files for flashing");
            // The sequence is copied into a list once, so later lookups see a fixed snapshot even
            // if the caller's sequence changes. A null argument makes ToList throw
            // ArgumentNullException.
            this.edFiles = files.ToList();
        }

        /// <summary>
        /// Setup device for emergency download operation.
        /// </summary>
        public void SetToFirehoseMode()
        {
            // Progress trace for this method: SetPercentage(0,0) then SetNextPercentage(0) reports
            // 0. SetNextPercentage(60) reports 0 and opens a 0–60 stage, 70 reports 60, the first
            // 100 reports 70, and the last 100 reports 100. Each call reports the start of the
            // stage it opens.
            this.percentage.SetPercentage(0, 0);
            this.OnProgress(new EmergencyDownloadProgressEventArgs("Set device to firehose mode", this.percentage.SetNextPercentage(0)));
            // The check sits before the try, so a missing loader fails with its own message
            // instead of being wrapped as a Sahara failure.
            this.CheckFilePresence("Firehose");

            try
            {
                this.OnProgress(new EmergencyDownloadProgressEventArgs("Send sahara image", this.percentage.SetNextPercentage(60)));
                // Single throws if the list holds two Firehose entries, even though the presence
                // check passed. That InvalidOperationException is wrapped by the general catch
                // below.
                this.sahara.Download(this.edFiles.Single(file => file.Item1 == "Firehose").Item2);
            }
            catch (SaharaException saharaException)
            {
                throw new EmergencyDownloadException("Failed using Sahara protocol", saharaException);
            }
            catch (Exception exception)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Sahara protocol", exception);
            }

            this.OnProgress(new EmergencyDownloadProgressEventArgs("Sahara image sent", this.percentage.SetNextPercentage(70)));
            Tracer<EmergencyDownload>.WriteInformation("Wait 500ms for firehose start");
            // The pause gives the loader time to start after the Sahara transfer, before the first
            // firehose command is sent.
            Thread.Sleep(500);

            try
            {
                // Nop is the first check that firehose answers. If it fails, the protocol is
                // reported as not available.
                this.firehose.Nop();
                this.OnProgress(new EmergencyDownloadProgressEventArgs("Configure Firehose", this.percentage.SetNextPercentage(100)));
                // Configure runs only after Nop succeeds, so a silent device is never configured.
                this.firehose.Configure(0, false, false, false, 0, 49152, "8x10", "eMMC");
            }
            catch (FirehoseException firehoseException)
            {
                throw new EmergencyDownloadException("Firehose protocol is not available", firehoseException);
            }
            catch (Exception exception)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Firehose protocol", exception);
            }

            this.OnProgress(new EmergencyDownloadProgressEventArgs("Communication established with firehose protocol", this.percentage.SetNextPercentage(100)));
        }

        /// <summary>
        /// Download set files on device.
        /// Before file downloaded the Set file operation must be performed.
        /// </summary>
        public DownloadResult Download()
        {
            // RawProgram is required, and its absence throws at once. The patch is optional and is
            // probed by catching the same exception, whose constructor still writes an error
            // trace.
            this.CheckFilePresence("RawProgram");

            bool existPatch = true;

            try
            {
                this.CheckFilePresence("Patch");
            }
            catch (EmergencyDownloadException)
            {
                existPatch = false;
            }

            // Trace with a patch: SetPercentage(0,10) then SetNextPercentage(10) reports 10.
            // SetNextPercentage(90) reports 10 and maps Program progress onto 10–90.
            // SetNextPercentage(100) reports 90 and maps patch progress onto 90–100, and the last
            // call reports 100.
            this.percentage.SetPercentage(0, 10);
            this.OnProgress(new EmergencyDownloadProgressEventArgs("Download files to device", this.percentage.SetNextPercentage(10)));
            DownloadResult result;

            try
            {
               this.OnProgress(new EmergencyDownloadProgressEventArgs("Send files", this.percentage.SetNextPercentage(90)));
               // The whole list, with all its type tags, is passed to Program. The DownloadResult
               // returned here becomes this method's result, and the patch step adds nothing to
               // it.
               result = this.firehose.Program(this.edFiles);

               if (existPatch)
               {
                   this.OnProgress(new EmergencyDownloadProgressEventArgs("Send patch", this.percentage.SetNextPercentage(100)));
                   // A duplicate Patch entry makes Single throw after programming has already
                   // finished; the general catch wraps that exception.
                   this.firehose.Patch(this.edFiles.Single(file => file.Item1 == "Patch").Item2);
               }
           }
           catch (FirehoseException firehoseException)
           {
               throw new EmergencyDownloadException("Failed using Firehose protocol", firehoseException);
           }
           catch (Exception exception)
           {
               throw new EmergencyDownloadException("Failed by not handled exception using Firehose protocol", exception);
           }

            this.OnProgress(new EmergencyDownloadProgressEventArgs("Download finished", this.percentage.SetNextPercentage(100)));

            return result;
        }

        /// <summary>
        /// Restart the system on delay position.
        /// </summary>
        /// <param name="delay">
        /// Delay in seconds.
        /// </param>
        public void Restart(uint delay = 0)
        {
            // Restart and PowerOff report fixed values of 0 and 100 and do not touch the
            // Percentage field.
            this.OnProgress(new EmergencyDownloadProgressEventArgs("Restart device", 0));

            try
            {
                this.firehose.Restart(delay);
            }
            catch (FirehoseException firehoseException)
            {
                throw new EmergencyDownloadException("Failed to restart device", firehoseException);
            }
            catch (Exception exception)
            {
               throw new EmergencyDownloadException("Failed by not handled exception to restart device", exception);
            }

            this.OnProgress(new EmergencyDownloadProgressEventArgs("Done", 100));
        }

       /// <summary>
       /// Power off the system on delay position.
       /// </summary>
       /// <param name="delay">
       /// Delay in seconds.
       /// </param>
       public void PowerOff(uint delay = 0)
       {
           this.OnProgress(new EmergencyDownloadProgressEventArgs("Power off device", 0));

           try
           {
               this.firehose.PowerOff(delay);
           }
           catch (FirehoseException firehoseException)
           {
               throw new EmergencyDownloadException("Failed to power off device", firehoseException);
           }
           catch (Exception exception)
           {
              throw new EmergencyDownloadException("Failed by not handled exception to power off device", exception);
           }

           this.OnProgress(new EmergencyDownloadProgressEventArgs("Done", 100));
       }

        /// <summary>
        /// Erase partition.
        /// </summary>
        /// <param name="partitionName">
        /// The partition name which should be erased.
        /// </param>
        public void ErasePartition(string partitionName)
        {
            // The RawProgram file path is passed along with the partition name, so it must be set
            // even for an erase.
            this.CheckFilePresence("RawProgram");

            // No progress is raised directly here. With Current 0 and Next 100, firehose reports
            // pass through unchanged, so a report of 40 stays 40.
            this.percentage.SetPercentage(0, 100);

            try
            {
                this.firehose.ErasePartition(this.edFiles.Single(file => file.Item1 == "RawProgram").Item2, partitionName);
            }
            catch (FirehoseException firehoseException)
            {
                throw new EmergencyDownloadException("Failed using Firehose protocol", firehoseException);
            }
            catch (Exception exception)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Firehose protocol", exception);
            }
        }

        /// <summary>
        /// Erase a block of storage media
        /// </summary>
        /// <param name="startSector">
        /// First erased sector
        /// </param>
        /// <param name="numPartitionSectors">
        /// Number of sectors to be erased
        /// </param>
        /// <param name="sectorSize">
        /// Sector size in bytes (normally 512)
        /// </param>
        public void EraseArea(int startSector, int numPartitionSectors, int sectorSize)
        {
            this.percentage.SetPercentage(0, 100);
            // SetNextPercentage(100) makes Current and Next both 100, so this reports 100 at the
            // start. Any firehose progress during the erase computes 100 + 0 = 100.
            this.OnProgress(new EmergencyDownloadProgressEventArgs("Erase area", this.percentage.SetNextPercentage(100)));

            try
            {
                // The sector arguments go to firehose without any checks here.
                this.firehose.EraseArea(startSector, numPartitionSectors, sectorSize);
            }
            catch (FirehoseException firehoseException)
            {
                throw new EmergencyDownloadException("Failed using Firehose protocol", firehoseException);
            }
            catch (Exception exception)
            {
                throw new EmergencyDownloadException("Failed by not handled exception using Firehose protocol", exception);
            }

            this.OnProgress(new EmergencyDownloadProgressEventArgs("Erase area finished", this.percentage.SetNextPercentage(100)));
        }

        /// <summary>
        /// Dispose the resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the resources.
        /// </summary>
        /// <param name="disposing">
        /// The disposing flag.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the managed protocol objects are released. Both references are set to null, so
            // a second Dispose call skips them.
            if (disposing)
            {
                if (this.sahara != null)
                {
                    this.sahara.Dispose();
                }

                this.sahara = null;

                if (this.firehose != null)
                {
                    this.firehose.Dispose();
                }

                this.firehose = null;
            }
        }


        /// <summary>
        /// Notify the Progress delegate.
        /// </summary>
        /// <param name="e">The <see cref="Nokia.Delta.Gemini.EmergencyDownload.EmergencyDownloadProgressEventArgs"/> instance containing the event data.</param>
        private void OnProgress(EmergencyDownloadProgressEventArgs e)
        {
            // Every report is traced, whether or not anyone subscribes.
            Tracer<EmergencyDownload>.WriteInformation("Progress (" + e.ProgressPercentage + "%): " + e.StatusText);

            if (this.Progress != null)
            {
                this.Progress(this, e);
            }
        }

        /// <summary>
        /// Notify the firehose progress.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Nokia.Delta.Gemini.EmergencyDownload.EmergencyDownloadProgressEventArgs"/> instance containing the event data.</param>
        private void FirehoseOnProgress(object sender, EmergencyDownloadProgressEventArgs e)
        {
            // This scales the firehose's own 0–100 into the open stage. With Current 10 and Next
            // 90, a report of 33 gives 80 × 0.33 = 26.4, truncated to 26, so subscribers see 36.
            int percentageDifference = this.percentage.Next - this.percentage.Current;
            percentageDifference = (int)(percentageDifference * (e.ProgressPercentage / 100d));
            // The firehose status text is kept; only the percentage is rescaled.
            this.OnProgress(new EmergencyDownloadProgressEventArgs(e.StatusText, this.percentage.Current + percentageDifference));
        }

        /// <summary>
        /// Check file presence.
        /// </summary>
        /// <param name="fileType">
        /// Type of file to be verified.
        /// </param>
        private void CheckFilePresence(string fileType)
        {
            // Type tags are compared with ordinal, case-sensitive equality, so "patch" would not
            // match "Patch". Any only proves that at least one entry exists, not exactly one.
            if (!this.edFiles.Any(file => file.Item1 == fileType))
            {
                throw new EmergencyDownloadException(string.Format("Set files do not contain file with type {0}", fileType));
            }
        }

        /// <summary>
        /// The internal percentage structure.
        /// </summary>
        private struct Percentage
        {
            /// <summary>
            /// The current percentage.
            /// </summary>
            public int Current;

            /// <summary>
            /// The next percentage.
            /// </summary>
            public int Next;

            /// <summary>
            /// Change the current and next percentage value.
            /// </summary>
            /// <param name="current">
            /// The current percentage value.
            /// </param>
            /// <param name="next">
            /// The next percentage value.
            /// </param>
            public void SetPercentage(int current, int next)
            {
                // This opens a new span without reporting anything; callers follow it with
                // SetNextPercentage to get the value to report.
                this.Current = current;
                this.Next = next;
            }

            /// <summary>
            /// Set next percentage as current and the next percentage value.
            /// </summary>
            /// <param name="next">
            /// The next percentage value.
            /// </param>
            /// <returns>
            /// The original value of current percentage value.
            /// </returns>
            public int SetNextPercentage(int next)
            {
                // The previous target moves into Current and is returned, so the reported value is
                // where the new stage begins. For example, after SetPercentage(0,10),
                // SetNextPercentage(90) returns 10 and leaves Next at 90.
                this.Current = this.Next;
                this.Next = next;

                return this.Current;
            }
        }
    }
}
