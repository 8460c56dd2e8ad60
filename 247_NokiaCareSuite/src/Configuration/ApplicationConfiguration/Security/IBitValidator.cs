namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.Security
{
    using System;

    /// <summary>
    /// Represents a contract that provides methods to validate a collection of bytes.
    /// </summary>
    internal interface IBitValidator
    {
        /// <summary>
        /// Updates the MAC with the bytes from the specified buffer.
        /// </summary>
        /// <param name="bytes">The byte array.</param>
        /// <param name="offset">The offset in <paramref name="bytes"/>.</param>
        /// <param name="count">The number of bytes to use.</param>
        void Add(byte[] bytes, int offset, int count);

        /// <summary>
        /// Validates the specified bytes.
        /// </summary>
        /// <exception cref="NotSupportedException">This method is not supported by all implementation.</exception>
        /// <exception cref="Exception.ApplicationConfigurationException">Thrown if the bytes cannot be validated.</exception>
        void Validate();
    }
}
