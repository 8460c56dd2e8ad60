/*
 * Sends a string to another window synchronously through Win32 SendMessage with WM_COPYDATA
 * (0x4A). The string travels in a COPYDATASTRUCT as UTF-16 text, with CustomMessageId in dwData.
 * The bool overload calls the int overload with wParam 0 and turns its result into a flag.
 */
using System;
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.WinForms.Components
{
    public static class MessageHelper
    {
        [StructLayout(LayoutKind.Sequential)]
        internal struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            /// <summary>
            /// Marshaled as a UTF-16 string pointer for the duration of the call.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)] public string lpData;
        }

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        internal static extern int SendMessage(int hWnd, int msg, int wParam, ref COPYDATASTRUCT lParam);

        /// <summary>
        /// Put into dwData of every message sent here, so a receiver can compare it.
        /// </summary>
        internal const int CustomMessageId = 100;

        public static int SendWindowsStringMessage(int hWnd, int wParam, string msg)
        {
            int result = 0;

            // Handles of zero or below skip the call, and the method returns 0.
            if (hWnd > 0)
            {
                COPYDATASTRUCT copyDataS1;
                copyDataS1.dwData = (IntPtr)CustomMessageId;

                copyDataS1.lpData = msg;
                // Byte count without a terminating null, so "abc" gives 6.
                copyDataS1.cbData = msg.Length * sizeof(char);
                result = SendMessage(hWnd, 0x4A, wParam, ref copyDataS1);
            }

            return result;
        }

        public static bool SendWindowsStringMessage(int hWnd, string msg)
        {
            int result = SendWindowsStringMessage(hWnd, 0, msg);

            // A non-positive handle gives false, even though the int overload returns 0 for it.
            return hWnd > 0 && result == 0;
        }
    }
}
