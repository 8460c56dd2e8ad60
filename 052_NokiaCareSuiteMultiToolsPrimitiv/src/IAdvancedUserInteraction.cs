/*
 * Raises titled prompts and takes back the user's answer as a DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.MultiTools.Primitives
{
    public interface IAdvancedUserInteraction
    {
        event EventHandler<AdvancedUserInteractionEventArgs> OnAdvancedUserInteraction;
        void SetAdvancedUserInteraction(DialogResult continueAction);
    }
}
