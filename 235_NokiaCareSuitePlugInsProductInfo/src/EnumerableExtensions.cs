using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    /// <summary>
    /// Extension methods for sequences of product information.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Creates a read-only collection from the elements given.
        /// </summary>
        /// <typeparam name="T">The type of collection elements.</typeparam>
        /// <param name="elements">The elements.</param>
        /// <returns>A prepared instance of <see cref="ReadOnlyCollection{T}"/>.</returns>
        public static ReadOnlyCollection<T> CreateReadOnlyCollection<T>(this IEnumerable<T> elements)
        {
            return elements.ToList().AsReadOnly();
        }
    }
}
