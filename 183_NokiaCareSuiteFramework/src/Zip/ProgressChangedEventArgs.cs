/*
 * Reports progress for archive operations. It extends the standard ProgressChangedEventArgs with
 * elapsed time, estimated remaining time and a writable Cancel flag that a handler can set. The
 * shorter constructors chain down to the four-argument one, filling missing times with
 * TimeSpan.Zero and a missing user state with null. Every instance therefore starts in the same
 * uncancelled state whichever constructor is used.
 */
namespace Nokia.CareSuite.Framework.Zip
{
    using System;

    /// <summary>
    /// Arguments for zip/unzip progress events.
    /// </summary>
    public class ProgressChangedEventArgs : System.ComponentModel.ProgressChangedEventArgs
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressChangedEventArgs"/> class.
        /// </summary>
        /// <param name="progressPercentage">progress percentage.</param>
        /// <param name="timeElapsed">time elapsed.</param>
        /// <param name="timeLeft">time left.</param>
        /// <param name="userState">user state.</param>
        public ProgressChangedEventArgs(int progressPercentage, TimeSpan timeElapsed, TimeSpan timeLeft, object userState)
            : base(progressPercentage, userState)
        {
            // Both times are stored exactly as passed; nothing checks that they are non-negative
            // or consistent with the percentage.
            this.TimeElapsed = timeElapsed;
            this.TimeLeft = timeLeft;
            // Cancel starts false for every instance; only code that receives the arguments
            // changes it.
            this.Cancel = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressChangedEventArgs"/> class.
        /// </summary>
        /// <param name="progressPercentage">progress percentage.</param>
        /// <param name="timeElapsed">time elapsed.</param>
        /// <param name="timeLeft">time left.</param>
        public ProgressChangedEventArgs(int progressPercentage, TimeSpan timeElapsed, TimeSpan timeLeft)
            : this(progressPercentage, timeElapsed, timeLeft, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressChangedEventArgs"/> class.
        /// </summary>
        /// <param name="progressPercentage">progress percentage.</param>
        /// <param name="userState">user state.</param>
        public ProgressChangedEventArgs(int progressPercentage, object userState)
            : this(progressPercentage, TimeSpan.Zero, TimeSpan.Zero, userState)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressChangedEventArgs"/> class.
        /// </summary>
        /// <param name="progressPercentage">progress percentage.</param>
        public ProgressChangedEventArgs(int progressPercentage)
            : this(progressPercentage, null)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets time elapsed since the start of the operation.
        /// </summary>
        public TimeSpan TimeElapsed { get; private set; }

        /// <summary>
        /// Gets estimated time left for the completion of the operation.
        /// </summary>
        public TimeSpan TimeLeft { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether ongoing operation should be cancelled.
        /// </summary>
        public bool Cancel { get; set; }

        #endregion
    }
}
