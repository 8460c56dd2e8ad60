/*
 * Adds a text message to the standard progress event arguments; the message is set once, in the
 * constructor.
 */
using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    internal class ZuneUpdaterProgressChangedEventArgs : ProgressChangedEventArgs
    {
        public ZuneUpdaterProgressChangedEventArgs(int progressPercentage, string message, object userState)
            : base(progressPercentage, userState)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
