namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Indicates the different types of status entries
    /// </summary>
    public enum StatusType
    {
        /// <summary>
        /// Status type empty
        /// </summary>
        Empty,

        /// <summary>
        /// Status type Warning 
        /// </summary>
        Warning,

        /// <summary>
        /// Status type Error
        /// </summary>
        Error,

        /// <summary>
        /// Status type info
        /// </summary>
        Info,

        /// <summary>
        /// Status type Product
        /// </summary>
        Product,

        /// <summary>
        /// Status type Progress
        /// </summary>
        Progress,

        /// <summary>
        /// Status type Download
        /// </summary>
        Download,

        /// <summary>
        /// Status type UserInteraction
        /// </summary>
        UserInteraction,

        /// <summary>
        /// Status type AdvancedUserInteraction
        /// </summary>
        AdvancedUserInteraction,

        /// <summary>
        /// Status type InputUserInteraction
        /// </summary>
        InputUserInteraction
    }

    /// <summary>
    /// This class relates the <c>StatusType</c> to a <c>Bitmap</c> image
    /// </summary>
    [DebuggerDisplay("Status = {status}; Message = {Message}")]
    public class StatusEntry
    {
        /// <summary>
        /// The message box buttons
        /// </summary>
        private MessageBoxButtons messageBoxButtons = MessageBoxButtons.OKCancel;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="StatusEntry" /> class.
        /// </summary>
        /// <param name="status">The status.</param>
        public StatusEntry(StatusType status)
            : this(status, false, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusEntry" /> class.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="buttonEnabled">if set to <c>true</c> [button enabled].</param>
        /// <param name="message">The message.</param>
        public StatusEntry(StatusType status, bool buttonEnabled, string message)
        {
            Status = status;
            SetPicture();
            ButtonEnabled = buttonEnabled;
            Message = string.IsNullOrEmpty(message) ? string.Empty : message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusEntry" /> class.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="buttonEnabled">if set to <c>true</c> [button enabled].</param>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        /// <param name="buttons">The buttons.</param>
        public StatusEntry(StatusType status, bool buttonEnabled, string message, string title, MessageBoxButtons buttons)
        {
            Status = status;
            SetPicture();
            ButtonEnabled = buttonEnabled;
            Message = message ?? string.Empty;
            Title = title ?? string.Empty;
            MessageBoxButtons = buttons;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="StatusEntry" /> class.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="buttonEnabled">if set to <c>true</c> [button enabled].</param>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="defaultValue">The default value.</param>
        public StatusEntry(StatusType status, bool buttonEnabled, string message, string title, MessageBoxButtons buttons, string defaultValue)
        {
            Status = status;
            SetPicture();
            ButtonEnabled = buttonEnabled;
            Message = message ?? string.Empty;
            Title = title ?? string.Empty;
            MessageBoxButtons = buttons;
            DefaultValue = defaultValue;
        }

        /// <summary>Gets the status.</summary>
        /// <value>The status.</value>
        public StatusType Status { get; private set; }

        /// <summary>Gets the image.</summary>
        /// <value>The image.</value>
        public Image Image { get; private set; }

        /// <summary>Gets the message.</summary>
        /// <value>The message.</value>
        public string Message { get; private set; }

        /// <summary>Gets the title.</summary>
        /// <value>The title.</value>
        public string Title { get; private set; }

        /// <summary>Gets a value indicating whether [button enabled].</summary>
        /// <value><c>true</c> if [button enabled]; otherwise, <c>false</c>.</value>
        public bool ButtonEnabled { get; private set; }
        
        /// <summary>Gets the default value.</summary>
        /// <value>The default value.</value>
        public string DefaultValue { get; private set; }

        /// <summary>Gets or sets the message box buttons.</summary>
        /// <value>The message box buttons.</value>
        public MessageBoxButtons MessageBoxButtons 
        { 
            get
            {
                return messageBoxButtons;
            }

            set
            {
                messageBoxButtons = value;
            }
        }

        /// <summary>
        /// Set the image relating with the message
        /// </summary>
        private void SetPicture()
        {
            switch (Status)
            {
                case StatusType.Empty:
                    Image = Properties.Resources.EmptyIcon;
                    break;
                case StatusType.Product:
                    Image = Properties.Resources.ProductIcon;
                    break;
                case StatusType.Error:
                    Image = Properties.Resources.ErrorIcon;
                    break;
                case StatusType.Info:
                    Image = SystemIcons.Information.ToBitmap();
                    break;
                case StatusType.Warning:
                    Image = Properties.Resources.WarningIcon;
                    break;
                case StatusType.Progress:
                    Image = Properties.Resources.ProgressIcon;
                    break;
                case StatusType.Download:
                    Image = Properties.Resources.DownloadIcon;
                    break;
                case StatusType.UserInteraction:
                    Image = Properties.Resources.WarningIcon;
                    break;

                case StatusType.AdvancedUserInteraction:
                    Image = Properties.Resources.WarningIcon;
                    break;

                case StatusType.InputUserInteraction:
                    Image = Properties.Resources.WarningIcon;
                    break;
            }
        }
    }
}
