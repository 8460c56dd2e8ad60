using System;

namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// Argument class for PreferenceManager event DefaultPreferencesUsed.
    /// </summary>
    public sealed class DefaultPreferencesUsedEventArgs : EventArgs
    {
        /// <summary>
        /// Builds DefaultPreferencesUsedEventArgs.
        /// </summary>
        /// <param name="reason">Reason of falling back to default Preferences.</param>
        public DefaultPreferencesUsedEventArgs(string reason)
        {
            Reason = reason;
        }

        /// <summary>
        /// Gets the reason for why default preferences are used.
        /// 
        /// This text is used to explain user why preferences were restored.
        /// </summary>
        public string Reason { get; private set; }
    }
}
