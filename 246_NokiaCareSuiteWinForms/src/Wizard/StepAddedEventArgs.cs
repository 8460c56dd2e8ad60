using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Wizard
{
    /// <summary>
    /// Event arguments for wizard step added event. This event must be raised
    /// whenever a new step is added into wizard.
    /// </summary>
    public sealed class StepAddedEventArgs : EventArgs
    {
        private IWizardStep m_Step;

        /// <summary>
        /// Step which was added
        /// </summary>
        public IWizardStep Step
        {
            get { return m_Step; }
        }

        public StepAddedEventArgs(IWizardStep step)
        {
            m_Step = step;
        }
    }
}
