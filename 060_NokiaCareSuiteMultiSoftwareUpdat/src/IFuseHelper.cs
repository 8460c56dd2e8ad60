namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Helper for launching Fuse.
    /// </summary>
    public interface IFuseHelper
    {
        #region Methods

        /// <summary>
        /// Starts the Fuse.
        /// </summary>
        void Start();

        #endregion
    }
}
