/*
 * Lets the single writer given at construction serve as both external ITraceWriter interfaces:
 * each member, LogFilePath included, forwards directly to that writer with the same arguments.
 */
namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    using System.Diagnostics;
    using Nokia.CareSuite.Diagnostics;

    internal class TraceWriterAdapter : Nokia.Wezen.Diagnostics.ITraceWriter,
        Nokia.Pelravik.Diagnostics.ITraceWriter
    {
        private readonly ITraceWriter writer;

        public TraceWriterAdapter(ITraceWriter writer)
        {
            this.writer = writer;
        }

        public string LogFilePath
        {
            get
            {
                return this.writer.LogFilePath;
            }
        }

        public void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            // data is passed on as the same array, so the params packing happens only once, at the
            // caller.
            this.writer.TraceData(eventCache, source, eventType, id, data);
        }

        public void ChangeLogFolder(string newPath)
        {
            this.writer.ChangeLogFolder(newPath);
        }

        public void Close()
        {
            this.writer.Close();
        }
    }
}
