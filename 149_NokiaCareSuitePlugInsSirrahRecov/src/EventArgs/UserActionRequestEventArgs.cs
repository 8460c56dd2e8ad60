/*
 * Carries a recovery action request to a handler. The handler can set the text and image to show,
 * and whether to go on.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.EventArgs
{
	using System = global::System;

	public class UserActionRequestEventArgs : System.EventArgs
	{
		public UserActionRequestEventArgs()
		{
			// ContinueAction starts true, so it stays true unless a handler clears it.
			this.ContinueAction = true;
		}

		public UserActionRequestEventArgs(RecoveryActionRequest actionRequest)
			: this()
		{
			this.ActionRequest = actionRequest;
		}

		public RecoveryActionRequest ActionRequest
		{
			get;
			private set;
		}

		public bool ContinueAction
		{
			get;
			set;
		}

		public string ActionText
		{
			get;
			set;
		}

		public Image Image
		{
			get;
			set;
		}
	}
}
