namespace Nokia.Fuse
{
    /// <summary>
    /// The reservation of a connection or a messaging channel.
    /// </summary>
    public interface IConnectionReservation
    {
        /// <summary>
        /// Gets or sets the reservation state.
        /// </summary>
        ConnectionReservationState ReservationState { get; set; }

        /// <summary>
        /// Converts the internal object to the given type.
        /// </summary>
        T Translate<T>();

        /// <summary>
        /// Sets the reservation key.
        /// </summary>
        void SetReservationKey(string reservationKey);
    }
}
