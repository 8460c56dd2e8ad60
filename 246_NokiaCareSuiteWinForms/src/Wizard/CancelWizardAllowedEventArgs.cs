using System;

namespace Nokia.CareSuite.WinForms.Wizard
{
    /// <summary>
    /// Provides event data for cancel wizard allowed requests.
    /// </summary>
    public sealed class CancelWizardAllowedEventArgs : EventArgs
    {
        private IWizardStep m_Step;
        private bool m_CancelAllowed;

        /// <summary>
        /// Gets the wizard step that issued the cancel wizard allowed request.
        /// </summary>
        public IWizardStep Step
        {
            get { return m_Step; }
        }

        /// <summary>
        /// Gets a Boolean value that indicates whether the wizard can be canceled.
        /// </summary>
        public bool CancelAllowed
        {
            get { return m_CancelAllowed; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CancelWizardAllowedEventArgs"/> class.
        /// </summary>
        /// <param name="step">The wizard step that issued the cancel wizard allowed request.</param>
        /// <param name="cancelAllowed">Indicates whether the wizard can be canceled.</param>
        public CancelWizardAllowedEventArgs(IWizardStep step, bool cancelAllowed)
        {
            m_Step = step;
            m_CancelAllowed = cancelAllowed;
        }
    }
}
