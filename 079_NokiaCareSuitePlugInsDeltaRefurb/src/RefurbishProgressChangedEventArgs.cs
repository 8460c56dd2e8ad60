/*
 * Adds a text message to the standard progress event data. The percentage and user state go to
 * ProgressChangedEventArgs unchanged.
 */
using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    internal class RefurbishProgressChangedEventArgs:ProgressChangedEventArgs
    {
        public RefurbishProgressChangedEventArgs(int progressPercentage, string message, object userState)
            : base(progressPercentage, userState)
        {
            Message=message;
        }

        public string Message
        {
            get;
            private set;
        }
    }
}
