using System;

namespace Nokia.CareSuite.WinForms.Wizard
{
    /// <summary>
    /// Event arguments for returning to previous step event
    /// </summary>
    public sealed class ReturnToPreviousStepAllowedEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// Current step
        /// </summary>
        private IWizardStep m_Step;
        /// <summary>
        /// Is returning to the previous step allowed?
        /// </summary>
        private bool m_ReturnToPreviousStepAllowed;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the current step.
        /// </summary>
        public IWizardStep Step
        {
            get
            {
                return m_Step;
            }
        }
        /// <summary>
        /// Gets boolean value, that defines if returning to the previous step is allowed.
        /// If method returns true, user can click "Previous" button.
        /// </summary>
        public bool ReturnToPreviousStepAllowed
        {
            get
            {
                return m_ReturnToPreviousStepAllowed;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates new instance of the ReturnToPreviousStepAllowedEventArgs class.
        /// </summary>
        /// <param name="step">Current step</param>
        /// <param name="returnToPreviousStepAllowed">Is returning to the previous step allowed?</param>
        public ReturnToPreviousStepAllowedEventArgs(IWizardStep step, bool returnToPreviousStepAllowed)
        {
            m_Step = step;
            m_ReturnToPreviousStepAllowed = returnToPreviousStepAllowed;
        }
        #endregion
    }
}
