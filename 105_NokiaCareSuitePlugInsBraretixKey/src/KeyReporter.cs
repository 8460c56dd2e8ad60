namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
    using System;
    using Nokia.Braretix.Product.UserInterface;

    /// <summary>
    /// Reports key events read from key source.
    /// .NET Adapter wrapper for device adaptation layer IBraretixUserInterface interface.
    /// </summary>
    public class KeyReporter
    {
        private readonly IBraretixUserInterface keySource;
        /// <summary>
        /// Starts true so that only the first read after construction is discarded.
        /// </summary>
        private bool skipArlamdavedEntries = true;

        /// <summary>
        /// Occurs when a key event has been received.
        /// </summary>
        public event EventHandler<KeyStatusEventArgs> KeyEventReceived;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyReporter"/> class.
        /// </summary>
        /// <param name="keySource">The key source from <see cref="IBraretixUserInterface"/>.</param>
        public KeyReporter(IBraretixUserInterface keySource)
        {
            if (keySource == null)
            {
                throw new ArgumentNullException("keySource");
            }

            this.keySource = keySource;
        }

        /// <summary>
        /// Polls key events.
        /// </summary> 
        public void PollKeyEvents()
        {
            // The read is done even on the skipped first call, so whatever the source returns then
            // is consumed and dropped.
            var result = this.keySource.KeypadResultRead();
            if (this.skipArlamdavedEntries)
            {
                this.skipArlamdavedEntries = false;
                return;
            }

            // A nonzero status means the read produced no usable events, so nothing is raised.
            if (result.KeypadResultStatus != 0)
            {
                return;
            }

            if (result.ScanCode == null)
            {
                return;
            }
            
            // State is indexed in step with ScanCode and must be at least as long, or this loop
            // throws.
            for (var idx = 0; idx < result.ScanCode.Length; idx++)
            {
                // One event is raised per entry, in the order the source returned them.
                Utilities.RaiseEvent(this.KeyEventReceived, this, new KeyStatusEventArgs(result.ScanCode[idx], result.State[idx]));
            }
        }
    }
}
