using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish.RefurbishDialog
{
    /// <summary>
    /// Compare the com ports available and also wait until the new com port is available or return the newest one.
    /// </summary>
    public class ComPortScanner
    {
        /// <summary>
        /// The time to sleep in milliseconds.
        /// </summary>
        private const int SleepInterval = 100;

        /// <summary>
        /// The com ports available in the beginning.
        /// </summary>
        private readonly IEnumerable<string> comPorts;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComPortScanner"/> class.
        /// </summary>
        public ComPortScanner()
        {
            // This snapshot is taken once, at construction; only ports that appear after it count
            // as new.
            comPorts = SerialPort.GetPortNames();
            Tracer<RefurbishDialogModel>.WriteInformation("Com port available: " + string.Join(", ", comPorts));
        }

        /// <summary>
        /// Gets the thelastest com port in the specified timeout.
        /// </summary>
        /// <param name="timeout">The timeout.</param>
        /// <returns>The number of the com port if created; otherwise -1.</returns>
        public int GetTheLastestComPort(TimeSpan timeout)
        {
            // The port list is polled every SleepInterval ms, so the number of polls is about
            // timeout / 100. A zero or negative timeout returns -1 without polling.
            for (double i = 0; i < timeout.TotalMilliseconds; i += SleepInterval)
            {
                var currentComPorts = SerialPort.GetPortNames();
                // Ports that already existed at construction are removed, so only newly attached
                // ports remain.
                var newComPorts = currentComPorts.Except(comPorts);
                // If several new ports appear at once, only the last one in the list is used.
                string newestComPort = newComPorts.LastOrDefault();
                if (!string.IsNullOrEmpty(newestComPort))
                {
                    return ExtractComNumber(newestComPort);
                }

                Thread.Sleep(SleepInterval);
            }

            return -1;
        }

        /// <summary>
        /// Extracts the com number from the com string.
        /// </summary>
        /// <param name="comName">Name of the com.</param>
        /// <returns>The com number.</returns>
        private static int ExtractComNumber(string comName)
        {
            int number;
            // "COM12" or "com12" gives 12. A name that leaves non-digits once "COM" is removed
            // gives -1, the same value as a timeout.
            if (int.TryParse(comName.ToUpperInvariant().Replace("COM", string.Empty), out number))
            {
                return number;
            }

            return -1;
        }
    }
}
