namespace Nokia.CareSuite.Framework.Model
{
    using Nokia.CareSuite.Framework.Service;

    /// <summary>
    /// A service containing information about CareSuite.Framework.
    /// </summary>
    public abstract class ApplicationInfo : ServiceBase
    {
        #region Events

        /// <summary>
        /// Raised when the main application form is closed.
        /// </summary>
        public event System.Windows.Forms.FormClosedEventHandler MainApplicationFormClosed;

        /// <summary>
        /// Raised when the main application form is closing.
        /// </summary>
        public event System.Windows.Forms.FormClosingEventHandler MainApplicationFormClosing;
        #endregion

        #region Methods
        /// <summary>
        /// Fires the main application form closed event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        protected void FireMainApplicationFormClosedEvent(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (this.MainApplicationFormClosed != null)
            {
                this.MainApplicationFormClosed(sender, e);
            }
        }

        /// <summary>
        /// Fires the main application form closing event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        protected void FireMainApplicationFormClosingEvent(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.MainApplicationFormClosing != null)
            {
                this.MainApplicationFormClosing(sender, e);
            }
        }
        #endregion
    }
}
