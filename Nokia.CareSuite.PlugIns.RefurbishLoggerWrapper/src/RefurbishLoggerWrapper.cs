/*
 * Writes the refurbish log into the directory the plug-in set last, in the format it set:
 *   Default         RefurbishLog_<yyyyMMdd>.txt, one line per entry, appended;
 *   Csv             RefurbishLog_<yyyyMMdd>.csv, a header row when the file is new, one row per entry;
 *   Xml             RefurbishLog_<yyyyMMdd>.xml, a RefurbishLog document with one Refurbish element per entry;
 *   AttXml          ATT_<IMEI>_<yyyyMMddHHmmss>.xml, one document per entry;
 *   EmmParsableXml  EMM_<IMEI>_<yyyyMMddHHmmss>.xml, one document per entry.
 * The directory is created when missing. Every failure, and a write before any directory was set,
 * comes out as RefurbishLoggerException, which the plug-ins show as a warning.
 */
namespace Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// Writes refurbish log entries into log files.
    /// </summary>
    public sealed class RefurbishLoggerWrapper : IRefurbishLoggerWrapper
    {
        private const string CsvHeader = "Date,IMEI,MEID,ESN,PSN,TypeDesignator,ModelName,FirmwareVersion,Result,ErrorText";

        private readonly object syncRoot = new object();
        private string directory;
        private EnumLogFileFormat format;
        private bool disposed;

        /// <summary>
        /// Sets the directory and the file format of the log entries written next.
        /// </summary>
        /// <param name="path">The log directory.</param>
        /// <param name="format">The log file format.</param>
        public void SetDiagnosticLogDirectory(string path, EnumLogFileFormat format)
        {
            lock (this.syncRoot)
            {
                this.directory = path;
                this.format = format;
            }
        }

        /// <summary>
        /// Writes a log entry into the directory, in the format, set last.
        /// </summary>
        /// <param name="information">The log entry.</param>
        public void WriteLog(RefurbishLogInformation information)
        {
            if (information == null)
            {
                throw new ArgumentNullException("information");
            }

            lock (this.syncRoot)
            {
                if (this.disposed)
                {
                    throw new ObjectDisposedException(this.GetType().Name);
                }

                if (string.IsNullOrEmpty(this.directory))
                {
                    throw new RefurbishLoggerException("The refurbish log directory is not set.");
                }

                DateTime now = DateTime.Now;
                try
                {
                    Directory.CreateDirectory(this.directory);
                    switch (this.format)
                    {
                        case EnumLogFileFormat.Csv:
                            this.WriteCsv(information, now);
                            break;
                        case EnumLogFileFormat.Xml:
                            this.WriteXml(information, now);
                            break;
                        case EnumLogFileFormat.AttXml:
                            this.WriteSingleEntryXml("ATT", "RefurbishRecord", information, now);
                            break;
                        case EnumLogFileFormat.EmmParsableXml:
                            this.WriteSingleEntryXml("EMM", "Refurbish", information, now);
                            break;
                        default:
                            this.WriteText(information, now);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    if (ex is IOException || ex is UnauthorizedAccessException || ex is XmlException || ex is ArgumentException || ex is NotSupportedException)
                    {
                        throw new RefurbishLoggerException(string.Format(CultureInfo.InvariantCulture, "Writing the refurbish log into '{0}' failed: {1}", this.directory, ex.Message), ex);
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Releases the logger; no entry can be written afterwards.
        /// </summary>
        public void Dispose()
        {
            lock (this.syncRoot)
            {
                this.disposed = true;
            }
        }

        private static string Result(RefurbishLogInformation information)
        {
            return information.RefurbishSucceed ? "Succeeded" : "Failed";
        }

        private static string Timestamp(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static string CsvField(string value)
        {
            value = value ?? string.Empty;
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
            {
                value = "\"" + value.Replace("\"", "\"\"") + "\"";
            }

            return value;
        }

        private static XElement CreateEntry(string name, RefurbishLogInformation information, DateTime time)
        {
            return new XElement(
                name,
                new XAttribute("Date", Timestamp(time)),
                new XElement("Imei", information.Imei ?? string.Empty),
                new XElement("Meid", information.Meid ?? string.Empty),
                new XElement("Esn", information.Esn ?? string.Empty),
                new XElement("Psn", information.Psn ?? string.Empty),
                new XElement("TypeDesignator", information.TypeDesignator ?? string.Empty),
                new XElement("ModelName", information.ModelName ?? string.Empty),
                new XElement("FirmwareVersion", information.FirmwareVersion ?? string.Empty),
                new XElement("Result", Result(information)),
                new XElement("ErrorText", information.RefurbishErrorText ?? string.Empty));
        }

        private string DailyFilePath(DateTime time, string extension)
        {
            return Path.Combine(this.directory, "RefurbishLog_" + time.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + extension);
        }

        private void WriteText(RefurbishLogInformation information, DateTime time)
        {
            string line = string.Format(
                CultureInfo.InvariantCulture,
                "{0}; IMEI: {1}; MEID: {2}; ESN: {3}; PSN: {4}; Type: {5}; Model: {6}; Firmware: {7}; Result: {8}; Error: {9}{10}",
                Timestamp(time),
                information.Imei,
                information.Meid,
                information.Esn,
                information.Psn,
                information.TypeDesignator,
                information.ModelName,
                information.FirmwareVersion,
                Result(information),
                information.RefurbishErrorText,
                Environment.NewLine);
            File.AppendAllText(this.DailyFilePath(time, ".txt"), line, Encoding.UTF8);
        }

        private void WriteCsv(RefurbishLogInformation information, DateTime time)
        {
            string path = this.DailyFilePath(time, ".csv");
            var text = new StringBuilder();
            if (!File.Exists(path))
            {
                text.AppendLine(CsvHeader);
            }

            text.AppendLine(string.Join(
                ",",
                new[]
                {
                    Timestamp(time), information.Imei, information.Meid, information.Esn, information.Psn, information.TypeDesignator,
                    information.ModelName, information.FirmwareVersion, Result(information), information.RefurbishErrorText
                }.Select(CsvField)));
            File.AppendAllText(path, text.ToString(), Encoding.UTF8);
        }

        private void WriteXml(RefurbishLogInformation information, DateTime time)
        {
            string path = this.DailyFilePath(time, ".xml");
            XDocument document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("RefurbishLog"));
            document.Root.Add(CreateEntry("Refurbish", information, time));
            document.Save(path);
        }

        private void WriteSingleEntryXml(string prefix, string elementName, RefurbishLogInformation information, DateTime time)
        {
            string id = !string.IsNullOrEmpty(information.Imei) ? information.Imei : (information.Psn ?? string.Empty);
            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                id = id.Replace(invalid, '_');
            }

            string path = Path.Combine(this.directory, string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2:yyyyMMddHHmmss}.xml", prefix, id, time));
            new XDocument(CreateEntry(elementName, information, time)).Save(path);
        }
    }
}
