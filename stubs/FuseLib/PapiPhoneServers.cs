/*
 * Stand-in for the PhoNet servers of a Papi (Series 40) phone that the Papi plug-ins reach through
 * the Product API's raw messaging: the camera server (resource 0x61) answers the camera info query
 * (message 0x0B, the torch state in bit 2 of byte 21) and switches the torch (message 0xA0), from and
 * to papi.torch (On/Off); the sensor server (resource 0x47) answers the proximity sensor status
 * (message 0x02, byte 16: 0 = covered) from papi.proximity (Covered or Uncovered) and acknowledges its
 * other (setup) messages. It answers only while the phone file names a Papi device, and is registered with
 * StandInPhone when this assembly loads.
 */
using System;

namespace FuseLib
{
    /// <summary>
    /// The camera and sensor servers of a simulated Papi phone.
    /// </summary>
    public static class PapiPhoneServers
    {
        private const byte CameraServer = 0x61;
        private const byte SensorServer = 0x47;
        private const int MessageIdIndex = 9;

        /// <summary>
        /// Answers a camera or sensor request sent to a Papi phone; null for any other message.
        /// </summary>
        public static byte[] Respond(byte[] message)
        {
            if (message == null || message.Length < MessageIdIndex + 2
                || !string.Equals(StandInPhone.Get("device"), "Papi", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            bool torch = string.Equals(StandInPhone.Get("papi.torch"), "On", StringComparison.OrdinalIgnoreCase);
            if (message[3] == SensorServer && message[MessageIdIndex] != 0x02)
            {
                return Answer(message, 12, 10, 0);
            }

            switch ((message[3] << 8) | message[MessageIdIndex])
            {
                case (CameraServer << 8) | 0x0B:
                    return Answer(message, 22, 21, (byte)(torch ? 4 : 0));
                case (CameraServer << 8) | 0xA0:
                    StandInPhone.Set("papi.torch", message[10] == 1 ? "On" : "Off");
                    return Answer(message, 12, 10, 0);
                case (SensorServer << 8) | 0x02:
                    var covered = string.Equals(StandInPhone.Get("papi.proximity"), "Covered", StringComparison.OrdinalIgnoreCase);
                    return Answer(message, 20, 16, (byte)(covered ? 0 : 1));
                default:
                    return null;
            }
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RegisterPapi()
        {
            StandInPhone.RegisterResponder(Respond);
        }

        /// <summary>
        /// The response: the PhoNet header with receiver and sender swapped, the request's UTID and
        /// message id plus one, of the given length with the value at the given byte.
        /// </summary>
        private static byte[] Answer(byte[] request, int length, int index, byte value)
        {
            var answer = new byte[length];
            answer[0] = request[0];
            answer[1] = request[2];
            answer[2] = request[1];
            answer[3] = request[3];
            answer[4] = (byte)((length - 6) >> 8);
            answer[5] = (byte)(length - 6);
            answer[6] = request[7];
            answer[7] = request[6];
            answer[8] = request[8];
            answer[9] = (byte)(request[MessageIdIndex] + 1);
            answer[index] = value;
            return answer;
        }
    }
}
