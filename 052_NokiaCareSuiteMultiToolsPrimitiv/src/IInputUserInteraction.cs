/*
 * Raises prompts that ask for text and takes back the dialog result together with the entered
 * value.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.MultiTools.Primitives
{
    public interface IInputUserInteraction
    {
        event EventHandler<InputUserInteractionEventArgs> OnInputUserInteraction;
        void SetInputUserInteraction(DialogResult continueAction, string resultValue);
    }
}
