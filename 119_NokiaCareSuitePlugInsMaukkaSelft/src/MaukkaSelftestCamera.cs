/*
 * Runs a camera interface check by sending two AT commands over the base class connection and
 * joining their replies into a detail string. Run clears details first, so DetailedResult shows
 * only the latest run. The test passes only when the product is ready and connected and both
 * replies report Ok.
 */
using System;
using System.Threading;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Fuse.Messages;
using Nokia.Sirrah.Connectivity.At;

namespace Nokia.CareSuite.PlugIns.MaukkaSelftest
{
    /// <summary>
    /// Represents the camera interface test.
    /// </summary>
    public class MaukkaSelftestCamera : MaukkaSelftestBase
    {
        /// <summary>
        /// The test result.
        /// </summary>
        private string details;

        /// <summary>
        /// Initializes a new instance of the <see cref="MaukkaSelftestCamera" /> class.
        /// </summary>
        /// <param name="sirrahAt">Sirrah At.</param>
        [CLSCompliant(false)]
        public MaukkaSelftestCamera(ISirrahAt sirrahAt)
            : base(sirrahAt)
        {
            // Starting empty means DetailedResult never returns null before the first Run.
            details = string.Empty;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get
            {
                return "ST_CAMERA_IF_TEST";
            }
        }

        /// <summary>
        /// Gets the detailed result.
        /// </summary>
        public override string DetailedResult
        {
            get
            {
                return details;
            }
        }

        /// <summary>
        /// Runs the test.
        /// </summary>
        public override MaukkaTestStatus Run()
        {
            details = string.Empty;
            // If either check fails, no command is sent and Run returns Error with empty details.
            if ((SirrahAt.GetState().IsReady) && (SirrahAt.GetState().IsProductConnected))
            {
                // Get main cam id
                ISirrahAtConnectivity atConnectivity = SirrahAt.GetAtConnectivity();
                AtMessage atMessageObject = new AtMessage("AT+ECMFP=0");

                // Waits up to five seconds for the reply, which is wrapped in a new AtMessage so
                // its Status and AtCommand can be read.
                AtMessage idResponseMessageObject = new AtMessage(atConnectivity.SendAndReceive(atMessageObject, new TimeSpan(0, 0, 5)));
                Thread.Sleep(100);

                // Get main cam ber
                atMessageObject = new AtMessage("AT+ECMFP=1");
                AtMessage berResponseMessageObject = new AtMessage(atConnectivity.SendAndReceive(atMessageObject, new TimeSpan(0, 0, 5)));
                if ((idResponseMessageObject.Status == AtStatus.Ok) && (berResponseMessageObject.Status == AtStatus.Ok))
                {
                    // Parse details
                    string[] splitted = idResponseMessageObject.AtCommand.Split(new char[] { ':', '\r' });
                    if (splitted.Length > 3)
                    {
                        details = "ID=" + splitted[2];
                    }

                    splitted = berResponseMessageObject.AtCommand.Split(new char[] { ':', '\r' });
                    if (splitted.Length > 3)
                    {
                        // Appends to whatever the ID step wrote. If that step was skipped, details
                        // begins with ", BER=".
                        details += ", BER=" + splitted[2];
                    }

                    // Ok is returned when both statuses are Ok, even if neither value could be
                    // parsed and details stays empty.
                    return MaukkaTestStatus.Ok;
                }
            }

            // Reached when the product is not ready or not connected, or when either reply status
            // is not Ok.
            return MaukkaTestStatus.Error;
        }
    }
}
