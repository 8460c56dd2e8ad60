namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides association <see cref="SwitchWatcher"/> class <see cref="SwitchWatcher.SwitchStateChanged"/> event with it's event data class
    /// </summary>
    internal class SwitchStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchStateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="switches">The switches TA data.</param>
        public SwitchStateChangedEventArgs(IEnumerable<SwitchTestInfo> switches)
        {
            // The sequence is kept as given, not copied, so a caller that passes a lazy query sees
            // it evaluated each time a subscriber enumerates it; the watcher always passes a
            // filled list.
            SwitchTestInfoCollection = switches;
        }

        /// <summary>
        /// Gets the switch test information collection.
        /// </summary>
        /// <value>The switch test information collection.</value>
        public IEnumerable<SwitchTestInfo> SwitchTestInfoCollection { get; private set;}
    }
}
