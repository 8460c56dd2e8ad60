using System;
using System.Windows.Forms;


namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Custom numeric textbox.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        /// <summary>
        /// Message.
        /// </summary>
        /// <param name="m">Message.</param>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0302)
            {
                int pasteValue;
                if (!Clipboard.ContainsText() || !int.TryParse(Clipboard.GetText(), out pasteValue))
                    return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// OnKeyPress.
        /// </summary>
        /// <param name="e">Key press event arguments.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            Keys modifiers = ModifierKeys;

            if (Char.IsNumber(e.KeyChar) ||
                e.KeyChar == '\b' || // Backspace
                ((modifiers & Keys.Control) == Keys.Control && // CTRL key is pressed as well and...
                (e.KeyChar == '\x03' || // CTRL-C
                 e.KeyChar == '\x16' || // CTRL-V
                 e.KeyChar == '\x18' || // CTRL-X
                 e.KeyChar == '\x1A'))) // CTRL-Z
            {
                base.OnKeyPress(e);
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
