/*
 * Stand-in for the link between the USB connectivity server and its communication streams
 * (g_cs.dll, stood in by native/g_cs.c): it hands the messages that Nokia.Fuse's MessageStream
 * sends to the simulated phone (StandInPhone) and gives back its answers. It also records the
 * server's installation folder in the registry, where Nokia.Fuse looks for the communication
 * streams library.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace FuseLib
{
    internal static class CommunicationStreams
    {
        private static readonly object SyncRoot = new object();
        private static Responder responder;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int Responder(IntPtr data, uint length, uint dataType, IntPtr answer, uint capacity);

        /// <summary>
        /// Connects the communication streams to the simulated phone, once per run.
        /// </summary>
        internal static void Connect()
        {
            lock (SyncRoot)
            {
                if (responder != null)
                {
                    return;
                }

                using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Nokia\Fuse"))
                {
                    key.SetValue("InstPath", Path.GetDirectoryName(typeof(CommunicationStreams).Assembly.Location));
                }

                responder = Answer;
                try
                {
                    NativeMethods.StandInSetResponder(responder);
                }
                catch (DllNotFoundException)
                {
                    // Without the native stand-in (no C compiler at build time) there is no
                    // message channel; connections and detection still work.
                }
            }
        }

        private static int Answer(IntPtr data, uint length, uint dataType, IntPtr answer, uint capacity)
        {
            var message = new byte[length];
            Marshal.Copy(data, message, 0, (int)length);
            var reply = StandInPhone.Exchange(message);
            if (reply == null || reply.Length > capacity)
            {
                return -1;
            }

            Marshal.Copy(reply, 0, answer, reply.Length);
            return reply.Length;
        }

        private static class NativeMethods
        {
            [DllImport("g_cs.dll", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void StandInSetResponder(Responder function);
        }
    }
}
