using System;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// Data length structure.
    /// </summary>
    public struct DataLength : IFormattable
    {
        /// <summary>
        /// Data length suffixes.
        /// </summary>
        private static readonly string[] Suffixes = new[] { "B", "KB", "MB", "GB" };

        /// <summary>
        /// Defines the threshold in next rank.
        /// </summary>
        private const double Threshold = 1000D;

        /// <summary>
        /// Data length.
        /// </summary>
        private readonly long length;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataLength"/> class.
        /// </summary>
        /// <param name="length">The length.</param>
        public DataLength(long length)
        {
            this.length = length;
        }

        /// <summary>
        /// Gets the total bytes.
        /// </summary>
        /// <value>The total bytes.</value>
        public long TotalBytes
        {
            get
            {
                return this.length;
            }
        }

        /// <summary>
        /// Returns length in user friendly format.
        /// </summary>
        /// <returns>String containing length in user friendly format.</returns>
        public override string ToString()
        {
            return this.ToString(null, null);
        }

        /// <summary>
        /// Returns length in user friendly format.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>String containing length in user friendly format.</returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (this.length == 0L)
            {
                return ((double)this.length).ToString(format, formatProvider) + " B";
            }

            var rank = (long)Math.Log(this.length, 1024);
            if (rank >= Suffixes.Length)
            {
                rank = Suffixes.Length - 1;
            }

            var dataLength = this.GetAdjustedDataLength(rank);
            if (dataLength >= Threshold && rank < Suffixes.Length - 1)
            {
                rank++;
                dataLength = this.GetAdjustedDataLength(rank);
            }

            return dataLength.ToString(format, formatProvider) + " " + Suffixes[rank];
        }

        /// <summary>
        /// Gets the adjusted data length due to specified rank.
        /// </summary>
        /// <param name="rank">The rank.</param>
        /// <returns>Byte count in specified rank.</returns>
        private double GetAdjustedDataLength(double rank)
        {
            var adjustment = Math.Pow(1024, rank);
            return this.length / adjustment;
        }
    }
}
