/*
 * Connects an ITraceWriter to the System.Diagnostics listener pipeline: TraceData calls are
 * forwarded unchanged, while plain Write and WriteLine text is dropped. A null writer is rejected
 * at construction.
 */
using System;
using System.Diagnostics;
namespace Nokia.Wezen.Diagnostics
{
	internal class TraceListenerAdapter : TraceListener
	{
		private readonly ITraceWriter writer;
		public TraceListenerAdapter(ITraceWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			this.writer = writer;
		}
		public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
		{
			this.writer.TraceData(eventCache, source, eventType, id, data);
		}
		public override void Write(string message)
		{
		}
		public override void WriteLine(string message)
		{
		}
	}
}
