/*
 * Loads the OMSI module on which OmsiConnectivity listens for phones: Load starts it and Loaded
 * tells that OmsiModule is ready.
 */
namespace Nokia.CareSuite.ProductAdaptation
{
    using System;
    using Nokia.Omsi;

    /// <summary>
    /// Loader of the OMSI module.
    /// </summary>
    public interface IOmsiLoader
    {
        /// <summary>
        /// Raised when the OMSI module has been loaded.
        /// </summary>
        event EventHandler Loaded;

        /// <summary>
        /// Gets the loaded OMSI module.
        /// </summary>
        OmsiModule OmsiModule { get; }

        /// <summary>
        /// Loads the OMSI module.
        /// </summary>
        void Load();
    }
}
