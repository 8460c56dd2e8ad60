using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.WinForms.Wizard
{
    /// <summary>
    /// This controller class is responsible for stataging the steps and letting components, that use this class,
    /// navigate through these steps. 
    /// </summary>
    public class WizardController : IWizardController
    {
        #region Events
        /// <summary>
        /// Occurs, when its time to finish the wizard.
        /// </summary>
        public virtual event EventHandler<WizardReadyToFinishEventArgs> WizardReadyToFinish;
        /// <summary>
        /// Occurs, when the wizard has been finished.
        /// </summary>
        public virtual event EventHandler<WizardFinishedEventArgs> WizardFinished;
        /// <summary>
        /// Occurs, when the current step changes.
        /// </summary>
        public virtual event EventHandler<CurrentStepChangedEventArgs> CurrentStepChanged;
        /// <summary>
        /// Occurs, when a new step has been added.
        /// </summary>
        public virtual event EventHandler<StepAddedEventArgs> StepAdded;
        /// <summary>
        /// Occurs, when returning to the previous step is allowed or denied.
        /// </summary>
        public virtual event EventHandler<ReturnToPreviousStepAllowedEventArgs> ReturnToPreviousStepAllowed;
        /// <summary>
        /// Occurs, when cancelling the wizard is allowed or denied.
        /// </summary>
        public virtual event EventHandler<CancelWizardAllowedEventArgs> CancelWizardAllowed;
        #endregion

        #region Fields
        /// <summary>
        /// Container for the added steps
        /// </summary>
        protected List<IWizardStep> m_Steps = new List<IWizardStep>();
        /// <summary>
        /// Reference to the current step
        /// </summary>
        protected IWizardStep m_CurrentStep;
        /// <summary>
        /// Holds the current state
        /// </summary>
        protected WizardState m_State;
        /// <summary>
        /// Is the wizard busy?
        /// </summary>
        protected bool m_Busy = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public WizardController()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets if the wizard is busy.
        /// </summary>
        public virtual bool Busy
        {
            get
            {
                return m_Busy;
            }
            set
            {
                m_Busy = value;
            }
        }
        /// <summary>
        /// Gets or sets the wizard state.
        /// </summary>
        public virtual WizardState State
        {
            get
            {
                return m_State;
            }
            set
            {
                m_State = value;
            }
        }
        /// <summary>
        /// Gets all steps.
        /// </summary>
        public virtual ReadOnlyCollection<IWizardStep> Steps
        {
            get
            {
                return m_Steps.AsReadOnly();
            }
        }
        /// <summary>
        /// Sets the current step.
        /// </summary>
        public virtual IWizardStep CurrentStep
        {
            get
            {
                return m_CurrentStep;
            }
            set
            {
                //Generate event args containing old and new step
                IWizardStep oldStep = CurrentStep;
                IWizardStep newStep = value;
                CurrentStepChangedEventArgs e = new CurrentStepChangedEventArgs(newStep, oldStep);

                m_CurrentStep = value;
                //Fire event, that current step has changed.
                this.OnCurrentStepChanged(this, e);

            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Method for clearing step list.
        /// </summary>
        public virtual void ClearSteps()
        {
            m_Steps.Clear();
        }
        /// <summary>
        /// Method for adding a step.
        /// </summary>
        /// <param name="step">step to add</param>
        /// <exception cref="WizardException"/>
        public virtual void AddStep(IWizardStep step)
        {
            try
            {
                if (step.WizardController == null)
                {
                    step.WizardController = this;
                }
                EventHandler<StepAddedEventArgs> handler = this.StepAdded;
                if (handler != null)
                {
                    handler(this, new StepAddedEventArgs(step));
                }
                m_Steps.Add(step);
            }
            catch (Exception ex)
            {
                throw new WizardException(WizardResources.WizardException_AddStep, ex);
            }
        }
        /// <summary>
        /// Method for navigating to a step.
        /// </summary>
        /// <param name="stepId">step ID of wanted step</param>
        /// <exception cref="WizardException"/>
        public virtual void GoToStep(string stepId)
        {
            if (!string.IsNullOrEmpty(stepId))
            {
                try
                {
                    //Get refence to step with ID "stepId"
                    IWizardStep desiredStep = this.GetStep(stepId);

                    if (desiredStep != null)
                    {
                        //Cleanup current step.
                        //Step that we are leaving should decide how to to this!
                        if (CurrentStep != null)
                        {
                            CurrentStep.Deinitialize();
                        }

                        //Initialize desired step.
                        //Step that are navigating to should decide how to to this!
                        desiredStep.Initialize();

                        //Make sure CurrentStep is updated before starting new step.
                        CurrentStep = desiredStep;

                        //Start desired step only after it has been initialized and set
                        //as current step. Start new step only once!
                        if (desiredStep.StepState == StepState.NotStarted)
                        {
                            desiredStep.Start();
                        }
                    }
                    else //Step ID was not found? That should never happen!
                    {
                        throw new WizardException(string.Format(WizardResources.WizardException_GoToStep_NotFound, stepId));
                    }
                }
                catch (Exception ex)
                {
                    throw new WizardException(string.Format(WizardResources.WizardException_GoToStep, stepId), ex);
                }
            }
        }
        /// <summary>
        /// Use this method if you want to create a delegate for the Find method
        /// in the GetStep method.
        /// </summary>
        /// <param name="stepId">desired wizard step ID</param>
        /// <returns>a predicate matching the wizard step with the given ID</returns>
        private static Predicate<IWizardStep> StepIdEquals(string stepId)
        { 
            return delegate(IWizardStep step)
            { 
                return step.StepId == stepId; 
            };
        }
        /// <summary>
        /// Method for retrieving step from the controller.
        /// </summary>
        /// <param name="stepId">step ID of desired step</param>
        /// <returns>returns the step with requested step ID</returns>
        /// <exception cref="WizardStepRetrievalException"/>
        public virtual IWizardStep GetStep(string stepId)
        {
            try
            {
                return this.m_Steps.Find(StepIdEquals(stepId));
            }
            catch (Exception ex)
            {
                throw new WizardStepRetrievalException(string.Format(WizardResources.WizardStepRetrievalException_GetStep, stepId), ex);
            }
        }
        /// <summary>
        /// Gets a step that is of the requested type.
        /// </summary>
        /// <typeparam name="T">interface that sets the type of the desired step</typeparam>
        /// <returns>the step that has the interface defined in generic</returns>
        /// <exception cref="WizardStepRetrievalException"/>
        public T GetStep<T>() where T : IWizardStep
        {
            try
            {
                IWizardStep desiredStep = this.m_Steps.Find(delegate(IWizardStep step) { return step is T; });
                if (desiredStep != null)
                {
                    //Cast IWizardStep to T
                    return (T)desiredStep;
                }

                return default(T);
            }
            catch (Exception ex)
            {
                throw new WizardStepRetrievalException(string.Format(WizardResources.WizardStepRetrievalException_GetStepByType, typeof(T)), ex);
            }
        }
        /// <summary>
        /// Method for retrieving index of a specific step.
        /// </summary>
        /// <param name="step">desired step</param>
        /// <returns>returns the index of the desired step.</returns>
        /// <exception cref="WizardStepRetrievalException"/>
        public virtual int GetStepIndex(IWizardStep step)
        {
            try
            {
                return this.Steps.IndexOf(step);
            }
            catch (Exception ex)
            {
                throw new WizardStepRetrievalException(string.Format(WizardResources.WizardStepRetrievalException_GetStepIndex, step.StepId), ex);
            }
        }
        /// <summary>
        /// Method for retrieving the next step ID.
        /// </summary>
        /// <param name="currentStepId">step ID of the previous step</param>
        /// <returns>returns step ID of the next step</returns>
        /// <exception cref="WizardStepRetrievalException"/>
        public virtual string GetNextStepId(string currentStepId)
        {
            try
            {
                IWizardStep currentStep = this.m_Steps.Find(StepIdEquals(currentStepId));
                return currentStep.NextStepId;
            }
            catch (Exception ex)
            {
                throw new WizardStepRetrievalException(string.Format(WizardResources.WizardStepRetrievalException_GetNextStepId, currentStepId), ex);
            }
        }
        /// <summary>
        /// Method for retrieving the previous step ID.
        /// </summary>
        /// <param name="currentStepId">step ID of the next step</param>
        /// <returns>returns step ID of the previous step</returns>
        /// <exception cref="WizardStepRetrievalException"/>
        public virtual string GetPreviousStepId(string currentStepId)
        {
            try
            {
                IWizardStep currentStep = this.m_Steps.Find(StepIdEquals(currentStepId));
                return currentStep.PreviousStepId;
            }
            catch (Exception ex)
            {
                throw new WizardStepRetrievalException(string.Format(WizardResources.WizardStepRetrievalException_GetPreviousStepId, currentStepId), ex);
            }
        }
        /// <summary>
        /// Method for notifying that the wizard is ready to finish.
        /// </summary>
        /// <exception cref="WizardException"/>
        public virtual void ReadyToFinish()
        {
            try
            {
                this.State = WizardState.ReadyToBeCompleted;
                EventHandler<WizardReadyToFinishEventArgs> handler = this.WizardReadyToFinish;
                if (handler != null)
                {
                    handler(this, new WizardReadyToFinishEventArgs());
                }
            }
            catch (Exception ex)
            {
                throw new WizardException(WizardResources.WizardException_ReadyToFinish, ex);
            }
        }
        /// <summary>
        /// Method for notifying that the wizard has finished.
        /// </summary>
        /// <exception cref="WizardException"/>
        public virtual void Finish()
        {
            try
            {
                foreach (IWizardStep step in this.Steps)
                {
                    if (step.StepState == StepState.Error || step.StepState == StepState.Failed)
                    {
                        State = WizardState.CompletedWithErrors;
                        break;
                    }
                    State = WizardState.CompletedSuccessfully;
                }
                EventHandler<WizardFinishedEventArgs> handler = this.WizardFinished;
                if (handler != null)
                {
                    handler(this, new WizardFinishedEventArgs(State));
                }
            }
            catch (Exception ex)
            {
                throw new WizardException(WizardResources.WizardException_Finish, ex);
            }
        }

        /// <summary>
        /// Allows the user to return to previous step
        /// </summary>
        public void AllowReturnToPreviousStep()
        {
            this.Busy = false;
            this.OnReturnToPreviousStepAllowed(this, new ReturnToPreviousStepAllowedEventArgs(this.CurrentStep, true));
        }
        /// <summary>
        /// Denies the return to previous step
        /// </summary>
        public void DenyReturnToPreviousStep()
        {
            this.Busy = true;
            this.OnReturnToPreviousStepAllowed(this, new ReturnToPreviousStepAllowedEventArgs(this.CurrentStep, false));
        }
        /// <summary>
        /// Allows the user to cancel the wizard
        /// </summary>
        public void AllowCancellingWizard()
        {
            this.Busy = false;
            this.OnCancelWizardAllowed(this, new CancelWizardAllowedEventArgs(this.CurrentStep, true));
        }
        /// <summary>
        /// Denies cancelling the wizard.
        /// </summary>
        public void DenyCancellingWizard()
        {
            this.Busy = true;
            this.OnCancelWizardAllowed(this, new CancelWizardAllowedEventArgs(this.CurrentStep, false));
        }
        /// <summary>
        /// Fires event, when returning to the previous step is allowed or denied
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event arguments</param>
        protected virtual void OnReturnToPreviousStepAllowed(object sender, ReturnToPreviousStepAllowedEventArgs e)
        {
            if (this.ReturnToPreviousStepAllowed != null)
            {
                this.ReturnToPreviousStepAllowed(this, e);
            }
        }
        /// <summary>
        /// Fires event, when cancelling the wizard is allowed or denied.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        protected virtual void OnCancelWizardAllowed(object sender, CancelWizardAllowedEventArgs e)
        {
            if (this.CancelWizardAllowed != null)
            {
                this.CancelWizardAllowed(this, e);
            }
        }
        /// <summary>
        /// Fires event, that current step has changed.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        protected virtual void OnCurrentStepChanged(object sender, CurrentStepChangedEventArgs e)
        {
            if (this.CurrentStepChanged != null)
            {
                this.CurrentStepChanged(this, e);
            }
        }
        #endregion
    }
}
