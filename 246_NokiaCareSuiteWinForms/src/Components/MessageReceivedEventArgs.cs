/*
 * Wraps a raw window message (handle, message id, both parameters and result) as event data. It
 * inherits a Handled flag that a handler can set to mark the message as consumed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Components
{
	public class MessageReceivedEventArgs: HandledEventArgs
	{
		public IntPtr HWnd { get; set; }

		public int Msg { get; set; }

		public IntPtr LParam { get; set; }

		public IntPtr Result { get; set; }

		public IntPtr WParam { get; set; }

		/// <summary>
		/// Copies each field of the WinForms Message through the full constructor.
		/// </summary>
		public MessageReceivedEventArgs(Message message): this(message.HWnd, message.Msg, message.WParam, message.LParam, message.Result)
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

		public override string ToString()
		{
			// Rebuilds a Message from the current property values so the text matches standard
			// WinForms message formatting.
			Message m = new Message();
			m.HWnd = HWnd;
			m.Msg = Msg;
			m.WParam = WParam;
			m.LParam = LParam;
			m.Result = Result;

			return m.ToString();
		}
	}
}
