/*
 * Defines the exception for a corrupted data package; each constructor chains to the next, ending
 * at the base Exception, with a fixed default message and no inner exception.
 */
namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    using System;

    public class DataPackageCorruptedException : Exception
    {
        public DataPackageCorruptedException() : this("Data package is corrupted.")
        {
        }

        public DataPackageCorruptedException(string message) : this(message, null)
        {
        }

        public DataPackageCorruptedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
