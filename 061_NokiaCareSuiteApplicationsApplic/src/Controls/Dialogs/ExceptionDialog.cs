/*
 * Shows an error dialog with a fixed message, the exception's message in a text box, and a button
 * that copies the message and stack trace to the clipboard. The exception is kept in a private
 * property so the copy handler can read it after construction. The copy step makes sure the
 * clipboard is used only from a single-threaded apartment thread.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls.Dialogs
{
    using System.Windows.Forms;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;
    using Nokia.CareSuite.UI.Controls;
    using SystemException = System.Exception;
    using System.Drawing;
    using System.Threading;

    /// <summary>
    /// Represents exception dialog.
    /// </summary>
    public partial class ExceptionDialog : CareSuiteForm
    {
        /// <summary>
        /// Represents button panel within dialog.
        /// </summary>
        private CareSuiteButtonPanel careSuiteButtonPanel1;

        /// <summary>
        /// Represents OK button.
        /// </summary>
        private CareSuiteButton okButton;

        /// <summary>
        /// Error message label.
        /// </summary>
        private Label errorMessageLabel;

        /// <summary>
        /// Exception description text box.
        /// </summary>
        private TextBox exceptionTextBox;

        /// <summary>
        /// Copy button.
        /// </summary>
        private CareSuiteButton copyButton;

        /// <summary>
        /// Error image.
        /// </summary>
        private PictureBox errorPictureBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialog"/> class.
        /// </summary>
        /// <param name="exception">Indicates exception to be drawn in dialog.</param>
        public ExceptionDialog(SystemException exception)
        {
            this.InitializeComponent();

            // A null exception fails on the Message read just below, at construction, rather than
            // later in the copy handler.
            this.Exception = exception;

            this.errorMessageLabel.Text = Resources.ExceptionDialogMessage;
            this.exceptionTextBox.Text = this.Exception.Message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialog"/> class.
        /// </summary>
        /// <param name="exception">Indicates exception to be drawn in dialog.</param>
        /// <param name="icon">Source application icon.</param>
        public ExceptionDialog(SystemException exception, Icon icon)
        {
            this.InitializeComponent();

            this.Exception = exception;

            this.errorMessageLabel.Text = Resources.ExceptionDialogMessage;
            this.exceptionTextBox.Text = this.Exception.Message;
            // Replaces the icon loaded by InitializeComponent.
            this.Icon = icon;
        }

        /// <summary>
        /// Gets or sets the exception message.
        /// </summary>
        public string MessageText
        {
            get
            {
                return this.errorMessageLabel.Text;
            }

            set
            {
                // Replaces the default text set in the constructor; the exception text box is
                // unaffected.
                this.errorMessageLabel.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets exception.
        /// </summary>
        private SystemException Exception
        {
            get; set;
        }

        /// <summary>
        /// Puts specified object to clipboard.
        /// </summary>
        /// <param name="value">Object to be set to clipboard.</param>
        private static void CopyToClipboard(object value)
        {
            // Takes object so it matches the thread start delegate used below; passing true asks
            // the clipboard to keep the text after this process exits.
            Clipboard.SetDataObject(value.ToString(), true);
        }

        /// <summary>
        /// Copy exception data to clipboard
        /// </summary>
        /// <param name="sender">Source copy button</param>
        /// <param name="e">Empty args</param>
        private void OnCopyButtonClick(object sender, System.EventArgs e)
        {
            ApartmentState apartmentState = Thread.CurrentThread.GetApartmentState();
            // Message and stack trace are joined by a CRLF, so they paste as two lines in Windows
            // text editors.
            string exceptionData = string.Format("{0}\r\n{1}", Exception.Message, Exception.StackTrace);

            // The clipboard can only be used from an STA thread; on any other thread a temporary
            // STA thread does the copy, and Join blocks until it finishes.
            if (apartmentState == ApartmentState.STA)
            {
                 CopyToClipboard(exceptionData);
            }
            else
            {
                var thread = new Thread(CopyToClipboard);
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start(exceptionData);
                thread.Join();
            }
           
        }
    }
}
