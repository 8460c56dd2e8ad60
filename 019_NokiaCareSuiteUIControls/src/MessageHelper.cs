/*
 * Sends a string to another process's window as a copy-data message. The text is packed in a
 * COPYDATASTRUCT tagged with CustomMessageId and passed by reference to SendMessage, which waits
 * until the target window has handled it. The boolean overload calls the integer one with wParam 0
 * and reduces its result to a flag.
 */
using System;
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.UI.Controls
{
    public static class MessageHelper
    {
        internal const Int32 CustomMessageId = 100;

        /// <summary>
        /// Field order and sequential layout must match the native structure, because the structure
        /// is marshalled by reference; LpData goes across as a wide-character string pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct COPYDATASTRUCT
        {
            public IntPtr DwData;
            public Int32 CbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string LpData;            
        }

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        internal static extern Int32 SendMessage(Int32 hWnd, Int32 msg, Int32 wParam, ref COPYDATASTRUCT lParam);        
        
        /// <summary>
        /// Send custom windows message between processes.
        /// This one is best used between unmanaged code and .NET code.
        /// </summary>
        /// <param name="hWnd">Target window handle; nothing is sent unless it is positive</param>
        /// <param name="wParam">Optional wParam, leave it 0</param>
        /// <param name="msg">Message</param>
        /// <returns>The result of SendMessage, or 0 if nothing was sent</returns>
        public static int SendWindowsStringMessage(Int32 hWnd, Int32 wParam, string msg)
        {
            int result = 0;
            if (hWnd > 0)
            {
                COPYDATASTRUCT cop;
                cop.DwData = (IntPtr)CustomMessageId;
                cop.LpData = msg;
                // msg must not be null here, because its Length is read; for example, "abc" gives
                // 6 bytes.
                cop.CbData = (msg.Length * 2); // number of bytes in message, each character is 2 bytes
                result = SendMessage(hWnd, 0x4A, wParam, ref cop);                
            }                        
            return result;
        }

        /// <summary>
        /// Send custom windows message between processes.
        /// This one is best used between unmanaged code and .NET code.
        /// </summary>
        /// <param name="hWnd">Target window handle; nothing is sent unless it is positive</param>
        /// <param name="msg">Message</param>
        /// <returns>True if the message was sent and the result was 0, false otherwise</returns>
        public static bool SendWindowsStringMessage(Int32 hWnd, string msg)
        {
            // A non-positive handle sends nothing, so that case returns false.
            int result = SendWindowsStringMessage(hWnd, 0, msg);
            return hWnd > 0 && result == 0;
        }        
    }
}
