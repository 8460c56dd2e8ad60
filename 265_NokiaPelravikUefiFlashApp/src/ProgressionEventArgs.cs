/*
 * Event data for flashing progress: a percentage plus total and bytes-sent counts. The setters are
 * internal to this assembly.
 */
namespace Nokia.Pelravik.Uefi.FlashApp
{
	using System;

	public class ProgressionEventArgs : EventArgs
	{
		public ProgressionEventArgs(Int32 percentage, Int32 total, Int32 bytesSent)
		{
			this.Percentage = percentage;
			this.Total = total;
			this.BytesSent = bytesSent;
		}

		public Int32 Percentage { get; internal set; }
		public Int32 Total { get; internal set; }
		public Int32 BytesSent { get; internal set; }
	}
}
