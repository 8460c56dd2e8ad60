using System;

namespace Nokia.Fuse
{
    /// <summary>
    /// The exception thrown when Translate is asked for a type that the object does not hold.
    /// It stands in for System.Management.Instrumentation.InstanceNotFoundException of the .NET
    /// Framework, which Mono does not have: a method that names that type fails to compile at
    /// run time there. Being in this namespace, this class is the one that the Translate methods
    /// find.
    /// </summary>
    [Serializable]
    internal class InstanceNotFoundException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the InstanceNotFoundException class.
        /// </summary>
        /// <param name="message">The message of the exception.</param>
        public InstanceNotFoundException(string message)
            : base(message)
        {
        }
    }
}
