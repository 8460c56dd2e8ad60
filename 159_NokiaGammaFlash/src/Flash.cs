using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Nokia.Gamma.Diagnostics;

namespace Nokia.Gamma.Flash
{
    /// <summary>
    /// This class provides API for invoking Fastboot flash.
    /// </summary>
    public class Flash : IFlash
    {
        /// <summary>
        /// Maps each accepted file type to the fastboot partition it is written to. Two header
        /// types share a target: both Oemsbl types go to tz and both Emcappsboot types to rpm, so
        /// those partitions are written twice. An unknown type makes SetFlashFiles throw
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, string> fileTypeToPartition = new Dictionary<string, string>
        {
            { "8X25QcsblhdCfgdata", "sbl1" },
            { "8X25Qcsbl", "sbl3" },
            { "8X25Fat", "modem" },
            { "8X25Oemsblhd", "tz" },
            { "8X25Oemsbl", "tz" },
            { "8X25Emcappsboothd", "rpm" },
            { "8X25Emcappsboot", "rpm" },
            { "8X25Boot", "boot" },
            { "8X25Recovery", "recovery" },
            { "8X25Persist", "persist" },
            { "8X25System", "system" },
            { "8X25Cache", "cache" },
            { "8X25Userdata", "userdata" },
            { "8X25Udisk", "mdm" },
            { "8X25Variant", "variant" },
            { "8X25Preload", "preload" }
        };

        /// <summary>
        /// Flash order per file type, ascending. It must hold the same keys as fileTypeToPartition,
        /// since SetFlashFiles looks a type up in both. Variant comes before Cache here, unlike its
        /// place in the partition map.
        /// </summary>
        private readonly Dictionary<string, int> fileTypeOrder = new Dictionary<string, int>
        {
            { "8X25QcsblhdCfgdata", 1 },
            { "8X25Qcsbl", 2 },
            { "8X25Fat", 3 },
            { "8X25Oemsblhd", 4 },
            { "8X25Oemsbl", 5 },
            { "8X25Emcappsboothd", 6 },
            { "8X25Emcappsboot", 7 },
            { "8X25Boot", 8 },
            { "8X25Recovery", 9 },
            { "8X25Persist", 10 },
            { "8X25System", 11 },
            { "8X25Variant", 12 },
            { "8X25Cache", 13 },
            { "8X25Userdata", 14 },
            { "8X25Udisk", 15 },
            { "8X25Preload", 16 }
        };

        /// <summary>
        /// Each entry is (file path, partition, order). Stays null until a SetFlashFiles method
        /// runs, so Program throws on it before that.
        /// </summary>
        private List<Tuple<string, string, int>> filesToFlash;

        private EventHandler<FlashProgressEventArgs> progressEvent;

        private ProcessStartInfo fastbootProcessStartInfo;

        /// <summary>
        /// Hold percentage value for GUI application. 
        /// </summary>
        private double percent;

        /// <summary>
        /// Set from the error-reading thread and never reset except by Initialize, so once an error
        /// is seen every later Program or Restart on this instance throws after its first command.
        /// </summary>
        private bool errorReceived;

