/*
 * Carries a numeric status and message returned by the portal API, builds a readable exception
 * message from them, and round-trips both through serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
	[Serializable]
	internal class SupplyChainApiException : Exception
	{
		private readonly int statusCode;
		private readonly string statusMessage;

		public SupplyChainApiException(int statusCode, string statusMessage)
			: base(FormatMessage(statusCode, statusMessage))
		{
			if (statusMessage == null) {
				throw new ArgumentNullException("statusMessage");
			}

			this.statusCode = statusCode;
			this.statusMessage = statusMessage;
		}

		protected SupplyChainApiException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			statusCode = info.GetInt32("StatusCode");
			statusMessage = info.GetString("StatusMessage");

			// A serialized exception whose stored message is null is rejected rather than rebuilt
			// with a null message.
			if (statusMessage == null) {
				throw new SerializationException();
			}
		}

		public int StatusCode
		{
			get { return statusCode; }
		}

		public string StatusMessage
		{
			get { return statusMessage; }
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("StatusCode", statusCode);
			info.AddValue("StatusMessage", statusMessage);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a null message is rejected here first. The
		/// message is trimmed and made to end with a period: (40, " Bad password ") gives "The
		/// Supply Chain portal API returned an error: (40) Bad password."
		/// </summary>
		private static string FormatMessage(int statusCode, string statusMessage)
		{
			if (statusMessage == null) {
				throw new ArgumentNullException("statusMessage");
			}

			string trimmedStatusMessage = statusMessage.Trim();
			string message = string.Format("The Supply Chain portal API returned an error: ({0}) {1}", statusCode, trimmedStatusMessage);
			if (!message.EndsWith(".")) {
				message += '.';
			}
			return message;
		}
	}
}
