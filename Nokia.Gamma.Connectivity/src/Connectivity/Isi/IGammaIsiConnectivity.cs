namespace Nokia.Gamma.Connectivity.Isi
{
    using System;
    using Nokia.Fuse.Messages;

    /// <summary>
    /// ISI messaging with a Gamma phone.
    /// </summary>
    public interface IGammaIsiConnectivity
    {
        /// <summary>
        /// Binds the messaging to the phone's connection.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Sends an ISI request and waits for its response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="timeSpan">How long to wait for the response.</param>
        /// <returns>The response.</returns>
        IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan);

        /// <summary>
        /// Waits for the next ISI message of the ongoing transaction.
        /// </summary>
        /// <returns>The message.</returns>
        IsiMessage WaitIsi();
    }
}
