namespace Nokia.CareSuite.Connectivity
{
    #region Using Directives

    using System;

    #endregion

    /// <summary>
    /// Event arguments that carry the information of the active omsi connection
    /// </summary>
    public class OmsiConnectionStateChangedEventArgs : EventArgs
    {
        public OmsiConnectionStateChangedEventArgs(string connectionId, bool productConnected)
        {
            ConnectionId = connectionId;
            ProductConnected = productConnected;
        }

        #region Public Properties

        /// <summary>
        /// Gets the connection id.
        /// </summary>
        public string ConnectionId { get; private set; }

        /// <summary>
        /// Gets the product connected flag.
        /// </summary>
        public bool ProductConnected { get; private set; }

        #endregion
    }
}
