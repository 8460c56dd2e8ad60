/*
 * Display states for one item in the wizard's step flow; Undefined is the default zero value.
 */
namespace Nokia.CareSuite.WinForms.WizardControl.Controls
{
    public enum WizardStepFlowItemState
    {
        Undefined,
        CurrentStep,
        Complete,
        NotOk,
        NotRun,
        Skipped
    }
}
