using System;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Fuse.Messages;
using Nokia.Sirrah.Connectivity.At;

namespace Nokia.CareSuite.PlugIns.MaukkaSelftest
{
    /// <summary>
    /// Represents the memory card test.
    /// </summary>
    public class MaukkaSelftestMemoryCard : MaukkaSelftestBase
    {
        /// <summary>
        /// The test result.
        /// </summary>
        private string details;

        /// <summary>
        /// Initializes a new instance of the <see cref="MaukkaSelftestMemoryCard" /> class.
        /// </summary>
        /// <param name="sirrahAt">Sirrah At.</param>
        [CLSCompliant(false)]
        public MaukkaSelftestMemoryCard(ISirrahAt sirrahAt)
            : base(sirrahAt)
        {
            details = string.Empty;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get
            {
                return "ST_MEMORY_CARD_SHORT_CIRCUIT_TEST";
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
            // Reset first so a run that fails never reports details left from an earlier run.
            details = string.Empty;
            // Both the tool state and a connected product are required; if either is missing, no
            // command is sent and the test reports Error.
            if ((SirrahAt.GetState().IsReady) && (SirrahAt.GetState().IsProductConnected))
            {
                ISirrahAtConnectivity memoryCardSlotAtConnectivity = SirrahAt.GetAtConnectivity();
                // Only the response status of this command decides the result; the reply text is
                // ignored.
                AtMessage atMessageObject = new AtMessage("AT+MSDC");

                // Waits up to five seconds for the phone's reply before SendAndReceive gives up.
                AtMessage responseMessageObject = new AtMessage(memoryCardSlotAtConnectivity.SendAndReceive(atMessageObject, new TimeSpan(0, 0, 5)));
                if (responseMessageObject.Status == AtStatus.Ok)
                {
                    return MaukkaTestStatus.Ok;
                }
            }

            // Any response other than Ok, including a timeout, yields Error with empty details.
            return MaukkaTestStatus.Error;
        }
    }
}
