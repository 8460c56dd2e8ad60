using System;

namespace Nokia.CareSuite.WinForms.Wizard
{
    /// <summary>
    /// Event arguments for step completed event. 
    /// </summary>
    public sealed class StepCompletedEventArgs : EventArgs
    {
        private IWizardStep m_CompletedStep;

        /// <summary>
        /// Step which was completed
        /// </summary>
        public IWizardStep CompletedStep
        {
            get { return m_CompletedStep; }
        }

        public StepCompletedEventArgs(IWizardStep completedStep)
        {
            m_CompletedStep = completedStep;
        }
    }
}
