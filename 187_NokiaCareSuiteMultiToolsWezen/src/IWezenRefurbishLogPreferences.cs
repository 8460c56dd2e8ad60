using System;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    public interface IWezenRefurbishLogPreferences
    {
        /// <summary>
        /// Get AT logging file path.
        /// </summary>
        String AttLogPath { get; }

        /// <summary>
        /// Gets the AT log enabled
        /// </summary>
        bool LogEnabled { get; }

        /// <summary>
        /// Gets the AT logging path
        /// </summary>
        String LogPath { get; }

        /// <summary>
        /// Gets AT logging format.
        /// </summary>
        String LogFormat { get; }

        /// <summary>
        /// Checks if the AT logging format is selected
        /// </summary>
        /// <returns>True if the AT logging format is selected</returns>
        bool IsAttLogFormatSelected();
    }
}
