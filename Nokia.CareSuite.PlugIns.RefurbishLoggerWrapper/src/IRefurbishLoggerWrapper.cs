/*
 * Contract of the refurbish log writer that the shell creates once and hands to the plug-ins:
 * set the directory and format, then write one entry per refurbish.
 */
namespace Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper
{
    using System;

    /// <summary>
    /// Writes refurbish log entries.
    /// </summary>
    public interface IRefurbishLoggerWrapper : IDisposable
    {
        /// <summary>
        /// Sets the directory and the file format of the log entries written next.
        /// </summary>
        /// <param name="path">The log directory.</param>
        /// <param name="format">The log file format.</param>
        void SetDiagnosticLogDirectory(string path, EnumLogFileFormat format);

        /// <summary>
        /// Writes a log entry into the directory, in the format, set last.
        /// </summary>
        /// <param name="information">The log entry.</param>
        /// <exception cref="RefurbishLoggerException">The log could not be written.</exception>
        void WriteLog(RefurbishLogInformation information);
    }
}
