using System;
using System.Text;

namespace FuseUINext
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// View-model class for Loading Fuse  exception dialog
    /// </summary>
    internal class LoadingFuseExceptionDialogViewModel
    {
        private readonly string message;
        private readonly string details; 
        
        private bool detailsVisible;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingFuseExceptionDialogViewModel"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <param name="exception">
        /// The exception.
        /// </param>
        public LoadingFuseExceptionDialogViewModel(string message, Exception exception)
        {
            this.message = message;
            details = GetDetails(exception);
        }

        /// <summary>
        /// Event notifying about changes of the Details of exception visibility
        ///   </summary>
        public event EventHandler DetailsVisibleChanged;

        /// <summary>
        ///  Gets the message.
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// Gets the details.
        /// </summary>
        public string Details
        {
            get
            {
                return details;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether DetailsVisible.
        ///  </summary>
        public bool DetailsVisible
        {
            get
            {
                return detailsVisible;
            }
            set
            {
                detailsVisible = value;
                OnDetailsVisibleChanged();
            }
        }

        private static string GetDetails(Exception exception)
        {
            var stringBuilder = new StringBuilder();

            while (exception != null)
            {
                stringBuilder.Append(exception.Message + Environment.NewLine + Environment.NewLine);
                exception = exception.InnerException;
            }

            return stringBuilder.ToString();
        }

        private void OnDetailsVisibleChanged()
        {
            var handler = DetailsVisibleChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
