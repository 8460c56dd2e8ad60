/*
 * Stand-in for the AT command server of a Sirrah (MediaTek-based, "Maukka") phone that the Maukka
 * test plug-ins reach over its AT endpoint (port ending &2): the light control AT+EDFT=<light>,<level>
 * (writes maukka.light.<light>), the memory card slot AT+MSDC (maukka.memorycard: present or
 * absent; the slot's power state maukka.msdc), the SIM detection AT+ETSM? (maukka.sim) and the
 * camera illumination read AT+ECMFP=2 (maukka.camera), the audio loop AT+EMAUDIO=<loop> (writes
 * maukka.audioloop) and the earphone status AT+ERPTST (maukka.earphone). Other commands get ERROR. As with echo on,
 * each answer starts with the command. It answers only when the
 * phone file names a Sirrah device, and is registered with StandInPhone when this assembly loads.
 */
using System;
using System.Text;

namespace FuseLib
{
    /// <summary>
    /// The AT command server of a simulated Sirrah phone.
    /// </summary>
    public static class MaukkaPhone
    {
        /// <summary>
        /// Answers an AT command (ASCII text ending with a carriage return) sent to a Sirrah phone;
        /// null for any other message.
        /// </summary>
        public static byte[] Respond(byte[] message)
        {
            if (message == null || message.Length < 3 || message[0] != (byte)'A' || message[1] != (byte)'T'
                || message[message.Length - 1] != (byte)'\r'
                || !string.Equals(StandInPhone.Get("device"), "Sirrah", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            string command = Encoding.ASCII.GetString(message).TrimEnd('\r');
            return Encoding.ASCII.GetBytes(command + "\r\n" + Answer(command) + "\r\n");
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            StandInPhone.RegisterResponder(Respond);
        }

        private static string Answer(string command)
        {
            if (command.StartsWith("AT+EDFT=", StringComparison.Ordinal))
            {
                string[] values = command.Substring(8).Split(',');
                int light, level;
                if (values.Length != 2 || !int.TryParse(values[0], out light) || !int.TryParse(values[1], out level))
                {
                    return "ERROR";
                }

                StandInPhone.Set("maukka.light." + light, level.ToString());
                return "OK";
            }

            if (command.StartsWith("AT+EMAUDIO=", StringComparison.Ordinal))
            {
                StandInPhone.Set("maukka.audioloop", command.Substring(11));
                return "OK";
            }

            string card = StandInPhone.Get("maukka.memorycard");
            string sim = StandInPhone.Get("maukka.sim");
            string camera = StandInPhone.Get("maukka.camera");
            switch (command)
            {
                case "AT+ETSM?":
                    return sim == null ? "ERROR" : "+ETSM: " + sim + "\r\nOK";
                case "AT+ERPTST":
                    string earphone = StandInPhone.Get("maukka.earphone");
                    return earphone == null ? "ERROR" : "+ERPTST: " + earphone + "\r\nOK";
                case "AT+ECMFP=2":
                    return camera == null ? "ERROR" : "+ECMFP: " + camera + "\r\nOK";
                case "AT+MSDC=0":
                case "AT+MSDC=2":
                    StandInPhone.Set("maukka.msdc", command.Substring(8));
                    return command.EndsWith("0", StringComparison.Ordinal) ? "OK"
                        : card == null ? "ERROR" : "+MSDC: " + (card == "present" ? "1" : "0") + "\r\nOK";
                case "AT+MSDC?":
                    return card == "present" && StandInPhone.Get("maukka.msdc") == "2" ? "+MSDC: 2\r\nOK" : "ERROR";
                default:
                    return "ERROR";
            }
        }
    }
}
