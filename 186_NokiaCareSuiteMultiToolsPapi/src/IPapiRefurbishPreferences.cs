/*
 * Exposes read-only logging settings: enabled flag, log path, AttLog path, format, and AttLog
 * format selection.
 */
namespace Nokia.CareSuite.MultiTools.Papi
{
    internal interface IPapiRefurbishPreferences
    {
        string AttLogPath { get; }

        bool LogEnabled { get; }

        string LogPath { get; }

        string LogFormat { get; }

        bool IsAttLogFormatSelected();
    }
}
