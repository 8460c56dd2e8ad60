namespace Nokia.CareSuite.PlugIns.WezenRecovery.EventArgs
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Provides data for user action request event.
    /// </summary>
    public class UserActionRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserActionRequestEventArgs"/> class.
        /// </summary>
        public UserActionRequestEventArgs()
        {
        }

        /// <summary>
        /// Gets or sets user action which is required.
        /// </summary>
        /// <value>User action which is required.</value>
        public string ActionText { get; set; }

        /// <summary>
        /// Gets or sets image corresponding to user action.
        /// </summary>
        /// <value>Image corresponding to user action.</value>
        public Image Image { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether continue operation or not.
        /// </summary>
        /// <value>Whether continue operation or not.</value>
        public bool ContinueAction { get; set; }
    }
}
