/*
 * Combines a header, a side list of steps, a navigator bar and a page panel into one control, and
 * exposes them through members that forward to the inner controls. The constructor reroutes the
 * navigator's five button events to this control's own events, so hosts subscribe here and never
 * touch the navigator. One page is shown at a time: SetWizardControl swaps the page panel's
 * content and sizes the panel to it. Steps passed to AddStep are kept in a private list in the
 * order received.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using Nokia.CareSuite.WinForms.Controls;
using Nokia.CareSuite.WinForms.WizardControl.Controls;

namespace Nokia.CareSuite.WinForms.WizardControl
{
    /// <summary>
    /// Simple wizard control.
    /// </summary>
    public partial class WizardControl : UserControl
    {
        /// <summary>
        /// Steps stay in the order AddStep receives them; List.Add accepts duplicates and null.
        /// </summary>
        private List<IWizardStep> steps = new List<IWizardStep>();
        /// <summary>
        /// Event for back button.
        /// </summary>
        public event EventHandler<EventArgs> BackButtonClick;
        /// <summary>
        /// Event for next button.
        /// </summary>
        public event EventHandler<EventArgs> NextButtonClick;
        /// <summary>
        /// Event for skip button.
        /// </summary>
        public event EventHandler<EventArgs> SkipButtonClick;
        /// <summary>
        /// Event for finish button.
        /// </summary>
        public event EventHandler<EventArgs> FinishButtonClick;
        /// <summary>
        /// Event for cancel button.
        /// </summary>
        public event EventHandler<EventArgs> CancelButtonClick;

        /// <summary>
        /// Constructor.
        /// </summary>
        public WizardControl()
        {
            // InitializeComponent must run first because it creates WizardNavigator; subscribing
            // before it would throw a NullReferenceException.
            InitializeComponent();

            // Each lambda reads the public event when the click happens, not when it is built, so
            // handlers added to this control later are still reached; the sender passed on is the
            // one the navigator raised with, not this control.
            this.WizardNavigator.BackButtonClick += (sender, e) => InvokeClickEvent(this.BackButtonClick, sender, e);
            this.WizardNavigator.NextButtonClick += (sender, e) => InvokeClickEvent(this.NextButtonClick, sender, e);
            this.WizardNavigator.SkipButtonClick += (sender, e) => InvokeClickEvent(this.SkipButtonClick, sender, e);
            this.WizardNavigator.FinishButtonClick += (sender, e) => InvokeClickEvent(this.FinishButtonClick, sender, e);
            this.WizardNavigator.CancelButtonClick += (sender, e) => InvokeClickEvent(this.CancelButtonClick, sender, e);
        }

        /// <summary>
        /// Header text.
        /// </summary>
        public string HeaderText
        {
            // The text lives only on the header, so no field here keeps a copy.
            get { return this.WizardHeader.Text; }
            set { this.WizardHeader.Text = value; }
        }
        /// <summary>
        /// Header minimum.
        /// </summary>
        public int HeaderMinimum
        {
            get { return this.WizardHeader.Minimum; }
            set { this.WizardHeader.Minimum = value; }
        }
        /// <summary>
        /// Header maximum.
        /// </summary>
        public int HeaderMaximum
        {
            // The designer starts the header range at Minimum 0 and Maximum 1.
            get { return this.WizardHeader.Maximum; }
            set { this.WizardHeader.Maximum = value; }
        }
        /// <summary>
        /// Sets the header progress.
        /// </summary>
        /// <param name="progress">Progress.</param>
        /// <param name="progressBarState">Progressbar state.</param>
        public void HeaderSetProgress(int progress, ProgressBarState progressBarState)
        {
            // Progress is forwarded unchanged, and no check against HeaderMinimum or HeaderMaximum
            // is made here.
            WizardHeader.SetProgress(progress, progressBarState);
        }
        /// <summary>
        /// Adds the step flow item.
        /// </summary>
        /// <param name="item">Item.</param>
        public void StepFlowAddItem(WizardStepFlowItem item)
        {
            WizardStepFlow.AddItem(item);
        }
        /// <summary>
        /// Clears the step flow items.
        /// </summary>
        public void StepFlowClear()
        {
            WizardStepFlow.Clear();
        }
        /// <summary>
        /// Removes the last step flow item.
        /// </summary>
        public void StepFlowRemoveLastItem()
        {
            WizardStepFlow.RemoveLastItem();
        }
        /// <summary>
        /// Sets visible buttons.
        /// </summary>
        /// <param name="buttons"></param>
        public void SetVisibleButtons(WizardNavigatorButton buttons)
        {
            WizardNavigator.SetVisibleButtons(buttons);
        }
        /// <summary>
        /// Sets enabled buttons.
        /// </summary>
        /// <param name="buttons"></param>
        public void SetEnabledButtons(WizardNavigatorButton buttons)
        {
            WizardNavigator.SetEnabledButtons(buttons);
        }
        /// <summary>
        /// Sets visible and enabled buttons.
        /// </summary>
        /// <param name="buttons"></param>
        public void SetButtons(WizardNavigatorButton buttons)
        {
            // SetVisibleButtons and SetEnabledButtons each forward one setting, while this
            // forwards a single value to the navigator's combined SetButtons.
            WizardNavigator.SetButtons(buttons);
        }
        /// <summary>
        /// Sets the wizard control.
        /// </summary>
        /// <param name="control">control</param>
        public void SetWizardControl(Control control)
        {
            // Clearing first leaves at most one page in the panel; Controls.Clear only detaches
            // the old page without disposing it, so its owner must dispose it.
            StepPanel.Controls.Clear();
            // The panel takes the page's height so the page is not cut off, while its width stays
            // anchored inside MainPanel; a null control throws here after the old page is already
            // gone.
            StepPanel.Height = control.Height;
            StepPanel.Controls.Add(control);
        }

        public void AddStep(IWizardStep step)
        {
            this.steps.Add(step);
        }

        /// <summary>
        /// Invoking a null delegate throws, so an event with no subscribers is skipped.
        /// </summary>
        private static void InvokeClickEvent(EventHandler<EventArgs> clickEvent, object sender, EventArgs e)
        {
            if(clickEvent != null)
            {
                clickEvent(sender, e);
            }
        }
    }
}
