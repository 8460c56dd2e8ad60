/*
 * Lets a step report which navigator buttons are shown and which are enabled, each as a
 * combination of button flags.
 */
using Nokia.CareSuite.WinForms.WizardControl.Controls;

namespace Nokia.CareSuite.WinForms.WizardControl
{
    public interface IWizardStep
    {
        WizardNavigatorButton VisibleButtons { get; }
        
        WizardNavigatorButton EnabledButtons { get; }
    }
}
