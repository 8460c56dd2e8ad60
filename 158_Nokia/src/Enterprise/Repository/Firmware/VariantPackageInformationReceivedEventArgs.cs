namespace Nokia.Enterprise.Repository.Firmware
{
	using System;

	using Nokia.Enterprise.Repository.InstallationPackets;

    /// <summary>
    /// Provides data for a VariantPackageInformationReceived event
    /// </summary>
    public class VariantPackageInformationReceivedEventArgs : EventArgs
    {
        private object userState;
        private VariantPackageInfo variantPackage;
        private bool cancel;

        /// <summary>
        /// The constructor for VariantPackageInformationReceivedEventArgs.
        /// </summary>
        /// <param name="variantPackage">The information on the variant package that has just been received.</param>
        /// <param name="userState">The user state.</param>
        internal VariantPackageInformationReceivedEventArgs(VariantPackageInfo variantPackage, object userState)
            : base()
        {
            this.variantPackage = variantPackage;
            this.userState = userState;
            this.cancel = false;
        }

        /// <summary>
        /// Gets the user state which was passed to the constructor.
        /// </summary>
        public object UserState
        {
            get { return userState; }
        }
        /// <summary>
        /// Gets the information on the variant package that has just been received.
        /// </summary>
        public VariantPackageInfo VariantPackage
        {
            get { return variantPackage; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the action should be canceled.
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
