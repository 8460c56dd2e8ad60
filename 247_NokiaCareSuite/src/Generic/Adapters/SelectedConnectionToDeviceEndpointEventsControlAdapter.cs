namespace Nokia.CareSuite.Generic.Adapters
{
    using System;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.Generic.Primitives;

    /// <summary>
    /// Expose <see cref="IDeviceEndpointEventsControl"/> for an <see cref="ISelectedConnection"/>.
    /// </summary>
    public class SelectedConnectionToDeviceEndpointEventsControlAdapter : IDeviceEndpointEventsControl
    {
        #region Private Fields

        private readonly ISelectedConnection selectedConnection;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedConnectionToDeviceEndpointEventsControlAdapter"/> class.
        /// </summary>
        /// <param name="selectedConnection">The selected connection.</param>
        /// <exception cref="System.ArgumentNullException">selectedConnection</exception>
        public SelectedConnectionToDeviceEndpointEventsControlAdapter(ISelectedConnection selectedConnection)
        {
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            this.selectedConnection = selectedConnection;
        }

        #endregion Constructors

        #region IDeviceEndpointEventsControl Members

        /// <summary>
        /// Gets a value indicating whether a mechanism is available to allow event raising.
        /// </summary>
        /// <value>
        /// <c>true</c> if [can raise events]; otherwise, <c>false</c>.
        /// </value>
        public bool CanRaiseEvents
        {
            get { return selectedConnection.CanRaiseEvents; }
        }

        /// <summary>
        /// Suppresses raising of events.
        /// </summary>
        public void SuppressEvents()
        {
            selectedConnection.SuppressEvents();
        }

        /// <summary>
        /// Resumes raising of events.
        /// </summary>
        public void ResumeEvents()
        {
            selectedConnection.ResumeEvents();
        }

        /// <summary>
        /// Do event raising if need be.
        /// </summary>
        public void DoEvents()
        {
            selectedConnection.Refresh();
        }

        #endregion IDeviceEndpointEventsControl Members
    }
}
