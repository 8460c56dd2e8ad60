/*
 * Presents a wizard in three bands: a header with a step title and progress bar, a middle area
 * holding every step control with an outline beside it, and a bottom row of Back, Next, Finish and
 * Cancel buttons. InitializeWizardUI must run after a controller is assigned. It adds each step
 * control to the container and the outline, subscribes to the controller's and steps' events, and
 * then jumps to the first step. After that, the controller drives the view. CurrentStepChanged
 * swaps the visible step and refreshes the header and buttons, and StepStateChanged re-evaluates
 * the buttons. Button clicks ask the Before* handlers for a veto, then validate the step, push its
 * data and tell the controller where to go. Handler failures go to the static ExceptionService
 * shared by every instance.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Nokia.CareSuite.Framework.Diagnostics;
using Nokia.CareSuite.WinForms.Controls;

namespace Nokia.CareSuite.WinForms.Wizard
{
    /// <summary>
    /// Step controls must be both Control and IWizardStep, because the code casts between the two
    /// freely.
    /// </summary>
    public class WizardUI : UserControl
    {
        /// <summary>
        /// Disposes the component container as well as the base control when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and loads layout and texts from the resource file. The progress
        /// bar starts at Maximum 1 until SetProgress is called. The four buttons are wired here to
        /// OnCancelClick, OnFinishClick, OnNextClick and OnPreviousClick.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardUI));
            this.pnlCurrentStepContainerOuter = new System.Windows.Forms.Panel();
            this.pnlCurrentStepContainer = new System.Windows.Forms.Panel();
            this.flowBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.cmdCancel = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.cmdFinish = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.cmdNext = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.cmdBack = new Nokia.CareSuite.WinForms.Controls.CareSuiteButton();
            this.pnlMiddle = new System.Windows.Forms.Panel();
            this.flowWizardStepOutline = new Nokia.CareSuite.WinForms.Wizard.WizardStepFlowLayoutPanel();
            this.tblTop = new Nokia.CareSuite.WinForms.Controls.ReflectedGradientTableLayoutPanel();
            this.lblWizardHeader = new System.Windows.Forms.Label();
            this.wizardProgressBar = new Nokia.CareSuite.WinForms.Wizard.WizardProgressBar();
            this.pnlBottom = new Nokia.CareSuite.WinForms.Controls.CareSuiteButtonPanel();
            this.pnlCurrentStepContainerOuter.SuspendLayout();
            this.flowBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.tblTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCurrentStepContainerOuter
            // 
            resources.ApplyResources(this.pnlCurrentStepContainerOuter, "pnlCurrentStepContainerOuter");
            this.pnlCurrentStepContainerOuter.BackColor = System.Drawing.Color.White;
            this.pnlCurrentStepContainerOuter.Controls.Add(this.pnlCurrentStepContainer);
            this.pnlCurrentStepContainerOuter.Name = "pnlCurrentStepContainerOuter";
            this.pnlCurrentStepContainerOuter.TabStop = true;
            // 
            // pnlCurrentStepContainer
            // 
            resources.ApplyResources(this.pnlCurrentStepContainer, "pnlCurrentStepContainer");
            this.pnlCurrentStepContainer.Name = "pnlCurrentStepContainer";
            this.pnlCurrentStepContainer.TabStop = true;
            // 
            // flowBottom
            // 
            resources.ApplyResources(this.flowBottom, "flowBottom");
            this.flowBottom.BackColor = System.Drawing.Color.Transparent;
            this.flowBottom.Controls.Add(this.cmdCancel);
            this.flowBottom.Controls.Add(this.cmdFinish);
            this.flowBottom.Controls.Add(this.cmdNext);
            this.flowBottom.Controls.Add(this.cmdBack);
            this.flowBottom.MinimumSize = new System.Drawing.Size(0, 55);
            this.flowBottom.Name = "flowBottom";
            // 
            // cmdCancel
            // 
            this.cmdCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmdCancel.BackColor = System.Drawing.Color.Transparent;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.cmdCancel.Image = null;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdCancel.MaximumSize = new System.Drawing.Size(10000, 35);
            this.cmdCancel.MinimumSize = new System.Drawing.Size(94, 35);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // cmdFinish
            // 
            this.cmdFinish.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmdFinish.BackColor = System.Drawing.Color.Transparent;
            this.cmdFinish.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdFinish, "cmdFinish");
            this.cmdFinish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.cmdFinish.Image = null;
            this.cmdFinish.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdFinish.MaximumSize = new System.Drawing.Size(10000, 35);
            this.cmdFinish.MinimumSize = new System.Drawing.Size(94, 35);
            this.cmdFinish.Name = "cmdFinish";
            this.cmdFinish.UseVisualStyleBackColor = true;
            this.cmdFinish.Click += new System.EventHandler(this.OnFinishClick);
            // 
            // cmdNext
            // 
            this.cmdNext.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmdNext.BackColor = System.Drawing.Color.Transparent;
            this.cmdNext.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdNext, "cmdNext");
            this.cmdNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.cmdNext.Image = null;
            this.cmdNext.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdNext.MaximumSize = new System.Drawing.Size(10000, 35);
            this.cmdNext.MinimumSize = new System.Drawing.Size(94, 35);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Click += new System.EventHandler(this.OnNextClick);
            // 
            // cmdBack
            // 
            this.cmdBack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmdBack.BackColor = System.Drawing.Color.Transparent;
            this.cmdBack.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdBack, "cmdBack");
            this.cmdBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.cmdBack.Image = null;
            this.cmdBack.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdBack.MaximumSize = new System.Drawing.Size(10000, 35);
            this.cmdBack.MinimumSize = new System.Drawing.Size(94, 35);
            this.cmdBack.Name = "cmdBack";
            this.cmdBack.UseVisualStyleBackColor = true;
            this.cmdBack.Click += new System.EventHandler(this.OnPreviousClick);
            // 
            // pnlMiddle
            // 
            resources.ApplyResources(this.pnlMiddle, "pnlMiddle");
            this.pnlMiddle.Controls.Add(this.pnlCurrentStepContainerOuter);
            this.pnlMiddle.Controls.Add(this.flowWizardStepOutline);
            this.pnlMiddle.Name = "pnlMiddle";
            // 
            // flowWizardStepOutline
            // 
            resources.ApplyResources(this.flowWizardStepOutline, "flowWizardStepOutline");
            this.flowWizardStepOutline.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flowWizardStepOutline.CompletedItemFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.flowWizardStepOutline.CompletedItemForeColor = System.Drawing.Color.Black;
            this.flowWizardStepOutline.CompletedItemImage = global::Nokia.CareSuite.WinForms.Wizard.WizardResources.StepCompleteIcon;
            this.flowWizardStepOutline.CurrentItemFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.flowWizardStepOutline.CurrentItemForeColor = System.Drawing.Color.Black;
            this.flowWizardStepOutline.CurrentItemImage = global::Nokia.CareSuite.WinForms.Wizard.WizardResources.CurrentStepIcon;
            this.flowWizardStepOutline.DisabledItemFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.flowWizardStepOutline.DisabledItemForeColor = System.Drawing.Color.Black;
            this.flowWizardStepOutline.DisabledItemImage = global::Nokia.CareSuite.WinForms.Wizard.WizardResources.StepSkippedIcon;
            this.flowWizardStepOutline.EmptyItemImage = global::Nokia.CareSuite.WinForms.Wizard.WizardResources.EmptyIcon;
            this.flowWizardStepOutline.FailedItemFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.flowWizardStepOutline.FailedItemForeColor = System.Drawing.Color.Black;
            this.flowWizardStepOutline.FailedItemImage = global::Nokia.CareSuite.WinForms.Wizard.WizardResources.StepNotOkIcon;
            this.flowWizardStepOutline.ItemFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.flowWizardStepOutline.ItemForeColor = System.Drawing.Color.Black;
            this.flowWizardStepOutline.ItemMargin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.flowWizardStepOutline.ItemPadding = new System.Windows.Forms.Padding(0);
            this.flowWizardStepOutline.MarkCurrentStepIfCompletedOrFailed = false;
            this.flowWizardStepOutline.MinimumSize = new System.Drawing.Size(210, 0);
            this.flowWizardStepOutline.Name = "flowWizardStepOutline";
            this.flowWizardStepOutline.ProcessAllStepsOnCurrentStepChanged = false;
            this.flowWizardStepOutline.SubscribeToStepStateChangedEvents = true;
            this.flowWizardStepOutline.WizardController = null;
            // 
            // tblTop
            // 
            resources.ApplyResources(this.tblTop, "tblTop");
            this.tblTop.BackColorGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.tblTop.BackColorGradientEndSelected = System.Drawing.Color.White;
            this.tblTop.BackColorGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.tblTop.BackColorGradientMiddleSelected = System.Drawing.Color.White;
            this.tblTop.BackColorGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.tblTop.BackColorGradientStartSelected = System.Drawing.Color.White;
            this.tblTop.BorderColor = System.Drawing.Color.Black;
            this.tblTop.BorderColorSelected = System.Drawing.Color.Black;
            this.tblTop.Controls.Add(this.lblWizardHeader, 0, 0);
            this.tblTop.Controls.Add(this.wizardProgressBar, 1, 0);
            this.tblTop.DrawBorder = false;
            this.tblTop.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.tblTop.MinimumSize = new System.Drawing.Size(0, 31);
            this.tblTop.Name = "tblTop";
            this.tblTop.Selected = false;
            // 
            // lblWizardHeader
            // 
            resources.ApplyResources(this.lblWizardHeader, "lblWizardHeader");
            this.lblWizardHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblWizardHeader.ForeColor = System.Drawing.Color.White;
            this.lblWizardHeader.Name = "lblWizardHeader";
            // 
            // wizardProgressBar
            // 
            resources.ApplyResources(this.wizardProgressBar, "wizardProgressBar");
            this.wizardProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.wizardProgressBar.Maximum = 1;
            this.wizardProgressBar.Name = "wizardProgressBar";
            this.wizardProgressBar.TabStop = false;
            // 
            // pnlBottom
            // 
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Controls.Add(this.flowBottom);
            this.pnlBottom.Name = "pnlBottom";
            // 
            // WizardUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMiddle);
            this.Controls.Add(this.tblTop);
            this.Controls.Add(this.pnlBottom);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(381, 200);
            this.Name = "WizardUI";
            this.pnlCurrentStepContainerOuter.ResumeLayout(false);
            this.pnlCurrentStepContainerOuter.PerformLayout();
            this.flowBottom.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.pnlMiddle.PerformLayout();
            this.tblTop.ResumeLayout(false);
            this.tblTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Fields

        /// <summary>
        /// Set by the host through WizardController and read by every handler. It must be non-null
        /// before InitializeWizardUI.
        /// </summary>
        private IWizardController m_WizardController;
        /// <summary>
        /// Starts true. The controller's ReturnToPreviousStepAllowed event updates it, and it is
        /// applied to Back only on the next button refresh for a step that has a previous step.
        /// </summary>
        private bool m_ReturnToPreviousStepAllowed = true;

        #endregion
        #region Private Components

        private System.ComponentModel.IContainer components;
        private ReflectedGradientTableLayoutPanel tblTop;
        private CareSuiteButton cmdCancel;
        private CareSuiteButton cmdBack;
        private WizardStepFlowLayoutPanel flowWizardStepOutline;
        private CareSuiteButton cmdFinish;
        private Panel pnlCurrentStepContainerOuter;
        private Panel pnlCurrentStepContainer;
        private WizardProgressBar wizardProgressBar;
        private Label lblWizardHeader;
        private CareSuiteButton cmdNext;
        private FlowLayoutPanel flowBottom;
        private Panel pnlMiddle;
        private CareSuiteButtonPanel pnlBottom;

        #endregion

        #region Events

        /// <summary>
        /// Raised from OnWizardFinished, and only when the wizard state is CompletedSuccessfully.
        /// </summary>
        public event EventHandler<EventArgs> WizardUICanBeClosed;
        /// <summary>
        /// Raised by OnCancelClick before CancelButtonClick. This class does not stop the
        /// controller itself.
        /// </summary>
        public event EventHandler<EventArgs> WizardCanceled;
        /// <summary>
        /// Each handler gets its own CancelEventArgs, and any handler setting Cancel makes the
        /// click do nothing.
        /// </summary>
        public event BeforeButtonClickEvent BeforeNextButtonClick;
        public event BeforeButtonClickEvent BeforeBackButtonClick;
        public event BeforeButtonClickEvent BeforeCancelButtonClick;
        public event BeforeButtonClickEvent BeforeFinishButtonClick;

        /// <summary>
        /// Raised after a click has been handled. NextButtonClick is skipped when validation fails,
        /// but Back and Finish raise theirs regardless.
        /// </summary>
        public event EventHandler NextButtonClick;
        public event EventHandler BackButtonClick;
        public event EventHandler CancelButtonClick;
        public event EventHandler FinishButtonClick;

        #endregion

        #region Properties

        /// <summary>
        /// Passes straight through to the outline panel.
        /// </summary>
        public bool MarkCurrentStepIfCompletedOrFailed
        {
            get
            {
                return flowWizardStepOutline.MarkCurrentStepIfCompletedOrFailed;
            }
            set
            {
                flowWizardStepOutline.MarkCurrentStepIfCompletedOrFailed = value;
            }
        }

        /// <summary>
        /// Passes straight through to the progress bar.
        /// </summary>
        public bool ProgressBarColorReflectsWizardState
        {
            get
            {
                return wizardProgressBar.ProgressBarColorReflectsWizardState;
            }
            set
            {
                wizardProgressBar.ProgressBarColorReflectsWizardState = value;
            }
        }

        private bool m_HideBackButtonIfNoPreviousStep;
        /// <summary>
        /// Read only when the current step has no PreviousStepId. When true, Back is hidden there
        /// rather than shown disabled.
        /// </summary>
        public bool HideBackButtonIfNoPreviousStep
        {
            get { return m_HideBackButtonIfNoPreviousStep; }
            set { m_HideBackButtonIfNoPreviousStep = value; }
        }

        /// <summary>
        /// Assigning it does not subscribe to anything, so InitializeWizardUI must be called
        /// afterwards.
        /// </summary>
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
        /// Static, so one reporting service is shared by all wizard instances. While it is null,
        /// ReportException rethrows instead of reporting.
        /// </summary>
        private static IWizardExceptionService s_ExceptionService;
        public static IWizardExceptionService ExceptionService
        {
            get { return s_ExceptionService; }
            set { s_ExceptionService = value; }
        }

        /// <summary>
        /// Overwritten on every step change by ShowWizardProgressInContainerUI.
        /// </summary>
        public string WizardHeader
        {
            get
            {
                return lblWizardHeader.Text;
            }
            set
            {
                lblWizardHeader.Text = value;
            }
        }

        /// <summary>
        /// When not null or empty, it is prefixed to the header, for example "Setup: Connect".
        /// </summary>
        public string PluginName { get; set; }

        /// <summary>
        /// Exposed so that hosts can restyle or relabel the buttons. This class still overwrites
        /// Visible and Enabled whenever a step changes or its state changes.
        /// </summary>
        public CareSuiteButton BackButton
        {
            get
            {
                return cmdBack;
            }
        }

        public CareSuiteButton NextButton
        {
            get
            {
                return cmdNext;
            }
        }

        public CareSuiteButton FinishButton
        {
            get
            {
                return cmdFinish;
            }
        }

        public CareSuiteButton CancelButton
        {
            get
            {
                return cmdCancel;
            }
        }

        /// <summary>
        /// Returns the first visible child of the step container. ShowStepInUI keeps only one step
        /// visible, so this is the shown step, or null before any step is shown.
        /// </summary>
        public Control CurrentStepControl
        {
            get
            {
                foreach (Control c in pnlCurrentStepContainer.Controls)
                {
                    if (c.Visible)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Any failure while building the controls is rethrown wrapped in a WizardException.
        /// </summary>
        public WizardUI()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception exc)
            {
                throw new WizardException(WizardResources.WizardException_WizardUIConstructor, exc);
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// May be called from any thread. Off the UI thread it re-enters itself through a
        /// synchronous Invoke and returns, so the button logic below always runs on the UI thread.
        /// A null step leaves the buttons as they are.
        /// </summary>
        public virtual void EnableDisableBackAndNextButtons(IWizardStep step)
        {
            MethodInvoker invoker = null;

            try
            {
                if (InvokeRequired)
                {
                    if (invoker == null)
                    {
                        invoker = delegate { EnableDisableBackAndNextButtons(step); };
                    }
                    Invoke(invoker);
                    return;
                }

                if (step == null)
                {
                    return;
                }

                // Back is set first, then Next and Finish, and each method touches only its own
                // buttons.
                EnableDisableBackButton(step);
                EnableDisableNextAndFinishButton(step);
            }
            catch (Exception exc)
            {
                throw new WizardException(WizardResources.WizardException_EnableDisableBackAndNextButtons, exc);
            }
        }

        /// <summary>
        /// The decision depends only on NextStepId. For example, a step with NextStepId "b" in
        /// state Running disables Next and hides Finish, while a Failed step with
        /// CanContinueToNextStepIfFails shows and enables Next. On the last step, Next is hidden
        /// and Finish is shown, but Finish's Enabled flag is left unchanged.
        /// </summary>
        private void EnableDisableNextAndFinishButton(IWizardStep step)
        {
            // If this is not the last step of the wizard, (can NOT FINISH)
            // wizardController.CurrentStep.NextStepId returns an actual ID
            if (!String.IsNullOrEmpty(step.NextStepId))
            {
                
                // Wizard is in a state NOT to FINISH:
                // Wizard would continue if cmdNext button is clicked
                // Display "NEXT"
                cmdNext.Visible = true;

                if (step.StepState == StepState.Completed ||
                        (step.StepState == StepState.Failed && step.CanContinueToNextStepIfFails)
                    )
                {
                    cmdNext.Enabled = true;
                }
                else
                {
                    // Next is shown but disabled until the step can continue.
                    cmdNext.Enabled = false;
                }

                // CanNOT FINISH. Hide the FINISH button
                cmdFinish.Visible = false;
            }
            else // this IS the last step of the wizard
            {
                // CAN FINISH. Hide the NEXT button
                cmdNext.Visible = false;

                // Display "FINISH"
                cmdFinish.Visible = true;
            }
        }

        /// <summary>
        /// On steps with a previous step, Back is visible and follows the latest allowance from the
        /// controller. On the first step, Back is always disabled and only its visibility depends
        /// on HideBackButtonIfNoPreviousStep.
        /// </summary>
        private void EnableDisableBackButton(IWizardStep step)
        {
            // If this is not the first step of the wizard,
            // wizardController.CurrentStep.PreviousStepId returns an actual ID
            if (!String.IsNullOrEmpty(step.PreviousStepId))
            {
                cmdBack.Visible = true;
                cmdBack.Enabled = m_ReturnToPreviousStepAllowed;
            }
            else
            {
                cmdBack.Visible = !HideBackButtonIfNoPreviousStep;
                cmdBack.Enabled = false;
            }
        }

        /// <summary>
        /// Requires a controller with at least one step. Each call adds the step controls and
        /// subscribes the handlers again.
        /// </summary>
        public void InitializeWizardUI()
        {
            try
            {
                if (WizardController == null)
                {
                    throw new InvalidOperationException(WizardResources.InvalidOperationException_InitializeWizardUI_WizardController);
                }

                if (WizardController.Steps.Count <= 0)
                {
                    throw new WizardException(WizardResources.InvalidOperationException_InitializeWizardUI_WizardControllerSteps);
                }

                // Within this class, only OnWizardReadyToFinish sets Finish back to enabled.
                cmdFinish.Enabled = false;

                // Initialize wizard controller for flow wizard outline object
                flowWizardStepOutline.WizardController = WizardController;
                // The outline needs the controller before it starts listening, so this order
                // matters.
                flowWizardStepOutline.StartListeningToWizardController();

                // Each step is added to both the content panel and the outline, in the
                // controller's order.
                foreach (IWizardStep step in WizardController.Steps)
                {
                    step.PresentationModeChanged += OnStepPresentationModeChanged;

                    AddStepToUi(step);
                }
                // Subscribing before GoToStep matters: the CurrentStepChanged raised by the first
                // jump must reach OnCurrentStepChanged so that the first step is actually shown.
                SubscribeToEvents();
                WizardController.GoToStep(WizardController.Steps[0].StepId);
            }
            catch (Exception exc)
            {
                throw new WizardException(WizardResources.WizardException_InitializeWizardUI, exc);
            }
        }

        /// <summary>
        /// Applies only while the current step's PreviousStepId is null. In that case, entering
        /// SubStep mode shows and enables Back, and any other mode hides and disables it.
        /// </summary>
        protected virtual void OnStepPresentationModeChanged(Object sender, WizardStepPresentationModeEventArgs e)
        {                        
            if ((WizardController.CurrentStep != null) && (WizardController.CurrentStep.PreviousStepId == null))
            {
                Boolean visible = (e.CurrentMode == WizardStepPresentationModes.SubStep) ? true : false;
                BackButton.Visible = visible;
                BackButton.Enabled = visible;
            }
        }


        /// <summary>
        /// Steps subscribe individually, so StepStateChanged from any step arrives here.
        /// OnStepStateChanged then filters for the current step.
        /// </summary>
        private void SubscribeToEvents()
        {
            WizardController.CurrentStepChanged += OnCurrentStepChanged;
            WizardController.WizardFinished += OnWizardFinished;
            WizardController.WizardReadyToFinish += OnWizardReadyToFinish;
            WizardController.ReturnToPreviousStepAllowed += new EventHandler<ReturnToPreviousStepAllowedEventArgs>(OnReturnToPreviousStepAllowed);
            WizardController.CancelWizardAllowed += new EventHandler<CancelWizardAllowedEventArgs>(OnCancelWizardAllowed);

            foreach (IWizardStep step in WizardController.Steps)
            {
                step.StepStateChanged += OnStepStateChanged;
            }
        }

        /// <summary>
        /// Layout is suspended on the control, the container and the outline so that adding a step
        /// triggers one layout pass at most. Failures are wrapped with the step's id.
        /// </summary>
        private void AddStepToUi(IWizardStep stepToAdd)
        {
            try
            {
                SuspendLayout();
                pnlCurrentStepContainer.SuspendLayout();
                flowWizardStepOutline.SuspendLayout();

                // The cast requires every step to be a Control. Every added step starts out
                // visible until ShowStepInUI hides the others.
                pnlCurrentStepContainer.Controls.Add((Control)stepToAdd);
                flowWizardStepOutline.AddStep(stepToAdd);

                pnlCurrentStepContainer.ResumeLayout(false);
                flowWizardStepOutline.ResumeLayout(false);
                ResumeLayout(false);
            }
            catch (Exception exc)
            {
                throw new WizardException(
                    string.Format(WizardResources.WizardException_AddStepToUI, stepToAdd.StepId), exc
                );
            }
        }

        /// <summary>
        /// Hides every step except the given one, then selects it so keyboard focus moves into the
        /// new step.
        /// </summary>
        private void ShowStepInUI(IWizardStep step)
        {
            try
            {
                SuspendLayout();
                pnlCurrentStepContainer.SuspendLayout();

                // Every child of the container is cast to IWizardStep, which holds only because
                // AddStepToUi is the only code that adds children.
                foreach (IWizardStep s in pnlCurrentStepContainer.Controls)
                {
                    s.Visible = (s == step);
                }

                ((Control)step).Select();

                pnlCurrentStepContainer.ResumeLayout(false);
                pnlCurrentStepContainer.PerformLayout();
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception exc)
            {
                throw new WizardException(string.Format(WizardResources.WizardException_ShowStepInUI, step.StepId), exc);
            }
        }

        /// <summary>
        /// Order: header and progress first, then sizing the container to the step's preferred
        /// size, then switching visibility, then the buttons. A failure in any part is wrapped with
        /// the step's id.
        /// </summary>
        private void SetStepToUI(IWizardStep step)
        {
            try
            {
                ShowWizardProgressInContainerUI(step);
                pnlCurrentStepContainer.MinimumSize = ((Control)step).GetPreferredSize(System.Drawing.Size.Empty);
                ShowStepInUI(step);
                EnableDisableBackAndNextButtons(step);
            }
            catch (Exception exc)
            {
                throw new WizardException(String.Format(WizardResources.WizardException_SetStepToUI, step.StepId), exc);
            }
        }

        /// <summary>
        /// Ignores a null step. Otherwise it writes the header and passes a one-based position to
        /// the progress bar. For example, the third of five steps has index 2 and gives
        /// SetProgress(3, 5, state).
        /// </summary>
        public void ShowWizardProgressInContainerUI(IWizardStep step)
        {
            try
            {
                if (step == null)
                {
                    return;
                }

                // Update wizard header with new step name
                if (String.IsNullOrEmpty(PluginName))
                {
                    WizardHeader = step.StepHeaderLabel;
                }
                else
                {
                    WizardHeader = PluginName + ": " + step.StepHeaderLabel;
                }

                // Update the wizard container progress bar indicator
                wizardProgressBar.SetProgress(
                    WizardController.GetStepIndex(step) + 1,
                    WizardController.Steps.Count,
                    WizardController.State
                );
            }
            catch (Exception exc)
            {
                throw new WizardException(WizardResources.WizardException_ShowWizardProgressInContainerUI, exc);
            }
        }

        /// <summary>
        /// With a service set, the exception is handed over under this class's full type name.
        /// Without one, the exception propagates out of the event handler that called this.
        /// </summary>
        protected static void ReportException(Exception exceptionToReport, bool showToUser)
        {
            if (ExceptionService != null)
            {
                ExceptionService.ReportException("Nokia.CareSuite.WinForms.Wizard.WizardUI", exceptionToReport, showToUser);
            }
            else
            {
                throw exceptionToReport;
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Only stores the flag. The Back button changes when EnableDisableBackButton next runs.
        /// </summary>
        private void OnReturnToPreviousStepAllowed(object sender, ReturnToPreviousStepAllowedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            m_ReturnToPreviousStepAllowed = e.ReturnToPreviousStepAllowed;
        }

        /// <summary>
        /// Unlike the Back allowance, this applies to the Cancel button immediately.
        /// </summary>
        private void OnCancelWizardAllowed(object sender, CancelWizardAllowedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            cmdCancel.Enabled = e.CancelAllowed;
        }

        /// <summary>
        /// Events from steps other than the current one are dropped by comparing StepIds. This
        /// needs CurrentStep to be set, which InitializeWizardUI ensures through its initial
        /// GoToStep.
        /// </summary>
        protected virtual void OnStepStateChanged(object sender, StepStateChangedEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }

                if (e.Step.StepId != WizardController.CurrentStep.StepId)
                {
                    // We are interested in processing only the events
                    // that are from the CURRENT step
                    return;
                }

                EnableDisableBackAndNextButtons(e.Step);
            }
            catch (Exception exc)
            {
                ReportException(new WizardException("An error occurred while handling the OnStepStateChanged event.", exc), true);
            }
        }

        /// <summary>
        /// This is the main path by which controller navigation reaches the UI, including the first
        /// jump made in InitializeWizardUI.
        /// </summary>
        protected virtual void OnCurrentStepChanged(object sender, CurrentStepChangedEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }

                SetStepToUI(e.NewCurrentStep);   
            }
            catch (Exception exc)
            {
                ReportException(new WizardException("An error occurred while handling the OnCurrentStepChanged event.", exc), true);
            }
        }

        /// <summary>
        /// Forces Finish to be shown and enabled and hides Next, whatever the current step's own
        /// state says.
        /// </summary>
        protected virtual void OnWizardReadyToFinish(object sender, WizardReadyToFinishEventArgs e)
        {
            try
            {
                // For now let's just
                // update the wizard outline control showing progress.
                ShowWizardProgressInContainerUI(WizardController.CurrentStep);

                cmdNext.Visible = false;
                cmdNext.Enabled = false;

                cmdFinish.Visible = true;
                cmdFinish.Enabled = true;
            }
            catch (Exception exc)
            {
                ReportException(new WizardException("An error occurred while handling the OnWizardReadyToFinish event.", exc), true);
            }
        }

        /// <summary>
        /// The current step is reset to NotStarted before the progress is redrawn, so the control
        /// can be reused. Hosts are told they can close the UI only after a successful completion.
        /// </summary>
        protected virtual void OnWizardFinished(object sender, WizardFinishedEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }

                // Reset the current step's state so that we can keep using the wizard ui control if necessary
                WizardController.CurrentStep.StepState = StepState.NotStarted;

                ShowWizardProgressInContainerUI(WizardController.CurrentStep);

                if (e.WizardState == WizardState.CompletedSuccessfully)
                {
                    if (WizardUICanBeClosed != null)
                    {
                        WizardUICanBeClosed(this, new EventArgs());
                    }
                }
            }
            catch (Exception exc)
            {
                ReportException(new WizardException("An error occurred while handling the OnWizardFinished event.", exc), true);
            }
        }

        /// <summary>
        /// Calls every handler separately, each with its own CancelEventArgs, and ORs the results,
        /// so later handlers still run after an earlier one has vetoed. For example, handlers that
        /// leave Cancel false, set it true, and throw give true. A handler that throws is traced
        /// and counts as no veto.
        /// </summary>
        private static bool ShouldButtonClickEventBeIgnored(BeforeButtonClickEvent @event, Object sender)
        {
            var ignore = false;

            if (@event != null)
            {
                foreach (var del in @event.GetInvocationList())
                {
                    var eventHandler = (BeforeButtonClickEvent)del;

                    try
                    {
                        if (eventHandler != null)
                        {
                            var ea = new System.ComponentModel.CancelEventArgs();
                            eventHandler(sender, ea);
                            ignore |= ea.Cancel;
                        }
                    }
                    catch (Exception exception)
                    {
                        CareSuiteTracer<WizardUI>.WriteError(
                            exception,
                            "An error occurred while attempting to raise ServiceAdded event. "
                        );
                    }
                }
            }

            return ignore;
        }


        /// <summary>
        /// Sequence: veto check, then validation of the current step, then pushing its data to the
        /// controller, then a jump to NextStepId. If the veto or the validation stops the click,
        /// NextButtonClick is not raised.
        /// </summary>
        protected virtual void OnNextClick(object sender, System.EventArgs e)
        {
            try
            {
                if (ShouldButtonClickEventBeIgnored(BeforeNextButtonClick, sender))
                {
                    return;
                }

                IWizardStep step = WizardController.GetStep(WizardController.CurrentStep.StepId);

                if (step == null || !step.ValidateData())
                {
                    return;
                }

                // Data is pushed before GoToStep, so the controller holds this step's values when
                // the next step is shown.
                step.SetDataToContoller();
                WizardController.GoToStep(step.NextStepId);

                if (NextButtonClick != null)
                {
                    NextButtonClick(sender, e);
                }
            }
            catch (Exception exc)
            {
                ReportException(new WizardException("An error occurred while handling the cmdNext_Click event.", exc), true);
            }
        }

        /// <summary>
        /// Unlike Next, Back skips validation but still pushes the step's data before moving to
        /// PreviousStepId. BackButtonClick is raised even when no step was found.
        /// </summary>
        protected virtual void OnPreviousClick(object sender, System.EventArgs e)
        {
            try
            {
                if (ShouldButtonClickEventBeIgnored(BeforeBackButtonClick, sender))
                {
                    return;
                }

         
                IWizardStep step = WizardController.GetStep(WizardController.CurrentStep.StepId);

                if (step != null)
                {
                    step.SetDataToContoller();
                    WizardController.GoToStep(step.PreviousStepId);
                }

                if (BackButtonClick != null)
                {
                    BackButtonClick(sender, e);
                }
            }
            catch (Exception exc)
            {
                ReportException(new WizardException("An error occurred while handling the cmdBack_Click event.", exc), true);
            }
        }

        /// <summary>
        /// Cancel only raises WizardCanceled and then CancelButtonClick. Stopping or closing the
        /// wizard is left to the host.
        /// </summary>
        protected virtual void OnCancelClick(object sender, System.EventArgs e)
        {
            try
            {
                if (ShouldButtonClickEventBeIgnored(BeforeCancelButtonClick, sender))
                {
                    return;
                }

                if (WizardCanceled != null)
                {
                    WizardCanceled(this, new EventArgs());
                }

                if (CancelButtonClick != null)
                {
                    CancelButtonClick(sender, e);
                }
            }
            catch (Exception exc)
            {
                ReportException(new WizardException("An error occurred while handling the cmdCancel_Click event.", exc), true);
            }
        }

        /// <summary>
        /// Finish is called on the controller only after the current step validates.
        /// FinishButtonClick is raised whether or not that happened, unless a Before handler vetoed
        /// the click.
        /// </summary>
        protected virtual void OnFinishClick(object sender, System.EventArgs e)
        {
            try
            {
                if (ShouldButtonClickEventBeIgnored(BeforeFinishButtonClick, sender))
                {
                    return;
                }

                IWizardStep step = WizardController.GetStep(WizardController.CurrentStep.StepId);

                if (step.ValidateData())
                {
                    step.SetDataToContoller();
                    WizardController.Finish();
                }

                if (FinishButtonClick != null)
                {
                    FinishButtonClick(sender, e);
                }
            }
            catch (Exception exc)
            {
                ReportException(new WizardException("An error occurred while handling the cmdFinish_Click event.", exc), true);
            }
        }

        #endregion EventHandlers
    }
}
