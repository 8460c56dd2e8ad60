/*
 * Event data of the product code change dialog: progress, a user action it asks for (the handler
 * sets ContinueAction), its completion (Error is null on success) and a refurbish logger warning.
 */
namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange.EventArgs
{
    using System;
    using System.Drawing;

    public class ProductCodeChangeProgressChangedEventArgs : System.EventArgs
    {
        public ProductCodeChangeProgressChangedEventArgs(int progressPercentage, string message, ProgressType progressType)
        {
            this.ProgressPercentage = progressPercentage;
            this.Message = message;
            this.ProgressType = progressType;
        }

        public int ProgressPercentage { get; private set; }

        public string Message { get; private set; }

        public ProgressType ProgressType { get; private set; }
    }

    public class UserActionRequestEventArgs : System.EventArgs
    {
        public UserActionRequestEventArgs(ProductCodeChangeActionRequest actionRequest)
        {
            this.ActionRequest = actionRequest;
            this.ContinueAction = true;
        }

        public ProductCodeChangeActionRequest ActionRequest { get; private set; }

        public bool ContinueAction { get; set; }

        public string ActionText { get; set; }

        public Image Image { get; set; }
    }

    public class ProductCodeChangeCompletedEventArgs : System.EventArgs
    {
        public Exception Error { get; set; }
    }

    public class RefurbishWarningEventArgs : System.EventArgs
    {
        public RefurbishWarningEventArgs(Exception exception)
        {
            this.LoggerError = exception;
        }

        public Exception LoggerError { get; private set; }
    }
}
