namespace Nokia.Draco.Connectivity.Indications
{
    /// <summary>
    /// Interface that must be implemented by Indications.
    /// </summary>
    public interface IIndication
    {
        /// <summary>
        /// Subscribes indications from the specified server.
        /// </summary>
        /// <param name="dracoConnection">IDracoConnection interface.</param>
        /// <param name="server">The server whose indications are to be captured.</param>
        void Subscribe(IDracoConnection dracoConnection, byte server);

        /// <summary>
        /// Unsubscribes indications from the specified server.
        /// </summary>
        /// <param name="dracoConnection">IDracoConnection interface.</param>
        /// <param name="server">The server whose indications are to be ignored.</param>
        void Unsubscribe(IDracoConnection dracoConnection, byte server);
    }
}
