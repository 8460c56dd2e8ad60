/*
 * Immutable event data carrying a single flag, set once in the constructor, that says whether an
 * integrity check can currently be run.
 */
using System;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck.EventArgs
{
    internal sealed class IntegrityCheckAvailableChangedEventArgs : System.EventArgs
    {
        public IntegrityCheckAvailableChangedEventArgs(bool available)
        {
            IsAvailable = available;
        }
        public bool IsAvailable { get; private set; }
    }
}
