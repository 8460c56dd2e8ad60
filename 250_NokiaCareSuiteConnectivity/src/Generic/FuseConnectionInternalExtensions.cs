/*
 * Turns a FuseConnectionInternal into name/value pairs by reflecting over its public instance
 * properties.
 */
using System.Collections.Generic;
using System.Linq;

namespace Nokia.CareSuite.Connectivity.Generic
{
    public static class FuseConnectionInternalExtensions
    {
        public static IEnumerable<KeyValuePair<string, object>>
            ToKeyValuePairEnumerable(
                this FuseConnectionInternal connection)
        {
            // The sequence is lazy, so values are read on each enumeration and reflect later
            // changes. Because typeof names the declared type, properties that exist only on a
            // derived runtime type are left out.
            return typeof(FuseConnectionInternal).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                .Select(pi=> new KeyValuePair<string,object>(
                                 pi.Name,
                                 pi.GetValue(connection, null)));
        }
    }
}
