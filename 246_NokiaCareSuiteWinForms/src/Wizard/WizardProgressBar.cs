/*
 * Shows a step counter label above a progress control. A wizard host fills both through
 * SetProgress as steps change. The label text comes from a localized pattern that takes the step
 * index and the step count. The same two numbers set the progress range and value. When
 * ProgressBarColorReflectsWizardState is on, the wizard state is also mapped to a progress colour
 * state. Negative input hides the whole control.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Nokia.CareSuite.WinForms.Controls;

namespace Nokia.CareSuite.WinForms.Wizard
{
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "It comes from Visiual studio.")]
    sealed class WizardProgressBar : UserControl
    {
        #region Fields
        /// <summary>
        /// Defaults to false, so unless the host sets ProgressBarColorReflectsWizardState,
        /// SetProgress leaves the progress state as it was and only changes the count and fill.
        /// </summary>
        bool m_ProgressBarColorReflectsWizardState;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tblRoot;
        private System.Windows.Forms.Label lblStepNumberOfSteps;
        private CareSuiteProgressControl progressControl;
        #endregion

        #region Constructors
        public WizardProgressBar()
        {
            this.InitializeComponent();
            // Keeps the bar out of the keyboard tab order, since it only displays progress.
            this.TabStop = false;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Updates the progress bar.
        /// </summary>
        /// <param name="stepIndex">Current step index.</param>
        /// <param name="stepCount">Overall steps.</param>
        /// <param name="wizardState">Wizard State.</param>
        public void SetProgress(int stepIndex, int stepCount, WizardState wizardState)
        {
            // If either number is negative, such as -1, there is no progress to show and the
            // control is hidden. Zero is accepted, so 0 of 0 is still displayed.
            if (stepIndex > -1 && stepCount > -1)
            {
                // For step 3 of 7, the localized pattern receives "3" and "7", both formatted with
                // the current culture's number format.
                this.lblStepNumberOfSteps.Text = string.Format(CultureInfo.CurrentCulture, WizardResources.WizardUI_CurrentStepIndexOutOfTotalSteps,
                                                               (stepIndex).ToString(CultureInfo.CurrentCulture.NumberFormat),
                                                               stepCount.ToString(CultureInfo.CurrentCulture.NumberFormat));
                // Maximum is assigned before Value, so the new step is applied once the range
                // already matches the new total. With 3 and 7 the result is Maximum 7 and Value 3.
                this.progressControl.Maximum = stepCount;
                this.progressControl.Value = stepIndex;

                if (this.ProgressBarColorReflectsWizardState)
                {
                    this.UpdateProgressBarState(wizardState);
                }

                // Shown again here because an earlier call with negative input may have hidden it.
                this.Visible = true;
            }
            else
            {
                this.Visible = false;
            }
        }

        /// <summary>
        /// Updates the progress bar color with respect to the last wizard state.
        /// </summary>
        /// <param name="wizardState">Last wizard state.</param>
        void UpdateProgressBarState(WizardState wizardState)
        {
            // Any state not listed falls to default and leaves the current colour state unchanged.
            // Normal and ReadyToBeCompleted both return the bar to its normal state, so a
            // completed or faulted look is cleared when the wizard goes back to a running step.
            switch (wizardState)
            {
                case WizardState.CompletedSuccessfully:
                    this.progressControl.State = ProgressBarState.Completed;
                    break;
                case WizardState.CompletedWithErrors:
                    this.progressControl.State = ProgressBarState.Faulted;
                    break;
                case WizardState.Normal:
                case WizardState.ReadyToBeCompleted:
                    this.progressControl.State = ProgressBarState.Normal;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether to show the progressbar color with respect to the wizard state.
        /// </summary>
        [SuppressMessage( "Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is recommanded by QA.")]
        internal bool ProgressBarColorReflectsWizardState
        {
            get
            {
                return this.m_ProgressBarColorReflectsWizardState;
            }
            set
            {
                this.m_ProgressBarColorReflectsWizardState = value;
            }
        }

        /// <summary>
        /// Gets or sets the text displayed on control.
        /// </summary>
        public override string Text
        {
            get
            {
                return this.lblStepNumberOfSteps.Text;
            }
            // Writes the step label directly. The next SetProgress call with non-negative input
            // replaces whatever was set here.
            set
            {
                this.lblStepNumberOfSteps.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of the underlying system progress bar.
        /// </summary>
        [DefaultValue( 0 )]
        public int Maximum
        {
            get
            {
                return this.progressControl.Maximum;
            }
            set
            {
                this.progressControl.Maximum = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum value of the underlying system progress bar.
        /// </summary>
        [DefaultValue( 0 )]
        public int Minimum
        {
            get
            {
                return this.progressControl.Minimum;
            }
            set
            {
                this.progressControl.Minimum = value;
            }
        }
        #endregion    

        #region Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><b>True</b> if managed resources should be disposed; otherwise, <b>false</b>.</param>
        [SuppressMessage( "Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "GC.SuppressFinalize(this); is called in base.")]
        [SuppressMessage( "Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Reviewed")]
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created non-control items; the child controls are
            // released through base.Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies localized layout from the resources, puts the label in row 0 and the progress
        /// control in row 1 of the table, and starts Maximum at 1 until SetProgress supplies the
        /// real count. Layout is suspended so everything is laid out once at the end.
        /// </summary>
        [SuppressMessage( "Microsoft.Performance", "CA1809:AvoidExcessiveLocals", Justification = "Reviewed.")]
        [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Visual Studio generated code.")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardProgressBar));
            this.tblRoot = new System.Windows.Forms.TableLayoutPanel();
            this.lblStepNumberOfSteps = new System.Windows.Forms.Label();
            this.progressControl = new CareSuiteProgressControl();
            this.tblRoot.SuspendLayout();
            this.SuspendLayout();
            // tblRoot
            resources.ApplyResources(this.tblRoot, "tblRoot");
            this.tblRoot.Controls.Add( this.lblStepNumberOfSteps, 0, 0 );
            this.tblRoot.Controls.Add( this.progressControl, 0, 1 );
            this.tblRoot.Name = "tblRoot";
            // lblStepNumberOfSteps
            resources.ApplyResources(this.lblStepNumberOfSteps, "lblStepNumberOfSteps");
            this.lblStepNumberOfSteps.ForeColor = System.Drawing.Color.White;
            this.lblStepNumberOfSteps.Name = "lblStepNumberOfSteps";
            // progressControl
            resources.ApplyResources(this.progressControl, "progressControl");
            this.progressControl.Maximum = 1;
            this.progressControl.Name = "progressControl";
            // WizardProgressBar
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tblRoot);
            this.Name = "WizardProgressBar";
            this.tblRoot.ResumeLayout( false );
            this.tblRoot.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
