/*
 * An AT command, or the phone's answer to it, as a raw message: the command text ends with a
 * carriage return; the answer's final result code ("OK" or an error) gives its status.
 */
using System;
using System.Text;
using Nokia.Fuse.Messages;

namespace Nokia.CareSuite.PlugIns.FornaxCommons
{
    /// <summary>
    /// Final result of an AT command.
    /// </summary>
    public enum AtStatus
    {
        Ok,
        Error
    }

    /// <summary>
    /// An AT command or its answer.
    /// </summary>
    public class AtMessage : RawMessage
    {
        /// <summary>
        /// Initializes a new instance of the AtMessage class with a command to send.
        /// </summary>
        /// <param name="atCommand">The command, e.g. "AT+MSDC?".</param>
        public AtMessage(string atCommand)
            : base(Encoding.ASCII.GetBytes(atCommand + "\r"), false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AtMessage class with a message received from the phone.
        /// </summary>
        /// <param name="message">The received message.</param>
        public AtMessage(Message message)
            : base(message.Contents, false)
        {
        }

        /// <summary>
        /// Gets the text of the command or answer, without the line ends around it.
        /// </summary>
        public string AtCommand
        {
            get { return Encoding.ASCII.GetString(this.Contents).Trim('\r', '\n', '\0'); }
        }

        /// <summary>
        /// Gets the final result: Ok when the last line of the text is "OK".
        /// </summary>
        public AtStatus Status
        {
            get
            {
                string[] lines = this.AtCommand.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                return lines.Length > 0 && lines[lines.Length - 1].Trim() == "OK" ? AtStatus.Ok : AtStatus.Error;
            }
        }
    }
}
