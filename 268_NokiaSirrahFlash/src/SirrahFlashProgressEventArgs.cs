using System;

namespace Nokia.Sirrah.Flash
{
    /// <summary>
    /// ProgressEventArgs
    /// </summary>
    public class SirrahFlashProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="status"></param>
        /// <param name="havePercentage"></param>
        /// <param name="percentage"></param>
        public SirrahFlashProgressEventArgs(string status, bool havePercentage, byte percentage) 
        { 
            StatusText = status;
            HavePercentage = havePercentage;
            ProgressPercentage = percentage;
        }

        /// <summary>
        /// StatusText
        /// </summary>
        public String StatusText { get; private set; }

        /// <summary>
        /// ProgressPercentage
        /// </summary>
        public byte ProgressPercentage { get; private set; }

        /// <summary>
        /// HavePercentage
        /// </summary>
        public bool HavePercentage { get; private set; }
    }
}
