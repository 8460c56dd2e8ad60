/*
 * Declares the contract for a wizard controller: an ordered, read-only list of steps, the current
 * step, an overall WizardState and a Busy flag. Steps are looked up by string id or by type, and
 * next and previous ids are resolved from a given step id. Events announce added steps,
 * current-step changes, readiness to finish, finishing, and whether going back or cancelling is
 * allowed.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Wizard
{
    public interface IWizardController
    {
        event EventHandler<WizardReadyToFinishEventArgs> WizardReadyToFinish;
        event EventHandler<WizardFinishedEventArgs> WizardFinished;
        event EventHandler<CurrentStepChangedEventArgs> CurrentStepChanged;
        event EventHandler<StepAddedEventArgs> StepAdded;
        event EventHandler<ReturnToPreviousStepAllowedEventArgs> ReturnToPreviousStepAllowed;
        event EventHandler<CancelWizardAllowedEventArgs> CancelWizardAllowed;

        ReadOnlyCollection<IWizardStep> Steps { get; }
        IWizardStep CurrentStep { get; set; }

        WizardState State { get; set; }
        bool Busy { get; set; }

        void AddStep(IWizardStep step);
        void GoToStep(string stepId);
        IWizardStep GetStep(string stepId);
        T GetStep<T>() where T : IWizardStep;
        int GetStepIndex(IWizardStep step);
        string GetNextStepId(string currentStepId);
        string GetPreviousStepId(string currentStepId);
        void ReadyToFinish();
        void Finish();
    }

    /// <summary>
    /// Overall wizard status held in State; the two completed values separate finishing with errors
    /// from finishing successfully.
    /// </summary>
    public enum WizardState { Normal, ReadyToBeCompleted, CompletedWithErrors, CompletedSuccessfully }
}