        /// <summary>
        /// The progress event is invoked after some critical operations inside Flash API.
        /// This event also contains progress status text and percentage value.
        /// </summary>
        public event EventHandler<FlashProgressEventArgs> Progress
        {
            // Lock-free subscribe: retry the combine until no other thread swapped the delegate in
            // between.
            add
            {
                EventHandler<FlashProgressEventArgs> handler2;
                EventHandler<FlashProgressEventArgs> comparand = this.progressEvent;
                do
                {
                    handler2 = comparand;
                    EventHandler<FlashProgressEventArgs> handler3 = (EventHandler<FlashProgressEventArgs>) Delegate.Combine(handler2, value);
                    // Succeeds only if progressEvent still equals the snapshot; otherwise the
                    // fresh value is returned and the loop retries with it.
                    comparand = Interlocked.CompareExchange<EventHandler<FlashProgressEventArgs>>(ref this.progressEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
            // Same compare-and-swap loop as add, using Delegate.Remove.
            remove
            {
                EventHandler<FlashProgressEventArgs> handler2;
                EventHandler<FlashProgressEventArgs> comparand = this.progressEvent;
                do
                {
                    handler2 = comparand;
                    EventHandler<FlashProgressEventArgs> handler3 = (EventHandler<FlashProgressEventArgs>) Delegate.Remove(handler2, value);
                    comparand = Interlocked.CompareExchange<EventHandler<FlashProgressEventArgs>>(ref this.progressEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
        }

        /// <summary>
        /// Initializes the specified fastboot path.
        /// </summary>
        /// <param name="fastbootPath">The fastboot path.</param>
        public void Initialize(string fastbootPath)
        {
            // Only stderr is redirected here because fastboot reports flash progress and errors
            // there. ScanFastbootDevice later turns on stdout redirection on this shared object,
            // and it stays on.
            this.fastbootProcessStartInfo = new ProcessStartInfo
            {
                FileName = fastbootPath,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardError = true
            };
            this.errorReceived = false;
            this.percent = 0;
            Tracer<Flash>.WriteInformation("Flash initialized. Fastboot path: {0}.", fastbootPath);
        }

        /// <summary>
        /// Sets files to flash by a list of tuple. A tuple consists of file path and file type.
        /// </summary>
        /// <param name="filePathsWithFileTypes">
        /// The image file paths with file type.
        /// e.g { (string) filePath,  (string) fileType }
        /// Valid file types: { "8X25QcsblhdCfgdata", "8X25Qcsbl", "8X25Fat", "8X25Oemsblhd", "8X25Oemsbl", "8X25Emcappsboothd", "8X25Emcappsboot", "8X25Boot", "8X25Recovery", "8X25Persist", "8X25System", "8X25Cache", "8X25Userdata", "8X25Udisk", "8X25Variant", "8X25Preload" }
        /// </param>
        public void SetFlashFiles(ICollection<Tuple<string, string>> filePathsWithFileTypes)
        {
            this.filesToFlash = new List<Tuple<string, string, int>>();
            foreach (Tuple<string, string> filePathWithFileType in filePathsWithFileTypes)
            {
                // Throws KeyNotFoundException for a file type missing from either dictionary;
                // entries already added remain in a list that is then discarded.
                this.filesToFlash.Add(new Tuple<string, string, int>(filePathWithFileType.Item1, this.fileTypeToPartition[filePathWithFileType.Item2], this.fileTypeOrder[filePathWithFileType.Item2]));
                Tracer<Flash>.WriteInformation("Set flashfile {0} with type {1}", filePathWithFileType.Item1, filePathWithFileType.Item2);
            }

            // OrderBy is a stable sort, so two files of the same type keep their input order.
            this.filesToFlash = this.filesToFlash.OrderBy(o => o.Item3).ToList();
            this.OnProgress("Files are set to flash.");
        }

        /// <summary>
        /// Sets files to flash by a list of tuple. A tuple consists of file path and partition.
        /// </summary>
        /// <param name="filePathsWithPartition">
        /// The image file paths with partition.
        /// e.g { (string) filePath,  (string) partition }
        /// Valid partitions: Partition names, i.e., boot, recovery, system, etc.
        /// </param>
        public void SetFlashFilesWithPartitions(ICollection<Tuple<string, string>> filePathsWithPartition)
        {
            this.filesToFlash = new List<Tuple<string, string, int>>();

            // Order is just input position, 1-based, so files are flashed in the order given.
            int counter = 1;

            foreach (Tuple<string, string> filePathWithPartition in filePathsWithPartition)
            {
                this.filesToFlash.Add(new Tuple<string, string, int>(filePathWithPartition.Item1, filePathWithPartition.Item2, counter));
                 Tracer<Flash>.WriteInformation("Set flashfile {0} with type {1}", filePathWithPartition.Item1, filePathWithPartition.Item2);
                counter++;
            }
            
            this.OnProgress("Files are set to flash.");
        }

        /// <summary>
        /// Programs (flashes) the device.
        /// If multiple devices are connected to computer, then use parameter "serialNumber" to specify the target device.
        /// </summary>
        /// <param name="serialNumber">(optional) The serial number of the device to flash.</param>
        public void Program(string serialNumber = null)
        {
            this.percent = 0;
            // Drops trailing NUL characters so the serial matches the text fastboot prints.
            serialNumber = TrimSerialNumber(serialNumber);
            // Waits up to 10 seconds for the device before starting.
            if (!this.ScanFastbootDevice(10000, serialNumber))
            {
                throw new FlashException("Device not found");
            }

            // One Process object is reused for every file; the error handler is attached once
            // only.
            var errorProcess = new Process();
            errorProcess.ErrorDataReceived += this.OnFastbootErrorDataReceived;
          
            for (int i = 0; i < this.filesToFlash.Count; i++)
            {
                Tuple<string, string, int> fileToFlash = this.filesToFlash[i];
                // Percentage reached before this file, e.g. 4 files gives 0, 25, 50, 75; 100 is
                // never reported here.
                this.percent =  ((double) i/this.filesToFlash.Count)*100;
                string commandArgs = "flash";
                if (!string.IsNullOrEmpty(serialNumber))
                {
                    // -s must come before the flash command for fastboot to target one device.
                    commandArgs = string.Format("-s {0} {1}", QuoteArgument(serialNumber), commandArgs);
                }

                commandArgs = string.Format("{0} {1} {2}", commandArgs, QuoteArgument(fileToFlash.Item2), QuoteArgument(fileToFlash.Item1));
                this.OnProgress("Executing command: " + commandArgs);
                this.fastbootProcessStartInfo.Arguments = commandArgs;
                errorProcess.StartInfo = this.fastbootProcessStartInfo;
                errorProcess.Start();
                // Async stderr reading must start after Start and be cancelled after exit so the
                // same Process can be started again for the next file.
                errorProcess.BeginErrorReadLine();
                errorProcess.WaitForExit();
                errorProcess.CancelErrorRead();
                // Stops at the first failed file; later partitions are not written.
                if (this.errorReceived)
                {
                    throw new FlashException("Error occured during flashing!");
                }
            }
        }

        /// <summary>
        /// Instructs the device to boot normally. 
        /// If multiple devices are connected to computer, then use parameter "serialNumber" to specify the target device.
        /// </summary>
        /// <param name="serialNumber">(optional) The serial number of the device to flash.</param>
        public void Restart(string serialNumber = null)
        {
            this.percent = 0;
            serialNumber = TrimSerialNumber(serialNumber);
            if (!this.ScanFastbootDevice(10000, serialNumber))
            {
                throw new FlashException("Device not found");
            }

            var process = new Process();
            string commandArgs = "reboot";
            if (!string.IsNullOrEmpty(serialNumber))
            {
                commandArgs = string.Format("-s {0} {1}", QuoteArgument(serialNumber), commandArgs);
            }

            Tracer<Flash>.WriteInformation("Executing command: {0}", commandArgs);
            this.fastbootProcessStartInfo.Arguments = commandArgs;
            // Fixed midpoint, since reboot gives no finer progress.
            this.percent = 50;
            this.OnProgress("Reboot device");
            process.StartInfo = this.fastbootProcessStartInfo;   
            process.ErrorDataReceived += this.OnFastbootErrorDataReceived;
            process.Start();
            process.BeginErrorReadLine();
            process.WaitForExit();
            process.CancelErrorRead();
            if (this.errorReceived)
            {
                throw new FlashException("Error occured during reboot!");
            }

            this.percent = 100;
            this.OnProgress("Reboot sent.");
        }

        /// <summary>
        /// Scans the fastboot device.
        /// </summary>
        /// <param name="serialNumber">(optional) The serial number of the device to scan.</param>
        /// <param name="timeout">(optional) Specifies the time in milliseconds. 
        /// If timeout value is 0, it performs a single scan for fastboot device and returns.</param>
        /// <returns>
        /// TRUE if fastboot device with serialNumber is found, FALSE if not found or timeout occurs.
        /// </returns>
        public bool ScanFastbootDevice(int timeout, string serialNumber = null)
        {
            serialNumber = TrimSerialNumber(serialNumber);
            try
            {
                var sw = new Stopwatch();
                sw.Start();
                // With timeout 0 the do-while still runs exactly one scan.
                if (timeout != 0)
                {
                    this.OnProgress("Scanning for devices in fastboot mode. Timeout: " + timeout + "ms");
                }
                else
                {
                    this.OnProgress("Check if there is a device in fastboot mode.");
                }

                do
                {
                    var process = new Process();
                    this.fastbootProcessStartInfo.Arguments = "devices";
                    this.fastbootProcessStartInfo.RedirectStandardOutput = true;
                    process.StartInfo = this.fastbootProcessStartInfo;
                    process.Start();
                    // Reads all stdout before WaitForExit so a full output pipe cannot block the
                    // child.
                    string result = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();

                    if (!string.IsNullOrEmpty(result))
                    {
                        // Splits lines and the serial/state columns into separate tokens so the
                        // serial can be matched exactly.
                        string[] output = result.Replace('\n', '\t').Replace('\r', '\t').Split('\t');

                        // If serial number is specified, check that fastboot device's list contains specified serial number.
                        if (!string.IsNullOrEmpty(serialNumber) && output.Contains(serialNumber) 
                            // No serial number was specified, so any listed device is accepted.
                            || string.IsNullOrEmpty(serialNumber))
                        {
                            Tracer<Flash>.WriteInformation("Found device: " + result);
                            this.OnProgress("Found device: " + result);
                            return true;
                        }
                    }
                }
                while (sw.ElapsedMilliseconds < timeout && timeout != 0);

                this.OnProgress("Failed to detect device");
                return false;
            }
            catch (Exception ex)
            {
                Tracer<Flash>.WriteError(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Null and empty are returned unchanged.
        /// </summary>
        private static string TrimSerialNumber(string serialNumber)
        {
            if (!string.IsNullOrEmpty(serialNumber))
            {
                serialNumber = serialNumber.TrimEnd('\0');
            }

            return serialNumber;
        }

        private static string QuoteArgument(string value)
        {
            value = value ?? string.Empty;
            // Doubles backslashes before each quote and escapes the quote, following the Windows
            // command-line parsing rules.
            value = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they do not escape the closing quote added
            // below.
            value = Regex.Replace(value, @"(\\+)$", @"$1$1");
            return "\"" + value + "\"";
        }

        private void OnProgress(string statusTxt)
        {
            Tracer<Flash>.WriteInformation(statusTxt);
            // Copying the delegate to a local first would avoid a race with a concurrent
            // unsubscribe between the check and the call.
            if (this.progressEvent != null)
            {
                // The cast truncates the fraction, e.g. 66.67 becomes 66.
                this.progressEvent(this, new FlashProgressEventArgs(statusTxt, (byte) this.percent));
            }
        }

        // Executed in an arbitrary thread.
        private void OnFastbootErrorDataReceived(object sender, DataReceivedEventArgs args)
        {
            if (!string.IsNullOrEmpty(args.Data))
            {
                this.OnProgress(args.Data);
                // Lines starting with "error" or "FAILED" mark a failure; matching is
                // ordinal-sensitive to case under the current culture.
                if (args.Data.StartsWith("error") || args.Data.StartsWith("FAILED"))
                {
                    this.errorReceived = true;
                }
            }
        }
    }
}
