using Nokia.Gamma.Flash;

namespace Nokia.CareSuite.PlugIns.GammaRecovery.GammaFactory
{
    /// <summary>
    /// Used to create Gamma Components etc.
    /// </summary>
    class GammaComponentsFactory : IGammaComponentsFactory
    {
        /// <summary>
        /// Creates the gamma flasher.
        /// </summary>
        /// <returns>A Gamma Flash object.</returns>
        public Flash CreateGammaFlash()
        {
            // A new Flash instance is returned on each call; nothing is shared or cached.
            return new Flash();
        }
    }
}
