using System;

namespace Nokia.CareSuite.FiRe
{
    /// <summary>
    /// Provides data for the ConfigurationChanged event.
    /// </summary>
    public sealed class FiReManagerConfigurationChangedEventArgs : EventArgs
    {
        private readonly FiReManagerConfiguration oldConfiguration;

        private readonly FiReManagerConfiguration newConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiReManagerConfigurationChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldConfiguration">The old configuration. Cannot be <see langword="null"/>.</param>
        /// <param name="newConfiguration">The new configuration. Cannot be <see langword="null"/>.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="oldConfiguration"/> is <see langword="null"/>.
        /// -or- If <paramref name="newConfiguration"/> is <see langword="null"/>.</exception>
        public FiReManagerConfigurationChangedEventArgs(FiReManagerConfiguration oldConfiguration, FiReManagerConfiguration newConfiguration)
        {
            if (oldConfiguration == null)
            {
                throw new ArgumentNullException("oldConfiguration");
            }

            if (newConfiguration == null)
            {
                throw new ArgumentNullException("newConfiguration");
            }

            this.oldConfiguration = oldConfiguration;
            this.newConfiguration = newConfiguration;
        }

        /// <summary>
        /// Gets the old configuration.
        /// </summary>
        public FiReManagerConfiguration OldConfiguration
        {
            get
            {
                return oldConfiguration;
            }
        }

        /// <summary>
        /// Gets the new configuration.
        /// </summary>
        public FiReManagerConfiguration NewConfiguration
        {
            get
            {
                return newConfiguration;
            }
        }
    }
}
