/*
 * Wraps the UpdateCommand requested by an update command event; it cannot change after
 * construction.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    using System;

    public class UpdateCommandEventArgs : EventArgs
    {
        public UpdateCommandEventArgs(UpdateCommand command)
        {
            this.UpdateCommand = command;
        }

        public UpdateCommand UpdateCommand { get; private set; }
    }
}
