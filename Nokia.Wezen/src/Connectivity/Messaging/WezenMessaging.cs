/*
 * JSON-RPC 2.0 messaging with the NCSd service of a Wezen device over its Fuse connection. A
 * request goes as one raw message holding its JSON text (UTF-8), and the answer comes back the
 * same way. SendAndReceive returns the response whose id matches the request; an error response
 * throws, and a "method not found" error also clears methodFound so that callers stop retrying.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using Nokia.Fuse;
using Nokia.Fuse.Messages;
using Nokia.Wezen.Connectivity.FuseAdaptation;
using Nokia.Wezen.Connectivity.ProtocolParsers.JsonRpc_20;
using Nokia.Wezen.Diagnostics;

namespace Nokia.Wezen.Connectivity.Messaging
{
    /// <summary>
    /// Messaging to a Wezen device over Fuse.
    /// </summary>
    public sealed class WezenMessaging : IWezenMessaging
    {
        private readonly IWezenFuseConnection wezenFuseConnection;
        private readonly object syncRoot = new object();
        private MessageStream messageStream;

        private WezenMessaging(IWezenFuseConnection wezenFuseConnection)
        {
            this.wezenFuseConnection = wezenFuseConnection;
        }

        /// <summary>
        /// Creates messaging on the given connection.
        /// </summary>
        /// <param name="wezenConnection">The connection; it must be an IWezenFuseConnection.</param>
        /// <returns>The messaging; Initialize must be called before use.</returns>
        public static IWezenMessaging CreateInstance(IWezenConnection wezenConnection)
        {
            if (wezenConnection == null)
            {
                throw new ArgumentNullException("wezenConnection");
            }

            var fuseConnection = wezenConnection as IWezenFuseConnection;
            if (fuseConnection == null)
            {
                throw new WrongConnectionTypeException(typeof(IWezenFuseConnection).ToString());
            }

            return new WezenMessaging(fuseConnection);
        }

        /// <summary>
        /// Opens the message stream on the connection's DTL messaging.
        /// </summary>
        public void Initialize()
        {
            lock (this.syncRoot)
            {
                if (this.messageStream != null)
                {
                    return;
                }

                this.messageStream = new MessageStream(this.wezenFuseConnection.GetDtlMessaging(), "Wezen messaging");
                if (this.messageStream.IsObjectIdFilterEnabled)
                {
                    this.messageStream.SetObjectIdFilterState(false);
                }
            }
        }

        /// <summary>
        /// Sends a JSON-RPC request without waiting for its response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="timeout">Send timeout.</param>
        public void Send(JsonRpcRequest request, TimeSpan timeout)
        {
            this.Send(ToMessage(request), timeout);
        }

        /// <summary>
        /// Sends a raw message without waiting for a response.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="timeout">Send timeout.</param>
        public void Send(Message message, TimeSpan timeout)
        {
            lock (this.syncRoot)
            {
                MessageStream stream = this.GetStream();
                stream.SendTimeout = timeout;
                stream.Send(message);
            }
        }

        /// <summary>
        /// Sends a JSON-RPC request and waits for its response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="timeout">Time to wait for the response.</param>
        /// <param name="methodFound">Set to false when the device doesn't have the method.</param>
        /// <returns>The response.</returns>
        public JsonRpcResponse SendAndReceive(JsonRpcRequest request, TimeSpan timeout, ref bool methodFound)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            Message answer;
            lock (this.syncRoot)
            {
                MessageStream stream = this.GetStream();
                stream.SendTimeout = timeout;
                stream.ReceiveTimeout = timeout;
                answer = stream.MsgIO(ToMessage(request));
            }

            string text = Encoding.UTF8.GetString(answer.Contents);
            Tracer<WezenMessaging>.WriteInformation(request.Method + ": " + text);

            JsonRpcResponse response = JsonConvert.DeserializeObject<JsonRpcResponse>(text);
            if (response == null || response.Id != request.Id)
            {
                throw new MessagingException("Invalid response to " + request.Method + ": " + text);
            }

            if (response.Error != null)
            {
                if (response.Error.Code == JsonRpcResponse.MethodNotFound)
                {
                    methodFound = false;
                }

                throw new MessagingException(request.Method + " failed: " + response.Error.Message);
            }

            return response;
        }

        /// <summary>
        /// Closes the message stream.
        /// </summary>
        public void Release()
        {
            lock (this.syncRoot)
            {
                if (this.messageStream != null)
                {
                    this.messageStream.Dispose();
                    this.messageStream = null;
                }
            }
        }

        private static Message ToMessage(JsonRpcRequest request)
        {
            return new RawMessage(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request)), false);
        }

        private MessageStream GetStream()
        {
            if (this.messageStream == null)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            return this.messageStream;
        }
    }
}
