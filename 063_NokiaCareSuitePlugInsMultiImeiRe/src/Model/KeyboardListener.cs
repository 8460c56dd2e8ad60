/*
 * Hears the characters typed into the program's windows, wherever the focus is, as a barcode
 * scanner types them: a message filter of the program's message loop that reports each character
 * message and lets it pass on.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Reports the characters typed into the program's windows.
    /// </summary>
    internal sealed class KeyboardListener : IMessageFilter, IDisposable {

        private const int WmChar = 0x0102;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyboardListener"/> class; it listens until
        /// it is disposed.
        /// </summary>
        public KeyboardListener() {
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Occurs when a character is typed.
        /// </summary>
        public event KeyPressEventHandler KeyPress;

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void Dispose() {
            Application.RemoveMessageFilter(this);
        }

        /// <summary>
        /// Reports a character message; no message is held back.
        /// </summary>
        public bool PreFilterMessage(ref Message m) {
            var handler = this.KeyPress;
            if (m.Msg == WmChar && handler != null) {
                handler(this, new KeyPressEventArgs((char)m.WParam.ToInt64()));
            }

            return false;
        }
    }
}
