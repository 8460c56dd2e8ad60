/*
 * Runs an external updater as a hidden child process and blocks until it exits. Meanwhile a
 * separate thread raises a cycling progress message every 1.2 seconds. Standard output lines go to
 * the trace log, while error lines are read and dropped. The exitThread flag, set in the finally
 * block, stops the notifier, which is then joined before the handlers are detached. Afterwards, a
 * log file left in the working directory is deleted.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    internal class ZuneUpdater : IZuneUpdater
    {
        /// <summary>
        /// Cycles from 1 to 4 and sets how many dots end the progress message.
        /// </summary>
        private int numberOfDots = 1;
        private bool exitThread = false;

        public event EventHandler<ZuneUpdaterProgressChangedEventArgs> ProgressChanged;

        public void Update(string updaterName, string flasherName, string flashFileName)
        {
            using (Process process = new Process())
            {
                process.EnableRaisingEvents = true;

                process.StartInfo.FileName = updaterName;
                // Quotes both paths: flasher a.exe and file b.ffu give "a.exe" /ffu "b.ffu".
                process.StartInfo.Arguments = "\"" + flasherName + "\" /ffu \"" + flashFileName + "\"";

                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;

                // Both streams are redirected so that BeginOutputReadLine and BeginErrorReadLine
                // can read them asynchronously through the handlers.
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.OutputDataReceived += HandleOutputDataReceived;
                process.ErrorDataReceived += HandleErrorReceived;

                // Started before the process, and it keeps running until exitThread is set.
                Thread notification = new Thread(NotificationMethod);
                notification.Start();

                try
                {
                    process.Start();
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    process.WaitForExit();
                }
                finally
                {
                    // Set in finally so the notifier also stops if Start or WaitForExit throws;
                    // Join can wait for up to one 1.2 s sleep.
                    exitThread = true;
                    notification.Join();

                    process.OutputDataReceived -= HandleOutputDataReceived;
                    process.ErrorDataReceived -= HandleErrorReceived;
                }
            }

            //Delete updatewp.log if it still exists
            try
            {
                // A relative path, resolved against the current working directory. A failed delete
                // is traced, not thrown.
                string updateWPLog = "Updatewp.log";
                if (File.Exists(updateWPLog))
                {
                    File.Delete(updateWPLog);
                }
            }
            catch (Exception e)
            {
                Tracer<ZuneUpdater>.WriteError(e, "Cannot delete log from update process.");
            }
        }

        /// <summary>
        /// Runs on its own thread, so ProgressChanged handlers are called on that thread, not on
        /// the thread that called Update.
        /// </summary>
        private void NotificationMethod()
        {
            while (!exitThread)
            {
                Thread.Sleep(1200);
                // Steps 1, 2, 3, 4 and back to 1, since with 4 the expression (4 % 4) + 1 gives 1.
                numberOfDots = (numberOfDots % 4) + 1;

                string message = "Preparing Nokia flashing";
                for (int i = 0; i < numberOfDots; i++)
                {
                    message = message + ".";
                }
                // Pads with spaces to four characters after the text, for example two dots plus
                // two spaces, so the message length stays the same.
                for (int i = numberOfDots; i < 4; i++)
                {
                    message = message + " ";
                }

                // The percentage is fixed at 1; only the text changes.
                OnProgressChanged(new ZuneUpdaterProgressChangedEventArgs(1, message, null));
            }
        }

        private void OnProgressChanged(ZuneUpdaterProgressChangedEventArgs args)
        {
            // Copies the delegate so that a handler removed between the null check and the call
            // cannot cause a null invocation.
            EventHandler<ZuneUpdaterProgressChangedEventArgs> handler = ProgressChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void HandleErrorReceived(object sender, DataReceivedEventArgs e)
        {
        }

        private void HandleOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Data is null when the stream ends, and empty lines are skipped.
            if (!String.IsNullOrEmpty(e.Data))
            {
                Tracer<ZuneUpdater>.WriteInformation(e.Data);
            }
        }
    }
}
