using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    /// <summary>
    /// A utility class that contains some helper methods that don't belong anywhere else.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Creates a read-only collection from the params array given.
        /// </summary>
        /// <typeparam name="T">The type of collection elements.</typeparam>
        /// <param name="elements">The elements.</param>
        /// <returns>A prepared instance of <see cref="ReadOnlyCollection{T}"/>.</returns>
        public static ReadOnlyCollection<T> CreateReadOnlyCollection<T>(params T[] elements)
        {
            return elements.ToList().AsReadOnly();
        }
    }
}
