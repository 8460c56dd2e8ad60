/*
 * Stand-in for the NCSd service of a Wezen phone, which answers JSON-RPC 2.0 requests over the
 * phone's USB connection. It answers, from the simulated phone (FuseLib.StandInPhone), the calls
 * that read the phone's identity: GetProductCode (key product.productcode) and GetSwVersion (key
 * software.version). Other methods, and values the phone file doesn't have, get the JSON-RPC
 * "method not found" error, as the real service gives for calls it doesn't know. Messages that
 * are not JSON-RPC requests, or sent while the phone file names no Wezen device, are left to
 * other responders.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FuseLib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WezenPhone
{
    /// <summary>
    /// The NCSd service of the simulated Wezen phone.
    /// </summary>
    public static class NcsdService
    {
        private static readonly Dictionary<string, string> Keys = new Dictionary<string, string>
        {
            { "GetProductCode", "product.productcode" },
            { "GetSwVersion", "software.version" },
        };

        private static readonly object SyncRoot = new object();
        private static bool registered;

        /// <summary>
        /// Registers the service as a responder of the simulated phone, once per run.
        /// </summary>
        public static void Register()
        {
            lock (SyncRoot)
            {
                if (!registered)
                {
                    StandInPhone.RegisterResponder(Answer);
                    registered = true;
                }
            }
        }

        private static byte[] Answer(byte[] message)
        {
            if (!string.Equals(StandInPhone.Get("device"), "Wezen", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            JObject request;
            try
            {
                request = JObject.Parse(Encoding.UTF8.GetString(message));
            }
            catch (JsonException)
            {
                return null;
            }

            if ((string)request["jsonrpc"] != "2.0" || request["method"] == null)
            {
                return null;
            }

            var response = new JObject { { "jsonrpc", "2.0" } };
            string key;
            string value = Keys.TryGetValue((string)request["method"], out key) ? StandInPhone.Get(key) : null;
            if (value != null)
            {
                response["result"] = value;
            }
            else
            {
                response["error"] = new JObject { { "code", -32601 }, { "message", "Method not found" } };
            }

            response["id"] = request["id"];
            return Encoding.UTF8.GetBytes(response.ToString(Formatting.None));
        }
    }
}
