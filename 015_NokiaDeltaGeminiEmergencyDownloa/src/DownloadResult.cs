/*
 * Holds the summary that a firehose Program call returns: file count, bytes moved, speed and
 * elapsed time. Because it is a struct, it copies by value, and a default instance has zero counts
 * and a zero TimeSpan.
 */
namespace Nokia.Delta.Gemini.EmergencyDownload
{
    using System;

    /// <summary>
    /// The result of download operation.
    /// </summary>
    public struct DownloadResult
    {
        /// <summary>
        /// Gets or sets the file count.
        /// </summary>
        public int FileCount { get; set; }

        /// <summary>
        /// Gets or sets the number of bytes that has been transferred.
        /// </summary>
        public int TotalBytes { get; set; }

        /// <summary>
        /// Gets or sets the speed of transmission in KBytes / s
        /// </summary>
        public double Speed { get; set; }

        /// <summary>
        /// Gets or sets the total time of the operation.
        /// </summary>
        public TimeSpan TotalTime { get; set; }

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>
        /// String that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The doubled braces print literal braces. The {2:f2} format rounds speed to two
            // decimals using the current culture, so 123.456 prints as 123.46.
            return string.Format("DownloadResult {{FileCount={0}, TotalBytes={1}, Speed={2:f2}, TotalTime={3}}}", this.FileCount, this.TotalBytes, this.Speed, this.TotalTime);
        }
    }
}
