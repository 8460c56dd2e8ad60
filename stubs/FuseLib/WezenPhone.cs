/*
 * Stand-in for the NCSd service of a Wezen phone, which answers JSON-RPC 2.0 requests over the
 * phone's USB connection (one raw message of UTF-8 JSON text each way). It answers, from the
 * simulated phone (FuseLib.StandInPhone), the calls that read the phone's identity: GetProductCode
 * (key wezen.productcode), GetSwVersion (key software.version) and GetSerialNumber, whose result
 * object holds the IMEI (key wezen.imei). Other methods, and values the
 * phone file doesn't have, get the JSON-RPC "method not found" error, as the real service gives
 * for calls it doesn't know. Messages that are not JSON-RPC requests, or sent while the phone file
 * names no Wezen device, are left to other responders.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Script.Serialization;
using FuseLib;

namespace WezenPhone
{
    /// <summary>
    /// The NCSd service of the simulated Wezen phone.
    /// </summary>
    public static class NcsdService
    {
        private static readonly Dictionary<string, string> Keys = new Dictionary<string, string>
        {
            { "GetProductCode", "wezen.productcode" },
            { "GetSwVersion", "software.version" },
            { "GetSerialNumber", "wezen.imei" },
        };

        private static readonly object SyncRoot = new object();
        private static bool registered;

        /// <summary>
        /// Registers the service as a responder of the simulated phone, once per run; it runs when
        /// Interop.FuseLib loads, as the other families' responders do.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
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

        /// <summary>
        /// Answers a JSON-RPC request sent to a Wezen phone; null for any other message.
        /// </summary>
        public static byte[] Answer(byte[] message)
        {
            if (!string.Equals(StandInPhone.Get("device"), "Wezen", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var serializer = new JavaScriptSerializer();
            Dictionary<string, object> request;
            try
            {
                request = serializer.Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(message));
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }

            object version;
            object method;
            if (request == null || !request.TryGetValue("jsonrpc", out version) || !"2.0".Equals(version)
                || !request.TryGetValue("method", out method) || !(method is string))
            {
                return null;
            }

            object id;
            request.TryGetValue("id", out id);
            var response = new Dictionary<string, object> { { "jsonrpc", "2.0" } };
            string key;
            string value = Keys.TryGetValue((string)method, out key) ? StandInPhone.Get(key) : null;
            if (value != null)
            {
                response["result"] = (string)method == "GetSerialNumber" ? (object)new Dictionary<string, object> { { "SerialNumber", value } } : value;
            }
            else
            {
                response["error"] = new Dictionary<string, object> { { "code", -32601 }, { "message", "Method not found" } };
            }

            response["id"] = id;
            return Encoding.UTF8.GetBytes(serializer.Serialize(response));
        }
    }
}
