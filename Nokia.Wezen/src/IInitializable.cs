using System;

namespace Nokia.Wezen
{
    /// <summary>
    /// Interface for initializable objects.
    /// </summary>
    [CLSCompliant(true)]
    public interface IInitializable
    {
        /// <summary>
        /// Initializes the object.
        /// </summary>
        void Initialize();
    }
}
