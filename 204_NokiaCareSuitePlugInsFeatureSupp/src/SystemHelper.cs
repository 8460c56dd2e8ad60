/*
 * Returns the simple name, without version or culture, of a type's defining assembly.
 */
using System;

namespace Nokia.CareSuite.PlugIns.FeatureSupport
{
    internal class SystemHelper : ISystemHelper
    {
        public string GetAssemblyName(Type type)
        {
            return type.Assembly.GetName().Name;
        }
    }
}
