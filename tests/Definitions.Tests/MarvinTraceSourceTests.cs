using System.Diagnostics;
using System.IO;
using Nokia.Marvin.Utilities;
using Xunit;

namespace Definitions.Tests
{
    public class MarvinTraceSourceTests
    {
        [Fact]
        public void TracesReachTheListenersAtTheSwitchLevel()
        {
            var writer = new StringWriter();
            var trace = new MarvinTraceSource("Nokia.Braretix.Product.Test");
            trace.Listeners.Add(new TextWriterTraceListener(writer));
            trace.Switch.Level = SourceLevels.Warning;

            trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", "Conversion", 0x1044);
            trace.TraceWarning("Response {0}");
            trace.TraceVerbose("{0} called.", "Initialize");
            trace.Close();

            string written = writer.ToString();
            Assert.Contains("Nokia.Braretix.Product.Test Error: 0 : In Conversion, there is wrong subblock id reseived: 0x1044", written);
            Assert.Contains("Warning: 0 : Response {0}", written);
            Assert.DoesNotContain("Initialize called.", written);
        }
    }
}
