using Nokia.CareSuite.Framework.Primitives;
using System;

namespace Nokia.CareSuite.Framework.ApplicationModel.Primitives
{
    /// <summary>
    /// Represents a factory that creates <see cref="Application"/>.
    /// </summary>
    public class ApplicationFactory
    {
        /// <summary>
        /// Creates the <see cref="Application"/> to use in the current environment.
        /// </summary>
        /// <returns>A concrete <see cref="Application"/> which can be installed and run.</returns>
        /// <exception cref="ContractException">If the returned <see cref="Application"/> is null.</exception>
        public Application CreateApplication()
        {
            var application = this.CreateApplicationCore();
            if (application == null)
            {
                throw new ContractException(String.Format(Properties.Resources.ContractException_Message_ApplicationProvidedByApplicationFactoryIsNull, this));
            }
            return application;
        }

        /// <summary>
        /// Creates the <see cref="Application"/> to use in the current environment.
        /// </summary>
        /// <returns>A concrete <see cref="Application"/> which can be installed and run.</returns>
        protected internal virtual Application CreateApplicationCore()
        {
            return new Application();
        }
    }
}
