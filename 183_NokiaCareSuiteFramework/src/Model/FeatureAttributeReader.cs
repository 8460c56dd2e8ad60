namespace Nokia.CareSuite.Framework.Model
{
    using System;

    /// <summary>
    /// Provides methods to fetch <see cref="FeatureAttribute"/> from a class.
    /// </summary>
    public static class FeatureAttributeReader
    {
        /// <summary>
        /// Gets the <see cref="FeatureAttribute"/> from a type.
        /// </summary>
        /// <param name="type">Type to get the <see cref="FeatureAttribute"/> from.</param>
        /// <returns>The <see cref="FeatureAttribute"/> of the type.</returns>
        public static FeatureAttribute GetFeatureAttribute(Type type)
        {
            return GetCustomAttribute<FeatureAttribute>(type);
        }

        /// <summary>
        /// Returns a custom attribute of specified type applied to specified member.
        /// </summary>
        /// <typeparam name="T">Type of attribute to return.</typeparam>
        /// <param name="type">Member to search.</param>
        /// <returns>Attribute of specified type.</returns>
        private static T GetCustomAttribute<T>(Type type) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(type, typeof(T));
        }
    }
}
