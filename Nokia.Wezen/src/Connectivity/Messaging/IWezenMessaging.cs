using System;
using Nokia.Fuse.Messages;
using Nokia.Wezen.Connectivity.ProtocolParsers.JsonRpc_20;

namespace Nokia.Wezen.Connectivity.Messaging
{
    /// <summary>
    /// Messaging to a Wezen device: JSON-RPC 2.0 calls to its NCSd service and raw messages.
    /// </summary>
    public interface IWezenMessaging : IInitializable, IReleasable
    {
        /// <summary>
        /// Sends a JSON-RPC request without waiting for its response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="timeout">Send timeout.</param>
        void Send(JsonRpcRequest request, TimeSpan timeout);

        /// <summary>
        /// Sends a raw message without waiting for a response.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="timeout">Send timeout.</param>
        void Send(Message message, TimeSpan timeout);

        /// <summary>
        /// Sends a JSON-RPC request and waits for its response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="timeout">Time to wait for the response.</param>
        /// <param name="methodFound">Set to false when the device doesn't have the method.</param>
        /// <returns>The response.</returns>
        JsonRpcResponse SendAndReceive(JsonRpcRequest request, TimeSpan timeout, ref bool methodFound);
    }
}
