namespace Nokia.CareSuite.Generic.Primitives
{
    using System;

    /// <summary>
    /// Contains the arguments of the event that raised when <see cref="IPhysicalDevice"/> changes.
    /// </summary>
    public sealed class PhysicalDeviceEventArgs : EventArgs
    {
        #region Private Fields

        private readonly IPhysicalDevice physicalDevice;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PhysicalDeviceEventArgs" /> class.
        /// </summary>
        /// <param name="physicalDevice">The physical device.</param>
        public PhysicalDeviceEventArgs(IPhysicalDevice physicalDevice)
        {
            this.physicalDevice = physicalDevice;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the physical device.
        /// </summary>
        public IPhysicalDevice PhysicalDevice
        {
            get { return physicalDevice; }
        }

        #endregion Public Properties
    }
}
