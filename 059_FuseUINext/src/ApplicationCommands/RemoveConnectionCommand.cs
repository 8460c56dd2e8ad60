/*
 * Removes a connection from the communication service; the connections list follows through the
 * service's ConnectionRemoved event. A FuseException is shown in the general error dialog.
 */
using System.ComponentModel.Composition;
using Nokia.Fuse;

namespace FuseUINext.ApplicationCommands
{
    [Export(typeof(RemoveConnectionCommand))]
    public class RemoveConnectionCommand
    {
        private readonly ICommunicationService communicationService;
        private readonly ReportGeneralExceptionCommand reportExceptionCommand;

        [ImportingConstructor]
        public RemoveConnectionCommand(ICommunicationService communicationService, ReportGeneralExceptionCommand reportExceptionCommand)
        {
            this.communicationService = communicationService;
            this.reportExceptionCommand = reportExceptionCommand;
        }

        public void Execute(ConnectionIdentifier connectionToRemove)
        {
            try
            {
                this.communicationService.RemoveConnection(connectionToRemove);
            }
            catch (FuseException e)
            {
                this.reportExceptionCommand.Execute(e);
            }
        }
    }
}
