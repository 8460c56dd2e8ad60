using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Ncsd;
using Nokia.Pelravik.Uefi.BootManager;
using Nokia.Pelravik.Uefi.FlashApp;
using Nokia.Packages.VariantPackage.DataPackage20;
using System.Collections.Generic;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    internal interface IPelravikFactory
    {
        /// <summary>
        /// Creates the pelravik NCSD.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>Pelravik NCSD.</returns>
        IPelravikNcsd CreateNcsd(IPelravikConnection connection);

        /// <summary>
        /// Creates the pelravik boot manager.
        /// </summary>
        /// <returns>Pelravik boot manager.</returns>
        IPelravikBootManager CreateBootManager(IPelravikConnection connection);

        /// <summary>
        /// Creates the variant package.
        /// </summary>
        /// <returns>Pelravik variant package.</returns>
        VariantPackage CreateVariantPackage();

        /// <summary>
        /// Creates the flash component.
        /// </summary>
        /// <returns>Pelravik flash component.</returns>
        IPelravikFlashApp CreateFlashComponent(IPelravikConnection connection);

        /// <summary>
        /// Gets the pelravik error code - error identifier key value pairs.
        /// </summary>
        /// <returns>Dictionary containing Pelravik error codes and error identifier key value pairs.</returns>
        Dictionary<uint, PelravikProgrammingError> GetPelravikFlashingErrorDictionary();
    }
}
