/*
 * A JSON-RPC 2.0 response of the phone's NCSd service: the result of the call, or the error that
 * the service returned instead, and the id of the request that it answers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Nokia.Wezen.Connectivity.ProtocolParsers.JsonRpc_20
{
    /// <summary>
    /// JSON-RPC 2.0 response.
    /// </summary>
    public class JsonRpcResponse
    {
        /// <summary>
        /// Error code of a call to a method that the service doesn't have.
        /// </summary>
        public const int MethodNotFound = -32601;

        /// <summary>
        /// Gets or sets the protocol version.
        /// </summary>
        [JsonProperty("jsonrpc")]
        public string JsonRpc { get; set; }

        /// <summary>
        /// Gets or sets the result of the call; null when the call failed.
        /// </summary>
        [JsonProperty("result")]
        public JToken Result { get; set; }

        /// <summary>
        /// Gets or sets the error of a failed call; null when the call succeeded.
        /// </summary>
        [JsonProperty("error", NullValueHandling = NullValueHandling.Ignore)]
        public JsonRpcError Error { get; set; }

        /// <summary>
        /// Gets or sets the id of the request that this response answers.
        /// </summary>
        [JsonProperty("id")]
        public int? Id { get; set; }
    }

    /// <summary>
    /// Error object of a JSON-RPC 2.0 response.
    /// </summary>
    public class JsonRpcError
    {
        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
