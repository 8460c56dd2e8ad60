/*
 * Lets one CareSuite trace writer serve as both the Wezen and the Pelravik trace writer by
 * forwarding every call unchanged to it, so all three logging interfaces share one log file.
 */
namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System.Diagnostics;

    internal class TraceWriterAdapter : Nokia.Wezen.Diagnostics.ITraceWriter, Nokia.Pelravik.Diagnostics.ITraceWriter
    {
        /// <summary>
        /// Every member forwards here without a null check, so the constructor needs a non-null
        /// writer.
        /// </summary>
        private readonly Nokia.CareSuite.Diagnostics.ITraceWriter writer;

        public TraceWriterAdapter(Nokia.CareSuite.Diagnostics.ITraceWriter writer)
        {
            this.writer = writer;
        }

        public string LogFilePath
        {
            get { return this.writer.LogFilePath; }
        }

        public void TraceData(System.Diagnostics.TraceEventCache eventCache, string source, System.Diagnostics.TraceEventType eventType, int id, params object[] data)
        {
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
