/*
 * A JSON-RPC 2.0 request to the phone's NCSd service: the method name, its parameters and an id
 * that the answer carries back. Each request gets the next id of the process.
 */
using System.Threading;
using Newtonsoft.Json;

namespace Nokia.Wezen.Connectivity.ProtocolParsers.JsonRpc_20
{
    /// <summary>
    /// JSON-RPC 2.0 request.
    /// </summary>
    public class JsonRpcRequest
    {
        private static int lastId;

        /// <summary>
        /// Initializes a new request of the given method.
        /// </summary>
        /// <param name="method">Name of the method to call.</param>
        public JsonRpcRequest(string method)
        {
            this.JsonRpc = "2.0";
            this.Method = method;
            this.Id = Interlocked.Increment(ref lastId);
        }

        /// <summary>
        /// Gets the protocol version, "2.0".
        /// </summary>
        [JsonProperty("jsonrpc")]
        public string JsonRpc { get; private set; }

        /// <summary>
        /// Gets the name of the method to call.
        /// </summary>
        [JsonProperty("method")]
        public string Method { get; private set; }

        /// <summary>
        /// Gets or sets the parameters of the call; none when null.
        /// </summary>
        [JsonProperty("params", NullValueHandling = NullValueHandling.Ignore)]
        public object Parameters { get; set; }

        /// <summary>
        /// Gets the id of the request.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; private set; }
    }
}
