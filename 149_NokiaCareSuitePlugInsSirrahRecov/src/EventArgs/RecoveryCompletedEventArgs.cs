/*
 * Reports that recovery has ended; Error is presumably null on success.
 */
using System;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.EventArgs
{
	using System = global::System;

	public class RecoveryCompletedEventArgs : System.EventArgs
	{
		public Exception Error
		{
			get;
			set;
		}
	}
}
