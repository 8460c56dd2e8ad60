/*
 * Runs one selftest by sending a single AT command with argument 7 over the product's AT
 * connection and counting an OK reply as a pass. The product must report ready and connected
 * first; otherwise the test fails without sending anything. DetailedResult returns the details
 * string, which Run resets to empty at its start.
 */
using System;

using Nokia.Sirrah.Connectivity.At;

using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.FornaxCommons;

namespace Nokia.CareSuite.PlugIns.MaukkaSelftest
{
	/// <summary>
	/// Implements the TE-line test.
	/// </summary>
	public class MaukkaSelftestTeLine : MaukkaSelftestBase
	{
        private string details;

		/// <summary>
		/// Initializes a new instance of the MaukkaSelftestTeLine class.
		/// </summary>
		/// <param name="sirrahAt">AT connection to the product.</param>
		[CLSCompliant( false )]
		public MaukkaSelftestTeLine( ISirrahAt sirrahAt )
			: base(sirrahAt)
		{
			details = string.Empty;
		}

		/// <summary>
		/// Returns a name for test
		/// </summary>
		public override string Name
		{
			get
			{
				return "ST_DISPLAY_TE_LINE_TEST";
			}
		}

		/// <summary>
		/// Returns a detailed information from the test
		/// </summary>
		public override string DetailedResult
		{
			get
			{
			    return this.details;
			}
		}

		/// <summary>
		/// Runs the display teline test.
		/// </summary>
		public override MaukkaTestStatus Run()
		{
            details = string.Empty;

			// check the state
			if ( this.SirrahAt.GetState().IsReady &&
                 this.SirrahAt.GetState().IsProductConnected )
			{
				// run the test
                ISirrahAtConnectivity atConnectivity = SirrahAt.GetAtConnectivity();
                AtMessage checkMessage = new AtMessage("AT+ETLCM=7");
                // SendAndReceive waits up to five seconds; the raw reply is parsed into an
                // AtMessage, and only an Ok status passes, while any other status falls through to
                // Error.
                AtMessage response = new AtMessage(atConnectivity.SendAndReceive(checkMessage, TimeSpan.FromSeconds(5)));
                if (response.Status == AtStatus.Ok)
                {
					return MaukkaTestStatus.Ok;
				}
			}

			return MaukkaTestStatus.Error;
		}
	} // end of class MaukkaSelftestTeLine
}
