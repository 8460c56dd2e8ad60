/*
 * Shows the general error dialog. The exception is stored in the IApplicationExceptionContext
 * first, so the GeneralExceptionDialog created next can read it. The dialog is then shown modally.
 */
using System;
using System.ComponentModel.Composition;

namespace FuseUINext.ApplicationCommands
{
    [Export(typeof(ReportGeneralExceptionCommand))]
    public class ReportGeneralExceptionCommand
    {
        private readonly IWindowManager windowManager;
        private readonly IApplicationExceptionContext applicationExceptionContext;

        [ImportingConstructor]
        public ReportGeneralExceptionCommand(IWindowManager windowManager, IApplicationExceptionContext applicationExceptionContext)
        {
            this.windowManager = windowManager;
            this.applicationExceptionContext = applicationExceptionContext;
        }

	    public void Execute(Exception exception)
	    {
            this.applicationExceptionContext.SetException(exception);
            
            // CreateWindow returns a disposable wrapper whose Value is the dialog. ShowDialog
            // blocks until the user closes it, and only then is the wrapper disposed.
            using (var window = this.windowManager.CreateWindow<GeneralExceptionDialog>())
            {
                var dialog = window.Value;
                dialog.ShowDialog();
            }
	    }
    }
}
