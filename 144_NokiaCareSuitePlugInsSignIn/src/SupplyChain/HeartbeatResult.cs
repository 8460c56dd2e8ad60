namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    using System;

    /// <summary>
    /// Represents the result of a heartbeat query.
    /// </summary>
    internal class HeartbeatResult
    {
        /// <summary>
        /// Gets/sets the heartbeat status code.
        /// </summary>
        public HeartbeatStatusCode Code { get; set; }

        /// <summary>
        /// Gets/sets the heartbeat status message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets/sets the password expiration date.
        /// </summary>
        /// <value>
        /// The password expiration date if the status is set to passwordExpiring
        /// <see langword="null" /> if there is no expiration date information.
        /// </value>
        public DateTime? ExpirationDate { get; set; }
    }
}
