using System.Collections.Generic;
using System.Diagnostics;
using Nokia.CareSuite.Framework.Diagnostics;
using Xunit;

namespace Framework.Tests
{
    public class CareSuiteTraceManagerTests
    {
        [Fact]
        public void TracerCreatedAfterRegisteringAWriterThatIsNotAListenerWritesToIt()
        {
            var writer = new RecordingTraceWriter();
            CareSuiteTraceManager.RegisterDiagnosticTrace(writer);

            ThreadSafeTracer tracer = CareSuiteTraceManager.CreateTraceSource("Framework.Tests.CareSuiteTraceManagerTests");
            tracer.TraceData(TraceEventType.Information, "traced");

            Assert.Contains("traced", writer.Data);
        }

        private sealed class RecordingTraceWriter : ITraceWriter
        {
            public readonly List<object> Data = new List<object>();

            public string LogFilePath
            {
                get { return null; }
            }

            public bool IsClosed
            {
                get { return false; }
            }

            public void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
            {
                Data.AddRange(data);
            }

            public void SetLogFolder(string newPath)
            {
            }

            public void ChangeLogFolder(string newPath)
            {
            }
        }
    }
}
