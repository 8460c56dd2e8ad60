using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Wizard
{
    /// <summary>
    /// Standard Nokia Wizard Exception service implementation.
    /// </summary>
    public sealed class WizardExceptionService : IWizardExceptionService
    {
        #region Fields
        /// <summary>
        /// The parent form is needed for handling exceptions. 
        /// </summary>
        private Form m_ParentForm;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the parent form.
        /// </summary>
        public Form ParentForm
        {
            get
            {
                return m_ParentForm;
            }
            set
            {
                m_ParentForm = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public WizardExceptionService()
        {
            Application.ThreadException += OnApplicationThreadException;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Thread exception event handler.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void OnApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) 
        {
            this.ReportException(sender.ToString(), e.Exception);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Method for reporting an exception to the user.
        /// </summary>
        /// <param name="exceptionSource">string, where the exception was thrown.</param>
        /// <param name="exception">exception to be shown to the user.</param>
        public void ReportException(string exceptionSource, Exception exception)
        {
            ShowException(exceptionSource, exception);
        }
        
        /// <summary>
        /// Method for reporting exception.
        /// </summary>
        /// <param name="exceptionSource">string, where the exception was thrown.</param>
        /// <param name="exception">exception to be shown to the user.</param>
        /// <param name="showToUser">true, if you want to show the exception to the user</param>
        public void ReportException(string exceptionSource, Exception exception, bool showToUser)
        {
            if (exception != null)
            {
                if (showToUser)
                {
                    ShowException(exceptionSource, exception);
                }
                else
                {
                    Nokia.CareSuite.Framework.Diagnostics.CareSuiteTracer<WizardExceptionService>.WriteError(exception);
                }
            }
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Method for showing the exception dialog.
        /// </summary>
        /// <param name="exceptionSource">string, where the exception was thrown.</param>
        /// <param name="exception">exception to be shown to the user.</param>
        private void ShowException(string exceptionSource, Exception exception)
        {
            try
            {
                string message = String.Format(WizardResources.WizardExceptionMessage, exceptionSource, exception.Message);
                
                //Show exception dialog
                using (UI.Controls.ExceptionDialog.ExceptionDialog d = new UI.Controls.ExceptionDialog.ExceptionDialog(WizardResources.WizardExceptionTitle, message, exception))
                {
                    if (ParentForm != null && ParentForm.Icon != null)
                    {
                        d.Icon = ParentForm.Icon;
                    }
                    
                    d.TopMost = true;
                    d.StartPosition = FormStartPosition.CenterParent;
                    
                    if (ParentForm != null)
                    {
                        d.ShowDialog(ParentForm);
                    }
                    else
                    {
                        d.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                if (exception != null)
                {
                    Nokia.CareSuite.Framework.Diagnostics.CareSuiteTracer<WizardExceptionService>.WriteError(exception);
                }
                Nokia.CareSuite.Framework.Diagnostics.CareSuiteTracer<WizardExceptionService>.WriteError(ex);
            }
        }

        #endregion
    }
}
