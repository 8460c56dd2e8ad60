using System;

namespace Nokia.CareSuite.FiRe
{
    /// <summary>
    /// A facade that holds the configuration of the access to the FiRe (firmware repository) service.
    /// </summary>
    public interface IFiReManager
    {
        /// <summary>
        /// Occurs when the configuration has changed.
        /// </summary>
        event EventHandler<FiReManagerConfigurationChangedEventArgs> ConfigurationChanged;

        /// <summary>
        /// Gets the current configuration.
        /// </summary>
        FiReManagerConfiguration Configuration { get; }

        /// <summary>
        /// Sets a new configuration.
        /// </summary>
        /// <param name="newConfiguration">The new configuration. Cannot be <see langword="null" />.</param>
        /// <returns>The configuration that was replaced.</returns>
        FiReManagerConfiguration SetConfiguration(FiReManagerConfiguration newConfiguration);
    }

    /// <summary>
    /// Provides the web proxy to use when the configuration names none.
    /// </summary>
    /// <returns>The default web proxy.</returns>
    internal delegate System.Net.IWebProxy DefaultWebProxyProvider();
}
