using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Xunit;

namespace Core.Tests
{
    public class RefurbishLoggerWrapperTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "CoreRefurbishLog_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(this.folder))
            {
                Directory.Delete(this.folder, true);
            }
        }

        [Fact]
        public void WritesEachFormatIntoTheDirectorySet()
        {
            var ok = new RefurbishLogInformation { Imei = "004999010640000", Psn = "PSN1", TypeDesignator = "RM-914", FirmwareVersion = "3051.40000", RefurbishSucceed = true };
            var failed = new RefurbishLogInformation { Imei = "004999010640000", TypeDesignator = "RM-914", RefurbishSucceed = false, RefurbishErrorText = "Flash failed, retry" };

            using (IRefurbishLoggerWrapper logger = new RefurbishLoggerWrapper())
            {
                // Several names stand for one format, so the folder names are given here rather than by ToString.
                var formats = new[] { Tuple.Create(EnumLogFileFormat.Default, "Default"), Tuple.Create(EnumLogFileFormat.Csv, "Csv"), Tuple.Create(EnumLogFileFormat.Xml, "Xml"), Tuple.Create(EnumLogFileFormat.AttXml, "AttXml"), Tuple.Create(EnumLogFileFormat.EmmParsableXml, "EmmParsableXml") };
                foreach (var format in formats)
                {
                    logger.SetDiagnosticLogDirectory(Path.Combine(this.folder, format.Item2), format.Item1);
                    logger.WriteLog(ok);
                    logger.WriteLog(failed);
                }
            }

            string[] text = File.ReadAllLines(Directory.GetFiles(Path.Combine(this.folder, "Default"), "RefurbishLog_*.txt").Single());
            Assert.Equal(2, text.Length);
            Assert.Contains("Result: Failed; Error: Flash failed, retry", text[1]);

            string[] csv = File.ReadAllLines(Directory.GetFiles(Path.Combine(this.folder, "Csv"), "RefurbishLog_*.csv").Single());
            Assert.Equal(3, csv.Length);
            Assert.StartsWith("Date,IMEI,", csv[0]);
            Assert.EndsWith(",Failed,\"Flash failed, retry\"", csv[2]);

            XDocument xml = XDocument.Load(Directory.GetFiles(Path.Combine(this.folder, "Xml"), "RefurbishLog_*.xml").Single());
            Assert.Equal(new[] { "Succeeded", "Failed" }, xml.Root.Elements("Refurbish").Select(e => (string)e.Element("Result")));

            string att = Directory.GetFiles(Path.Combine(this.folder, "AttXml")).First();
            Assert.StartsWith("ATT_004999010640000_", Path.GetFileName(att));
            Assert.Equal("RM-914", (string)XDocument.Load(att).Root.Element("TypeDesignator"));
            Assert.StartsWith("EMM_004999010640000_", Path.GetFileName(Directory.GetFiles(Path.Combine(this.folder, "EmmParsableXml")).First()));
        }

        [Fact]
        public void WriteWithoutDirectoryIsAReportedLoggerError()
        {
            using (var logger = new RefurbishLoggerWrapper())
            {
                Assert.Throws<RefurbishLoggerException>(() => logger.WriteLog(new RefurbishLogInformation()));
            }
        }
    }
}
