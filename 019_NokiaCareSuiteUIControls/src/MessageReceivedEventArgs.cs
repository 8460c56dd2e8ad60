/*
 * One window message seen by a WindowMessageProxy. Handlers may set Result and mark it Handled so
 * that the proxy does not pass the message on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public class MessageReceivedEventArgs : HandledEventArgs
    {
        public MessageReceivedEventArgs(Message message)
            : this(message.HWnd, message.Msg, message.WParam, message.LParam, message.Result)
        {
        }

        public MessageReceivedEventArgs(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, IntPtr result)
        {
            HWnd = hWnd;
            Msg = msg;
            WParam = wParam;
            LParam = lParam;
            Result = result;
        }

        public IntPtr HWnd { get; set; }

        public int Msg { get; set; }

        public IntPtr WParam { get; set; }

        public IntPtr LParam { get; set; }

        public IntPtr Result { get; set; }
    }
}
