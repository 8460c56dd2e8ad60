/*
 * Describes one step of a selection: the connection, the exception the selection ended with or
 * null, and Ready, which the model sets false only while its selection task is running.
 */
using System;
using Nokia.CareSuite.Connectivity;
namespace Nokia.CareSuite.PlugIns.ConnectionSelection
{
    internal class SelectedConnectionChangedEventArgs : EventArgs
    {
        public SelectedConnectionChangedEventArgs(IConnection connection, Exception exception, bool ready)
        {
            Exception = exception;
            Connection = connection;
            Ready = ready;
        }

        public Exception Exception { get; private set; }

        public IConnection Connection { get; private set; }

        public bool Ready { get; private set; }
    }
}
