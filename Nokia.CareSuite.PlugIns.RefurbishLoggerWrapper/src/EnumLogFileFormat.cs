/*
 * The formats of the refurbish log. The plug-ins map the "RefurbishLogFormat" preference onto it:
 * "Default" is plain text, "Xml", "CSV", "AT&T Xml" and "VALDARIX Xml" (the EMM parsable XML).
 */
namespace Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper
{
    /// <summary>
    /// Lists the file formats of the refurbish log.
    /// </summary>
    public enum EnumLogFileFormat
    {
        /// <summary>
        /// Plain text, one line per refurbish.
        /// </summary>
        Default = 0,

        /// <summary>
        /// An XML document with one element per refurbish.
        /// </summary>
        Xml = 1,

        /// <summary>
        /// Comma separated values with a header row, one row per refurbish.
        /// </summary>
        Csv = 2,

        /// <summary>
        /// The AT&amp;T XML format: one XML file per refurbish.
        /// </summary>
        AttXml = 3,

        /// <summary>
        /// The EMM parsable (VALDARIX) XML format: one XML file per refurbish.
        /// </summary>
        EmmParsableXml = 4,
    }
}
