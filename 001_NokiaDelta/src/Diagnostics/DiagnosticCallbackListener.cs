/*
 * Turns trace writes into events: TraceData packs its arguments into OnTraceDataEventArgs and
 * raises OnTraceData for any subscriber, dropping the data when there is none. The log folder is
 * only stored and Close does nothing, because no file is written here.
 */
using System;
using System.Diagnostics;

namespace Nokia.Delta.Diagnostics
{
    public class DiagnosticCallbackListener : ITraceWriter
    {
        /// <summary>
        /// This is a public delegate field rather than an event, so outside code can also replace
        /// or invoke it directly.
        /// </summary>
        public EventHandler<OnTraceDataEventArgs> OnTraceData;

        public string LogFilePath { get; private set; }

        public void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            if (OnTraceData != null)
            {
                OnTraceData(this, new OnTraceDataEventArgs(eventCache, source, eventType, id, data));
            }
        }

        public void ChangeLogFolder(string newPath)
        {
            LogFilePath = newPath;
        }

        public void Close()
        {
        }
    }

    public class OnTraceDataEventArgs : EventArgs
    {
        public OnTraceDataEventArgs(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            this.eventCache = eventCache;
            this.source = source;
            this.eventType = eventType;
            this.id = id;
            this.data = data;
        }

        public byte[] Data { get; private set; }

        public TraceEventCache eventCache { get; set; }

        public string source { get; set; }

        public TraceEventType eventType { get; set; }

        public int id { get; set; }

        public object[] data { get; set; }
    }
}
