/*
 * Stand-in for fastboot.exe, the Android flashing tool that the Gamma flash library (159) runs for
 * each step. It talks to the simulated phone of STANDIN_PHONE: "devices" lists it (serial
 * gamma.serialnumber) while it is a Gamma phone in fastboot (FuseLib.GammaPhone.Mode); "flash
 * <partition> <file>" checks the phone and reads the file, reporting on stderr as fastboot does;
 * "reboot" restarts the phone into normal mode. "-s <serial>" picks the phone by serial number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FuseLib;

namespace FastbootStandIn
{
    /// <summary>
    /// The fastboot command line over the simulated phone.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var arguments = new List<string>(args);
            string serial = null;
            if (arguments.Count > 1 && arguments[0] == "-s")
            {
                serial = arguments[1];
                arguments.RemoveRange(0, 2);
            }

            string phoneSerial = StandInPhone.Get("gamma.serialnumber", "0123456789ABCDEF");
            bool present = string.Equals(StandInPhone.Get("device"), "Gamma", StringComparison.OrdinalIgnoreCase)
                && string.Equals(GammaPhone.Mode, "Fastboot", StringComparison.OrdinalIgnoreCase)
                && (serial == null || serial == phoneSerial);
            string command = arguments.Count > 0 ? arguments[0] : string.Empty;
            if (command == "devices")
            {
                if (present)
                {
                    Console.Out.WriteLine(phoneSerial + "\tfastboot");
                }

                return 0;
            }

            if (!present)
            {
                Console.Error.WriteLine("error: no device in fastboot mode");
                return 1;
            }

            if (command == "flash" && arguments.Count == 3)
            {
                if (!File.Exists(arguments[2]))
                {
                    Console.Error.WriteLine("error: cannot load '{0}'", arguments[2]);
                    return 1;
                }

                Console.Error.WriteLine("sending '{0}' ({1} KB)...", arguments[1], new FileInfo(arguments[2]).Length / 1024);
                Console.Error.WriteLine("OKAY");
                Console.Error.WriteLine("writing '{0}'...", arguments[1]);
                Console.Error.WriteLine("OKAY");
                return 0;
            }

            if (command == "reboot")
            {
                GammaPhone.Mode = "Normal";
                Console.Error.WriteLine("rebooting...");
                return 0;
            }

            Console.Error.WriteLine("error: unknown command " + command);
            return 1;
        }
    }
}
