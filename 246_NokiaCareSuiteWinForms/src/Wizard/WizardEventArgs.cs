/*
 * Event data of the wizard: the current step changing, a step's state changing, a step switching
 * its presentation mode, the wizard becoming ready to finish and finishing; the delegate that
 * lets a handler veto a wizard button click; and the exception the wizard throws.
 */
using System;
using System.ComponentModel;

namespace Nokia.CareSuite.WinForms.Wizard
{
    /// <summary>
    /// Raised before a wizard button's click is handled; setting Cancel ignores the click.
    /// </summary>
    public delegate void BeforeButtonClickEvent(object sender, CancelEventArgs e);

    /// <summary>
    /// Event arguments for the current step changed event.
    /// </summary>
    public sealed class CurrentStepChangedEventArgs : EventArgs
    {
        private readonly IWizardStep m_NewCurrentStep;
        private readonly IWizardStep m_PreviousCurrentStep;

        public CurrentStepChangedEventArgs(IWizardStep newCurrentStep, IWizardStep previousCurrentStep)
        {
            m_NewCurrentStep = newCurrentStep;
            m_PreviousCurrentStep = previousCurrentStep;
        }

        /// <summary>Step which became the current one.</summary>
        public IWizardStep NewCurrentStep
        {
            get { return m_NewCurrentStep; }
        }

        /// <summary>Step which was current before; null for the first step.</summary>
        public IWizardStep PreviousCurrentStep
        {
            get { return m_PreviousCurrentStep; }
        }
    }

    /// <summary>
    /// Event arguments for the step state changed event.
    /// </summary>
    public sealed class StepStateChangedEventArgs : EventArgs
    {
        private readonly IWizardStep m_Step;
        private readonly StepState m_OldStepState;
        private readonly StepState m_NewStepState;

        public StepStateChangedEventArgs(IWizardStep step, StepState oldStepState, StepState newStepState)
        {
            m_Step = step;
            m_OldStepState = oldStepState;
            m_NewStepState = newStepState;
        }

        /// <summary>Step whose state changed.</summary>
        public IWizardStep Step
        {
            get { return m_Step; }
        }

        public StepState OldStepState
        {
            get { return m_OldStepState; }
        }

        public StepState NewStepState
        {
            get { return m_NewStepState; }
        }
    }

    /// <summary>
    /// Event arguments for the step presentation mode changed event.
    /// </summary>
    public sealed class WizardStepPresentationModeEventArgs : EventArgs
    {
        private readonly WizardStepPresentationModes m_CurrentMode;

        public WizardStepPresentationModeEventArgs(WizardStepPresentationModes currentMode)
        {
            m_CurrentMode = currentMode;
        }

        /// <summary>Mode the step is presented in now.</summary>
        public WizardStepPresentationModes CurrentMode
        {
            get { return m_CurrentMode; }
        }
    }

    /// <summary>
    /// Event arguments for the wizard ready to finish event.
    /// </summary>
    public sealed class WizardReadyToFinishEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments for the wizard finished event.
    /// </summary>
    public sealed class WizardFinishedEventArgs : EventArgs
    {
        private readonly WizardState m_WizardState;

        public WizardFinishedEventArgs(WizardState wizardState)
        {
            m_WizardState = wizardState;
        }

        /// <summary>State the wizard finished in.</summary>
        public WizardState WizardState
        {
            get { return m_WizardState; }
        }
    }

    /// <summary>
    /// Holds the exception that can be thrown by the wizard.
    /// </summary>
    [Serializable]
    public sealed class WizardException : Exception
    {
        public WizardException() { }
        public WizardException(string message) : base(message) { }
        public WizardException(string message, Exception inner) : base(message, inner) { }
    }
}
