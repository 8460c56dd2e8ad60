/*
 * Declares what each wizard step exposes: a string id, optional previous and next step ids, header
 * and progress labels, a StepState, and Visible and Dock properties typed like those of a WinForms
 * control. A step holds a reference to its controller, has start, initialize, deinitialize,
 * validate and data-transfer calls, and raises events on state changes, completion and
 * presentation-mode changes.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Wizard
{
    public interface IWizardStep
    {
        event EventHandler<StepStateChangedEventArgs> StepStateChanged;
        event EventHandler<StepCompletedEventArgs> StepCompleted;
        event EventHandler<WizardStepPresentationModeEventArgs> PresentationModeChanged;

        IWizardController WizardController { get; set; }

        string StepId { get; set; }
        string StepHeaderLabel { get; set; }
        string StepProgressLabel { get; set; }
        StepState StepState { get; set; }
        string PreviousStepId { get; set; }
        string NextStepId { get; set; }

        bool Visible { get; set; }
        bool CanContinueToNextStepIfFails { get; set; }
        DockStyle Dock { get; set; }

        void Start();

        void Initialize();
        void Deinitialize();

        bool ValidateData();
        void SetDataToContoller();
    }

    public enum StepState { NotStarted, Started, Completed, Disabled, Failed, Error }

    public enum WizardStepPresentationModes { OriginalContent, SubStep }
}
