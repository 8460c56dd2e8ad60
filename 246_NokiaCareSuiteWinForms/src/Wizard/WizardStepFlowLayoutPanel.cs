using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Wizard
{
    /// <summary>
    /// Implements a "flow layout panel" that is able to list all steps in the wizard
    /// </summary>
    internal sealed class WizardStepFlowLayoutPanel : System.Windows.Forms.FlowLayoutPanel
    {
        #region Fields

        //
        //	Configuration.
        //
        private bool m_ProcessAllStepsOnCurrentStepChanged = false;
        private bool m_SubscribeToStepStateChangedEvents = false;
        private IWizardController m_WizardController = null;
        private static IWizardExceptionService m_ExceptionService = null;


        //
        //	Common appearance.
        //
        private Color m_ItemForeColor = Color.Black;
        private Font m_ItemFont = new Font("Arial", 12.0f, FontStyle.Regular, GraphicsUnit.Pixel);
        private Padding m_ItemPadding;
        private Padding m_ItemMargin;

        //
        //	Current step appearance.
        //
        private Color m_CurrentItemForeColor = Color.Black;
        private Font m_CurrentItemFont = new Font("Arial", 12.0f, FontStyle.Regular, GraphicsUnit.Pixel);
        private Image m_CurrentItemImage = null;

        //
        //	Completed step appearance.
        //
        private Color m_CompletedItemForeColor = Color.Black;
        private Font m_CompletedItemFont = new Font("Arial", 12.0f, FontStyle.Regular, GraphicsUnit.Pixel);
        private Image m_CompletedItemImage = null;
        private Image m_EmptyItemImage = null;

        //
        //	Disabled step appearance.
        //
        private Color m_DisabledItemForeColor = Color.Black;
        private Font m_DisabledItemFont = new Font("Arial", 12.0f, FontStyle.Regular, GraphicsUnit.Pixel);
        private Image m_DisabledItemImage = null;

        //
        //	Failed step appearance.
        //
        private Color m_FailedItemForeColor = Color.Black;
        private Font m_FailedItemFont = new Font("Arial", 12.0f, FontStyle.Regular, GraphicsUnit.Pixel);
        private Image m_FailedItemImage = null;

        #endregion	//	Fields








        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardStepFlowLayoutPanel"/> class.
        /// </summary>
        public WizardStepFlowLayoutPanel()
            : base()
        {
            this.TabStop = false;
            this.DoubleBuffered = true;
        }

        #endregion	//	Constructors








        #region Properties

        /// <summary>
        /// Gets or sets the wizard controller.
        /// </summary>
        /// <value>The wizard controller.</value>
        public IWizardController WizardController
        {
            get
            {
                return m_WizardController;
            }

            set
            {
                m_WizardController = value;
            }
        }

        /// <summary>
        /// Gets or sets the exception service.
        /// </summary>
        /// <value>The exception service.</value>
        public static IWizardExceptionService ExceptionService
        {
            get
            {
                return m_ExceptionService;
            }

            set
            {
                m_ExceptionService = value;
            }
        }







        /// <summary>
        /// Gets or sets a value indicating whether to subscribe to step state changed events.
        /// </summary>
        /// <value>
        /// <c>true</c> to subscribe; otherwise, <c>false</c>.
        /// </value>
        public bool SubscribeToStepStateChangedEvents
        {
            get
            {
                return m_SubscribeToStepStateChangedEvents;
            }
            set
            {
                bool somethingChanged = false;
                if (m_SubscribeToStepStateChangedEvents != value)
                {
                    somethingChanged = true;
                }

                m_SubscribeToStepStateChangedEvents = value;
                if (!somethingChanged)
                {
                    return;
                }

                foreach (WizardStepFlowLayoutItem item in this.Controls)
                {
                    if (item.Step != null)
                    {
                        if (SubscribeToStepStateChangedEvents)
                        {
                            item.Step.StepStateChanged += OnStepStateChanged;
                        }
                        else
                        {
                            item.Step.StepStateChanged -= OnStepStateChanged;
                        }
                    }
                }
            }
        }





        /// <summary>
        /// Gets or sets a value indicating whether the control should process all steps
        /// in the navigation control once the "CurrentStepChanged" event occurs.
        /// </summary>
        /// <value>
        /// <c>true</c> to process all steps; otherwise, <c>false</c>.
        /// </value>
        public bool ProcessAllStepsOnCurrentStepChanged
        {
            get
            {
                return m_ProcessAllStepsOnCurrentStepChanged;
            }
            set
            {
                m_ProcessAllStepsOnCurrentStepChanged = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the navigation flow should mark
        /// "Current step" flow item as "completed" or "failed" instead of "current"
        /// in case the step has be set as either completed or failed.
        /// </summary>
        /// <value>
        /// <c>true</c> to mark current step; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// This property can be used if you do not want the current step in
        /// a navigation control to look like a current step in the navigation flow,
        /// if latter has been set as either failed or completed.
        /// </remarks>
        public bool MarkCurrentStepIfCompletedOrFailed
        { get; set; }




        /// <summary>
        /// Gets or sets the item padding
        /// </summary>
        /// <value>The item padding.</value>
        public Padding ItemPadding
        {
            get
            {
                return m_ItemPadding;
            }
            set
            {
                m_ItemPadding = value;
            }
        }







        /// <summary>
        /// Gets or sets the item margin
        /// </summary>
        /// <value>The item margin.</value>
        public Padding ItemMargin
        {
            get
            {
                return m_ItemMargin;
            }
            set
            {
                m_ItemMargin = value;
            }
        }








        /// <summary>
        /// Gets or sets the font of all items.
        /// </summary>
        /// <value>The font of all items.</value>
        public Font ItemFont
        {
            get
            {
                return m_ItemFont;
            }
            set
            {
                m_ItemFont = value;
            }
        }







        /// <summary>
        /// Gets or sets the fore color of all items.
        /// </summary>
        /// <value>The fore color of all items.</value>
        public Color ItemForeColor
        {
            get
            {
                return m_ItemForeColor;
            }
            set
            {
                m_ItemForeColor = value;
            }
        }







        /// <summary>
        /// Gets or sets the fore color of item representing the current one.
        /// </summary>
        /// <value>The fore color of item representing the current one.</value>
        public Color CurrentItemForeColor
        {
            get
            {
                return m_CurrentItemForeColor;
            }
            set
            {
                m_CurrentItemForeColor = value;
            }
        }







        /// <summary>
        /// Gets or sets the font of item representing the current one.
        /// </summary>
        /// <value>The font of item representing the current one.</value>
        public Font CurrentItemFont
        {
            get
            {
                return m_CurrentItemFont;
            }
            set
            {
                m_CurrentItemFont = value;
            }
        }







        /// <summary>
        /// Gets or sets the image of item representing the current one
        /// </summary>
        /// <value>
        /// The image of item representing the current one.
        /// </value>
        public Image CurrentItemImage
        {
            get
            {
                return m_CurrentItemImage;
            }
            set
            {
                m_CurrentItemImage = value;
            }
        }








        /// <summary>
        /// Gets or sets the fore color of completed items.
        /// </summary>
        /// <value>
        /// The fore color of completed items.
        /// </value>
        public Color CompletedItemForeColor
        {
            get
            {
                return m_CompletedItemForeColor;
            }
            set
            {
                m_CompletedItemForeColor = value;
            }
        }







        /// <summary>
        /// Gets or sets the font of completed items.
        /// </summary>
        /// <value>
        /// The font of completed items.
        /// </value>
        public Font CompletedItemFont
        {
            get
            {
                return m_CompletedItemFont;
            }
            set
            {
                m_CompletedItemFont = value;
            }
        }







        /// <summary>
        /// Gets or sets the image of completed items
        /// </summary>
        /// <value>The image of completed items.</value>
        public Image CompletedItemImage
        {
            get
            {
                return m_CompletedItemImage;
            }
            set
            {
                m_CompletedItemImage = value;
            }
        }






        /// <summary>
        /// Gets or sets the image of items that are not completed yet.
        /// </summary>
        /// <value>The image of items that are not completed yet.</value>
        public Image EmptyItemImage
        {
            get
            {
                return m_EmptyItemImage;
            }
            set
            {
                m_EmptyItemImage = value;
            }
        }








        /// <summary>
        /// Gets or sets the fore color of disabled items.
        /// </summary>
        /// <value>
        /// The color of disabled items.
        /// </value>
        public Color DisabledItemForeColor
        {
            get
            {
                return m_DisabledItemForeColor;
            }
            set
            {
                m_DisabledItemForeColor = value;
            }
        }







        /// <summary>
        /// Gets or sets the font of disabled items
        /// </summary>
        /// <value>The font of disabled items.</value>
        public Font DisabledItemFont
        {
            get
            {
                return m_DisabledItemFont;
            }
            set
            {
                m_DisabledItemFont = value;
            }
        }







        /// <summary>
        /// Gets or sets the image of disabled items
        /// </summary>
        /// <value>The image of disabled items.</value>
        public Image DisabledItemImage
        {
            get
            {
                return m_DisabledItemImage;
            }
            set
            {
                m_DisabledItemImage = value;
            }
        }








        /// <summary>
        /// Gets or sets the fore color of failed item.
        /// </summary>
        /// <value>The fore color of failed item.</value>
        public Color FailedItemForeColor
        {
            get
            {
                return m_FailedItemForeColor;
            }
            set
            {
                m_FailedItemForeColor = value;
            }
        }








        /// <summary>
        /// Gets or sets the font of failed items
        /// </summary>
        /// <value>The font of failed items.</value>
        public Font FailedItemFont
        {
            get
            {
                return m_FailedItemFont;
            }
            set
            {
                m_FailedItemFont = value;
            }
        }









        /// <summary>
        /// Gets or sets the image of failed items
        /// </summary>
        /// <value>The image of failed items.</value>
        public Image FailedItemImage
        {
            get
            {
                return m_FailedItemImage;
            }
            set
            {
                m_FailedItemImage = value;
            }
        }

        #endregion	//	Properties








        #region Methods

        /// <summary>
        /// Starts to listen to wizard controller.
        /// </summary>
        /// <exception cref="WizardException">If wizard controller is <c>null</c>.</exception>
        public void StartListeningToWizardController()
        {
            if (WizardController != null)
            {
                WizardController.CurrentStepChanged += OnCurrentStepChanged;
            }
            else
            {
                throw new WizardException(WizardResources.WizardException_StartListeningToWizardController);
            }
        }







        /// <summary>
        /// Adds the step to navigation area.
        /// </summary>
        /// <param name="step">The step.</param>
        /// <exception cref="WizardException">If there is a problem while trying to add step.</exception>
        public void AddStep(IWizardStep step)
        {
            try
            {
                if (step == null)
                {
                    return;
                }

                WizardStepFlowLayoutItem item = new WizardStepFlowLayoutItem();
                item.Step = step;
                item.Name = step.StepId;
                item.StepName = step.StepProgressLabel;
                item.Margin = this.ItemMargin;
                item.Padding = this.ItemPadding;

                if (SubscribeToStepStateChangedEvents)
                {
                    step.StepStateChanged += OnStepStateChanged;
                }

                SetFlowItemAsNormal(item);
                this.Controls.Add(item);
            }
            catch (Exception ex)
            {
                throw new WizardException(
                    WizardResources.WizardException_AddStepToFlowLayoutPanel, ex);
            }
        }





        /// <summary>
        /// Sets the specified step as "normal".
        /// </summary>
        /// <param name="step">The step.</param>
        /// <exception cref="WizardException">If there is problem with setting the step.</exception>
        public void SetStepAsNormal(IWizardStep step)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker invoker = delegate
                    {
                        SetStepAsNormal(step);
                    };

                    this.Invoke(invoker);
                    return;
                }

                if (step != null)
                {
                    Control[] controls = this.Controls.Find(
                        step.StepId, false);

                    if (controls.Length > 0)
                    {
                        WizardStepFlowLayoutItem stepFlowItem = controls[0] as WizardStepFlowLayoutItem;
                        SetFlowItemAsNormal(stepFlowItem);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new WizardException(String.Format(
                    WizardResources.WizardException_SetStepAsNormal,
                    (step.StepId)), ex);
            }
        }






        /// <summary>
        /// Sets the specified step as "completed".
        /// </summary>
        /// <param name="step">The step.</param>
        /// <exception cref="WizardException">If there is problem while trying
        /// to set the specified step as "completed".</exception>
        public void SetStepAsCompleted(IWizardStep step)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker invoker = delegate
                    {
                        SetStepAsCompleted(step);
                    };

                    this.Invoke(invoker);
                    return;
                }

                if (step != null)
                {
                    Control[] controls = this.Controls.Find(step.StepId, false);
                    if (controls.Length > 0)
                    {
                        WizardStepFlowLayoutItem stepFlowItem = controls[0] as WizardStepFlowLayoutItem;
                        SetFlowItemAsCompleted(stepFlowItem);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new WizardException(String.Format(
                    WizardResources.WizardException_SetStepAsCompleted,
                    (step.StepId)), ex);
            }
        }






        /// <summary>
        /// Sets the specified step as "disabled".
        /// </summary>
        /// <param name="step">The step.</param>
        /// <exception cref="WizardException">If there is problem while trying to set
        /// the specified step as "disabled".</exception>
        public void SetStepAsDisabled(IWizardStep step)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker invoker = delegate
                    {
                        SetStepAsDisabled(step);
                    };

                    this.Invoke(invoker);
                    return;
                }

                if (step != null)
                {
                    Control[] controls = this.Controls.Find(step.StepId, false);
                    if (controls.Length > 0)
                    {
                        WizardStepFlowLayoutItem stepFlowItem = controls[0] as WizardStepFlowLayoutItem;
                        SetFlowItemAsDisabled(stepFlowItem);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new WizardException(String.Format(
                    WizardResources.WizardException_SetStepAsDisabled,
                    (step.StepId)), ex);
            }
        }






        /// <summary>
        /// Sets the specified step as "failed".
        /// </summary>
        /// <param name="step">The step.</param>
        /// <exception cref="WizardException">If there is is problem while trying to
        /// set the specified step as "failed".</exception>
        public void SetStepAsFailed(IWizardStep step)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker invoker = delegate
                    {
                        SetStepAsFailed(step);
                    };

                    this.Invoke(invoker);
                    return;
                }

                if (step != null)
                {
                    Control[] controls = this.Controls.Find(step.StepId, false);
                    if (controls.Length > 0)
                    {
                        WizardStepFlowLayoutItem stepFlowItem = controls[0] as WizardStepFlowLayoutItem;
                        SetFlowItemAsFailed(stepFlowItem);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new WizardException(String.Format(
                    WizardResources.WizardException_SetStepAsFailed,
                    (step.StepId)), ex);
            }
        }






        /// <summary>
        /// Sets the specified step as "current".
        /// </summary>
        /// <param name="step">The step.</param>
        /// <exception cref="WizardException">If there is a problem while trying
        /// to set the specified step as "current".</exception>
        public void SetStepAsCurrent(IWizardStep step)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker invoker = delegate
                    {
                        SetStepAsCurrent(step);
                    };

                    this.Invoke(invoker);
                    return;
                }

                if (step != null)
                {
                    Control[] controls = this.Controls.Find(step.StepId, false);
                    if (controls.Length > 0)
                    {
                        WizardStepFlowLayoutItem stepFlowItem = controls[0] as WizardStepFlowLayoutItem;
                        SetFlowItemAsCurrent(stepFlowItem);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new WizardException(String.Format(
                    WizardResources.WizardException_SetStepAsCurrent,
                    (step.StepId)), ex);
            }
        }








        /// <summary>
        /// Sets the flow item as "current".
        /// </summary>
        /// <param name="stepFlowItem">The step flow item.</param>
        private void SetFlowItemAsCurrent(WizardStepFlowLayoutItem stepFlowItem)
        {
            if (stepFlowItem == null)
            {
                return;
            }

            stepFlowItem.SuspendLayout();
            stepFlowItem.Font = CurrentItemFont;
            stepFlowItem.ForeColor = CurrentItemForeColor;
            stepFlowItem.StepStatusImage = CurrentItemImage;
            stepFlowItem.ResumeLayout();
        }






        /// <summary>
        /// Sets the flow item as "normal".
        /// </summary>
        /// <param name="stepFlowItem">The step flow item.</param>
        private void SetFlowItemAsNormal(WizardStepFlowLayoutItem stepFlowItem)
        {
            if (stepFlowItem == null)
            {
                return;
            }

            bool currentStep = IsItCurrentStep(stepFlowItem);

            stepFlowItem.SuspendLayout();
            stepFlowItem.Font = (currentStep) ? CurrentItemFont : ItemFont;
            stepFlowItem.ForeColor = ItemForeColor;
            stepFlowItem.StepStatusImage = EmptyItemImage;
            stepFlowItem.ResumeLayout();
        }






        /// <summary>
        /// Sets the flow item as "completed".
        /// </summary>
        /// <param name="stepFlowItem">The step flow item.</param>
        private void SetFlowItemAsCompleted(WizardStepFlowLayoutItem stepFlowItem)
        {
            if (stepFlowItem == null)
            {
                return;
            }

            bool currentStep = IsItCurrentStep(stepFlowItem);

            stepFlowItem.SuspendLayout();
            stepFlowItem.Font = (currentStep) ? CurrentItemFont : CompletedItemFont;
            stepFlowItem.ForeColor = CompletedItemForeColor;
            stepFlowItem.StepStatusImage = CompletedItemImage;
            stepFlowItem.ResumeLayout();
        }






        /// <summary>
        /// Sets the flow item as "disabled".
        /// </summary>
        /// <param name="stepFlowItem">The step flow item.</param>
        private void SetFlowItemAsDisabled(WizardStepFlowLayoutItem stepFlowItem)
        {
            if (stepFlowItem == null)
            {
                return;
            }

            bool currentStep = IsItCurrentStep(stepFlowItem);

            stepFlowItem.SuspendLayout();
            stepFlowItem.Font = (currentStep) ? CurrentItemFont : DisabledItemFont;
            stepFlowItem.ForeColor = DisabledItemForeColor;
            stepFlowItem.StepStatusImage = DisabledItemImage;
            stepFlowItem.ResumeLayout();
        }






        /// <summary>
        /// Sets the flow item as "failed".
        /// </summary>
        /// <param name="stepFlowItem">The step flow item.</param>
        private void SetFlowItemAsFailed(WizardStepFlowLayoutItem stepFlowItem)
        {
            if (stepFlowItem == null)
            {
                return;
            }

            bool currentStep = IsItCurrentStep(stepFlowItem);

            stepFlowItem.SuspendLayout();
            stepFlowItem.Font = (currentStep) ? CurrentItemFont : FailedItemFont;
            stepFlowItem.ForeColor = FailedItemForeColor;
            stepFlowItem.StepStatusImage = FailedItemImage;
            stepFlowItem.ResumeLayout();
        }








        /// <summary>
        /// Determines whether the given step is the current one.
        /// </summary>
        /// <param name="stepFlowItem">The step.</param>
        /// <returns>
        /// <c>true</c> if it is the current step; otherwise, <c>false</c>.
        /// </returns>
        private bool IsItCurrentStep(WizardStepFlowLayoutItem stepFlowItem)
        {
            return stepFlowItem != null && stepFlowItem.Step != null &&
                    IsItCurrentStep(stepFlowItem.Step);
        }

        /// <summary>
        /// Determines whether the given step is the current one.
        /// </summary>
        /// <param name="wizardStep">The step; must not be null.</param>
        /// <returns>
        /// <c>true</c> if it is the current step; otherwise, <c>false</c>.
        /// </returns>
        private bool IsItCurrentStep(IWizardStep wizardStep)
        {
            return this.WizardController != null && this.WizardController.CurrentStep != null &&
                    wizardStep.StepId == this.WizardController.CurrentStep.StepId;
        }







        /// <summary>
        /// The method that reports the exception.
        /// </summary>
        /// <param name="exceptionToReport">The exception to report.</param>
        /// <param name="showToUser">if set to <c>true</c> the
        /// exception will be displayed to a user.</param>
        /// <exception cref="System.Exception">This exception will be thrown
        /// in case the exception service has not been set.</exception>
        private static void ReportException(Exception exceptionToReport, bool showToUser)
        {
            if (ExceptionService != null)
            {
                ExceptionService.ReportException(typeof(WizardStepFlowLayoutPanel).FullName,
                                                 exceptionToReport, showToUser);
            }
            else
            {
                throw exceptionToReport;
            }
        }

        #endregion	//	Methods








        #region Event handlers

        /// <summary>
        /// Called when a wizard step's state changed.
        /// </summary>
        /// <param name="sender">The source object of the event.</param>
        /// <param name="e">The <see cref="StepStateChangedEventArgs"/> 
        /// instance containing the event data.</param>
        private void OnStepStateChanged(object sender, StepStateChangedEventArgs e)
        {
            try
            {
                if (!SubscribeToStepStateChangedEvents ||
                    e == null)
                {
                    return;
                }

                SetProperStep(e.NewStepState, e.Step);

                if (IsItCurrentStep(e.Step))
                {
                    if (MarkCurrentStepIfCompletedOrFailed &&
                        (e.NewStepState == StepState.Completed ||
                         e.NewStepState == StepState.Failed ||
                         e.NewStepState == StepState.Error))
                    {
                        return;
                    }

                    SetStepAsCurrent(e.Step);
                }
            }
            catch (Exception ex)
            {
                ReportException(
                    new WizardException(
                    "An error occurred while handling the OnStepStateChanged event.",
                    ex), true);
            }
        }









        /// <summary>
        /// Sets the proper step
        /// </summary>
        /// <param name="stepState">State of the step.</param>
        /// <param name="wizardStep">The wizard step.</param>
        private void SetProperStep(StepState stepState, IWizardStep wizardStep)
        {
            switch (stepState)
            {
                case StepState.NotStarted:
                    SetStepAsNormal(wizardStep);
                    break;

                case StepState.Started:
                    SetStepAsNormal(wizardStep);
                    break;

                case StepState.Completed:
                    SetStepAsCompleted(wizardStep);
                    break;

                case StepState.Disabled:
                    SetStepAsDisabled(wizardStep);
                    break;

                case StepState.Error:
                    SetStepAsFailed(wizardStep);
                    break;

                case StepState.Failed:
                    SetStepAsFailed(wizardStep);
                    break;

                default:
                    break;
            }
        }





        /// <summary>
        /// Called when a wizard's current step property changed.
        /// </summary>
        /// <param name="sender">The source object of the event.</param>
        /// <param name="e">The
        /// <see cref="CurrentStepChangedEventArgs"/>
        /// containing the event data.</param>
        private void OnCurrentStepChanged(object sender, CurrentStepChangedEventArgs e)
        {
            try
            {
                if (!ProcessAllStepsOnCurrentStepChanged)
                {
                    if (e == null)
                    {
                        return;
                    }

                    OnCurrentStepChangedSetFlowItemOfPreviousCurrentStep(e.PreviousCurrentStep);
                    OnCurrentStepChangedSetFlowItemOfNewCurrentStep(e.NewCurrentStep);
                    return;
                }

                ProcessAllStepsInNavigationAreaAccordingToTheirState();
            }
            catch (Exception ex)
            {
                ReportException(
                    new WizardException(
                    "An error occurred while handling the OnCurrentStepChanged event.",
                    ex), true);
            }
        }








        /// <summary>
        /// Processes all steps in navigation area according to their state.
        /// </summary>
        private void ProcessAllStepsInNavigationAreaAccordingToTheirState()
        {
            foreach (WizardStepFlowLayoutItem item in this.Controls)
            {
                if (item.Step == null)
                {
                    continue;
                }

                IWizardStep wizardStep = item.Step;

                SetProperStep(wizardStep.StepState, wizardStep);

                if (wizardStep.StepId != WizardController.CurrentStep.StepId)
                {
                    continue;
                }

                if (MarkCurrentStepIfCompletedOrFailed &&
                    (wizardStep.StepState == StepState.Completed ||
                     wizardStep.StepState == StepState.Failed ||
                     wizardStep.StepState == StepState.Error))
                {
                    continue;
                }

                SetStepAsCurrent(wizardStep);
            }
        }







        /// <summary>
        /// Called when a wizard's current step property changed to set the flow item
        /// of the new current step according to its state.
        /// </summary>
        /// <param name="newCurrentStep">The new current step.</param>
        private void OnCurrentStepChangedSetFlowItemOfNewCurrentStep(IWizardStep newCurrentStep)
        {
            if (MarkCurrentStepIfCompletedOrFailed == false)
            {
                SetStepAsCurrent(newCurrentStep);
                return;
            }

            switch (newCurrentStep.StepState)
            {
                case StepState.Completed:
                    SetStepAsCompleted(newCurrentStep);
                    break;

                case StepState.Failed:
                case StepState.Error:
                    SetStepAsFailed(newCurrentStep);
                    break;

                case StepState.Disabled:
                default:
                    SetStepAsCurrent(newCurrentStep);
                    break;
            }
        }




        /// <summary>
        /// Called when a wizard's current step property changed to set the
        /// "previous current" step flow item according to its state.
        /// </summary>
        /// <param name="previousCurrentStep">The previous current step.</param>
        private void OnCurrentStepChangedSetFlowItemOfPreviousCurrentStep(IWizardStep previousCurrentStep)
        {
            if (previousCurrentStep == null)
            {
                return;
            }

            switch (previousCurrentStep.StepState)
            {
                case StepState.Started:
                    SetStepAsNormal(previousCurrentStep);
                    break;

                case StepState.NotStarted:
                    SetStepAsNormal(previousCurrentStep);
                    break;

                case StepState.Completed:
                    SetStepAsCompleted(previousCurrentStep);
                    break;

                case StepState.Disabled:
                    SetStepAsDisabled(previousCurrentStep);
                    break;

                case StepState.Failed:
                    SetStepAsFailed(previousCurrentStep);
                    break;

                case StepState.Error:
                    SetStepAsFailed(previousCurrentStep);
                    break;

                default:
                    break;
            }
        }

        #endregion	//	Event handlers

        /// <summary>
        /// Suppresses the default background drawing.
        /// </summary>
        /// <param name="e">
        /// Provides data for System.Windows.Forms.Control.OnPaintBackground(System.Windows.Forms.PaintEventArgs)
        /// </param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }






        /// <summary>
        /// Performs custom drawing routines for this object.
        /// </summary>
        /// <param name="e">
        /// Provides data for System.Windows.Forms.Control.OnPaint(System.Windows.Forms.PaintEventArgs)
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.WhiteSmoke, 0, 0, this.Width, this.Height);
            using (Pen ThinLinePen = new Pen(Color.FromArgb(210, 210, 210)))
            {
                e.Graphics.DrawLine(
                    ThinLinePen, this.Width - 1, 0,
                    this.Width - 1, this.Height);
            }
        }
    }
}
