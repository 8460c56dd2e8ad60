/*
 * State of a Delta adaptation (connection id, product connected, ready) and the event data that
 * reports its changes.
 */
using System;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// The state of a Delta adaptation.
    /// </summary>
    public sealed class DeltaIsiState
    {
        public DeltaIsiState(string connectionId, bool isProductConnected, bool isReady)
        {
            this.ConnectionId = connectionId;
            this.IsProductConnected = isProductConnected;
            this.IsReady = isReady;
        }

        public string ConnectionId { get; private set; }

        public bool IsProductConnected { get; private set; }

        public bool IsReady { get; private set; }
    }

    /// <summary>
    /// Data of a Delta adaptation state change.
    /// </summary>
    public class DeltaIsiStateChangedEventArgs : EventArgs
    {
        public DeltaIsiStateChangedEventArgs(DeltaIsiState oldState, DeltaIsiState newState)
        {
            this.OldState = oldState;
            this.NewState = newState;
        }

        public DeltaIsiState OldState { get; private set; }

        public DeltaIsiState NewState { get; private set; }
    }
}
