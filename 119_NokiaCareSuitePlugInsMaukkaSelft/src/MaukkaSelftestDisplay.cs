/*
 * Runs the display selftest by sending a single AT command with argument 0 over the product's AT
 * connection and counting an OK reply as a pass. It differs from the TE-line test only in that
 * argument and its name. If the product is not both ready and connected, Run returns Error without
 * sending anything, and DetailedResult returns the details string that Run clears first.
 */
using System;

using Nokia.Sirrah.Connectivity.At;

using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.FornaxCommons;

namespace Nokia.CareSuite.PlugIns.MaukkaSelftest
{
	/// <summary>
	/// Implements the display test.
	/// </summary>
	public class MaukkaSelftestDisplay : MaukkaSelftestBase
	{
        private string details;

		/// <summary>
		/// Initializes a new instance of the MaukkaSelftestDisplay class.
		/// </summary>
		/// <param name="sirrahAt">AT connection to the product.</param>
		[CLSCompliant( false )]
		public MaukkaSelftestDisplay( ISirrahAt sirrahAt )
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
				return "ST_DISPLAY_TEST";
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
		/// Runs the display test.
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
                AtMessage checkMessage = new AtMessage("AT+ETLCM=0");
                // SendAndReceive waits up to five seconds; the reply is parsed into an AtMessage,
                // and any status other than Ok falls through to Error.
                AtMessage response = new AtMessage(atConnectivity.SendAndReceive(checkMessage, TimeSpan.FromSeconds(5)));
                if (response.Status == AtStatus.Ok)
                {
					return MaukkaTestStatus.Ok;
				}
			}

			return MaukkaTestStatus.Error;
		}
	} // end of class MaukkaSelftestDisplay
}
