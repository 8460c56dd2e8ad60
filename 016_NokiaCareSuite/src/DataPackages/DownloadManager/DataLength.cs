namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    using System;

    public struct DataLength : IFormattable
    {
        /// <summary>
        /// Defines a breaking point where the unit of measure needs to be modified 
        /// so as to maintain a data length that is less than 1000 of the given unit
        /// </summary>
        private const double Threshold = 1000;

        /// <summary>
        /// The total length
        /// </summary>
        private readonly long length;

        /// <summary>
        /// List of unit suffixes that can be applied for the length
        /// </summary>
        private static readonly string[] Suffixes = new[] {"B", "KB", "MB", "GB"};

        public DataLength(long length)
        {
            this.length = length;
        }

        public long TotalBytes
        {
            get { return length; }
        }

        public override string ToString()
        {
            return ToString((string)null, null);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (length == 0)
            {
                return ((double)length).ToString(format, formatProvider) + " B";
            }

            long rank = (long)Math.Log(length, 1024);
            rank = rank >= Suffixes.Length ? Suffixes.Length - 1 : rank;
            double dataLength = GetAdjustedDataLength(rank);
            if (dataLength >= Threshold && rank < Suffixes.Length - 1)
            {
                rank++;
                dataLength = GetAdjustedDataLength(rank);
            }

            return dataLength.ToString(format, formatProvider) + " " + Suffixes[rank];
        }

        private double GetAdjustedDataLength(double rank)
        {
            double adjustmentFactor = Math.Pow(1024, rank);
            return length / adjustmentFactor;
        }
    }
}
