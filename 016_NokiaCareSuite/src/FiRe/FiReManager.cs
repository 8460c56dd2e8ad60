using System;
using System.ComponentModel.Composition;
using System.Threading;

namespace Nokia.CareSuite.FiRe
{
    /// <summary>
    /// Manager for configuration state used when interacting with FiRe service.
    /// </summary>
    [Export(typeof(IFiReManager))]
    public sealed class FiReManager : IFiReManager
    {
        private FiReManagerConfiguration configuration = FiReManagerConfiguration.Empty;

        /// <summary>
        /// Occurs when the configuration is changed.
        /// </summary>
        public event EventHandler<FiReManagerConfigurationChangedEventArgs> ConfigurationChanged;

        /// <summary>
        /// Gets the current FiRe configuration.
        /// </summary>
        public FiReManagerConfiguration Configuration
        {
            get
            {
                return configuration;
            }
        }

        /// <summary>
        /// Sets the configuration. If the configuration is changed, subscribers of the
        /// ConfigurationChanged event are notified accordingly.
        /// </summary>
        /// <param name="newConfiguration"> New configuration. Cannot be <see langword="null"/>.</param>
        /// <returns>The configuration that was in effect before the call.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newConfiguration"/> is <see langword="null"/>.</exception>
        public FiReManagerConfiguration SetConfiguration(FiReManagerConfiguration newConfiguration)
        {
            if (newConfiguration == null)
            {
                throw new ArgumentNullException("newConfiguration");
            }

            FiReManagerConfiguration oldConfiguration;

            do
            {
                oldConfiguration = configuration;
            }
            while (Interlocked.CompareExchange(ref configuration, newConfiguration, oldConfiguration) != oldConfiguration);

            if (!ReferenceEquals(oldConfiguration, newConfiguration))
            {
                OnConfigurationChanged(new FiReManagerConfigurationChangedEventArgs(oldConfiguration, newConfiguration));
            }

            return oldConfiguration;
        }

        /// <summary>
        /// Raises the <see cref="ConfigurationChanged"/> event.
        /// </summary>
        /// <param name="args">A <see cref="FiReManagerConfigurationChangedEventArgs"/>that contains the event data</param>
        private void OnConfigurationChanged(FiReManagerConfigurationChangedEventArgs args)
        {
            var handler = ConfigurationChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
