namespace Nokia.CareSuite.Generic
{
    using System;
    using Nokia.CareSuite.Generic.Primitives;

    /// <summary>
    /// Describes the device endpoint events arguments.
    /// </summary>
    /// <typeparam name="T">The type of the endpoint of the event args.</typeparam>
    public class DeviceEndpointEventArgs<T> : EventArgs
    {
        #region Private Fields

        private readonly T endpoint;
        private readonly DeviceEndpointException exception;
        private readonly DeviceInterfaceInfo interfaceInfo;
        private readonly bool isEndpointReady;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEndpointEventArgs{T}" /> class.
        /// </summary>
        /// <param name="endpoint">The endpoint.</param>
        /// <param name="interfaceInfo">The interface info.</param>
        /// <param name="isEndpointReady">if set to <c>true</c> [is endpoint ready].</param>
        public DeviceEndpointEventArgs(T endpoint, DeviceInterfaceInfo interfaceInfo, bool isEndpointReady)
        {
            this.endpoint = endpoint;
            this.interfaceInfo = interfaceInfo;
            this.isEndpointReady = isEndpointReady;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEndpointEventArgs{T}"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="interfaceInfo">The interface info.</param>
        /// <param name="isEndpointReady">if set to <c>true</c> [is endpoint ready].</param>
        public DeviceEndpointEventArgs(DeviceEndpointException exception, DeviceInterfaceInfo interfaceInfo, bool isEndpointReady)
        {
            this.exception = exception;
            this.interfaceInfo = interfaceInfo;
            this.isEndpointReady = isEndpointReady;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether this instance is endpoint ready.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is endpoint ready; otherwise, <c>false</c>.
        /// </value>
        public bool IsEndpointReady
        {
            get { return isEndpointReady; }
        }

        /// <summary>
        /// Gets the interface info of the event args.
        /// </summary>
        public DeviceInterfaceInfo InterfaceInfo
        {
            get { return interfaceInfo; }
        }

        /// <summary>
        /// Gets the endpoint of the event args. endpoint or error will be null in <see cref="DeviceEndpointManager"/>'s DeviceEndpoint changed events.
        /// </summary>
        public T Endpoint
        {
            get { return endpoint; }
        }

        /// <summary>
        /// Gets the error in the event args. If not null no meaningful <see cref="Endpoint"/> provided. Most often this will be instance of 
        /// <see cref="DeviceEndpointConnectingException"/>.
        /// endpoint or error will be null in <see cref="DeviceEndpointManager"/>'s DeviceEndpoint changed events.
        /// </summary>
        public DeviceEndpointException Error
        {
            get { return exception; }
        }

        #endregion Public Properties
    }
}
