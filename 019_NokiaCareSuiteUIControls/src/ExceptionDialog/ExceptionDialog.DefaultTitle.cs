/*
 * The constructor the programs' unhandled-exception handlers call with only the exception: the
 * dialog takes the default error title, shows the exception's message and offers its full text as
 * details.
 */
using System;
using Nokia.CareSuite.UI.Controls.Properties;

namespace Nokia.CareSuite.UI.Controls.ExceptionDialog
{
    public sealed partial class ExceptionDialog
    {
        /// <summary>
        ///  Construct new <see cref="ExceptionDialog"/> for an exception.
        /// </summary>
        /// <param name="exception"> Caught exception. </param>
        public ExceptionDialog(Exception exception)
            : this(Resources.ExceptionDialog_Title, exception.Message, exception)
        {
        }

        /// <summary>
        ///  Construct new <see cref="ExceptionDialog"/> for an exception, with a message of its own.
        /// </summary>
        /// <param name="message"> Error dialog message. </param>
        /// <param name="exception"> Caught exception. </param>
        public ExceptionDialog(string message, Exception exception)
            : this(Resources.ExceptionDialog_Title, message, exception)
        {
        }
    }
}
