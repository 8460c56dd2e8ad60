/*
 * A message to the user with a picture beside it (success, failure, warning) and one OK button,
 * which closes the dialog with OK; Escape does the same. The form host builds it empty and sets
 * the title, message and picture afterwards; the plug-ins pass them to a constructor.
 */
using System.Drawing;
using Nokia.CareSuite.UI.Controls.Properties;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Dialog that shows a message with a picture.
    /// </summary>
    public partial class MessageDialog : CareSuiteForm
    {
        /// <summary>
        /// Creates a message dialog with no title, message or picture yet.
        /// </summary>
        public MessageDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates a message dialog with the default title.
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="image">The picture beside the message.</param>
        public MessageDialog(string message, Image image)
            : this(message, Resources.MessageDialog_Title, image)
        {
        }

        /// <summary>
        /// Creates a message dialog.
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="title">The dialog title.</param>
        /// <param name="image">The picture beside the message.</param>
        public MessageDialog(string message, string title, Image image)
            : this()
        {
            Text = title;
            MessageText = message;
            Image = image;
        }

        /// <summary>
        /// Creates a message dialog with the default title that can stay above all other windows.
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="image">The picture beside the message.</param>
        /// <param name="topMost">Whether the dialog stays above all other windows.</param>
        public MessageDialog(string message, Image image, bool topMost)
            : this(message, image)
        {
            TopMost = topMost;
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string MessageText
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }

        /// <summary>
        /// Gets or sets the picture beside the message.
        /// </summary>
        public Image Image
        {
            get { return pictureBox.Image; }
            set { pictureBox.Image = value; }
        }
    }
}
