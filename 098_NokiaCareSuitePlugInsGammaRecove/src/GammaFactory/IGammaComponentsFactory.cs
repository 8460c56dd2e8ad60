using System;
using Nokia.Gamma.Flash;

namespace Nokia.CareSuite.PlugIns.GammaRecovery.GammaFactory
{
    /// <summary>
    /// Creates different Gamma components based on a provided configuration.
    /// </summary>
    [CLSCompliant(false)]
    public interface IGammaComponentsFactory
    {
        /// <summary>
        /// Creates a <see cref="Flash"/> object.
        /// </summary>
        /// <returns>Initialized object that can be used to perform recovery.</returns>        
        [CLSCompliant(false)]
        Flash CreateGammaFlash();
    }
}
