/*
 * The way the form host builds the error dialog: an empty dialog with the single OK button, whose
 * title, texts and exception are set afterwards. The header, description and error text stand one
 * under the other in the message; an exception puts its full text in the details, which the
 * details check box opens.
 */
using System;
using System.Linq;
using Nokia.CareSuite.UI.Controls.Properties;

namespace Nokia.CareSuite.UI.Controls
{
    public sealed partial class ErrorDialog
    {
        private string headerText;
        private string descriptionText;
        private string errorText;
        private Exception exception;

        /// <summary>
        /// Creates an error dialog with an OK button and no texts yet.
        /// </summary>
        public ErrorDialog()
            : this(null, null)
        {
        }

        /// <summary>
        /// Gets or sets the first line of the message, saying that something failed.
        /// </summary>
        public string HeaderText
        {
            get { return headerText; }
            set
            {
                headerText = value;
                ShowMessageText();
            }
        }

        /// <summary>
        /// Gets or sets the text under the header, saying what could not be done.
        /// </summary>
        public string DescriptionText
        {
            get { return descriptionText; }
            set
            {
                descriptionText = value;
                ShowMessageText();
            }
        }

        /// <summary>
        /// Gets or sets the error itself, shown last in the message.
        /// </summary>
        public string ErrorText
        {
            get { return errorText; }
            set
            {
                errorText = value;
                ShowMessageText();
            }
        }

        /// <summary>
        /// Gets or sets the exception behind the error; its full text is offered as details.
        /// </summary>
        public Exception Exception
        {
            get { return exception; }
            set
            {
                exception = value;
                textBox1.Text = value != null ? value.ToString() : string.Empty;
                checkBox1.Text = Resources.CareSuiteErrorDialog_Details_CheckBox_Text;
                checkBox1.Visible = value != null;
            }
        }

        private void ShowMessageText()
        {
            var lines = new[] { headerText, descriptionText, errorText }.Where(text => !string.IsNullOrEmpty(text));
            label1.Text = string.Join(Environment.NewLine + Environment.NewLine, lines);
        }
    }
}
