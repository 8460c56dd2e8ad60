/*
 * Reports an exception tagged with a source string; one overload adds a flag for showing it to the
 * user.
 */
using System;

namespace Nokia.CareSuite.WinForms.Wizard
{
    public interface IWizardExceptionService
    {
        void ReportException(string exceptionSource, Exception exception);
        void ReportException(string exceptionSource, Exception exception, bool showToUser);
    }
}
