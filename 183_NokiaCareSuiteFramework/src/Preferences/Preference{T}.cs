/*
 * Provides a typed view of a preference. Reads cast the untyped stored values to T each time, and
 * writes store T values into the same object-typed fields. Value and DefaultValue hide the base
 * members with new, so which member a caller gets depends on the static type of its reference.
 */
namespace Nokia.CareSuite.Framework.Preferences
{
    using System;
    
    using Diagnostics;

    /// <summary>
    /// This is a typed preference, which derives from the normal <see cref="Preference"/>.
    /// </summary>
    /// <typeparam name="T">Type of the preference value.</typeparam>
    public class Preference<T> : Preference
    {
        #region Constructors and Destructors

        /// <summary> Initializes a new instance of the <see cref="Preference&lt;T>"/> class. </summary>
        internal Preference()
        {
        }

        #endregion

        #region Public Properties

        /// <summary> Gets the default value. </summary>
        public new T DefaultValue
        {
            get
            {
                // This is an unboxing cast. A null default with a value-type T throws
                // NullReferenceException, and a stored value of another type throws
                // InvalidCastException.
                return (T)base.DefaultValue;
            }

            internal set
            {
                base.DefaultValue = value;
            }
        }

        /// <summary>
        /// Gets the value of the preference. This value may be null, if the type T represents
        /// a reference type (T: class)-
        /// </summary>
        public new T Value
        {
            get
            {
                // Follows the same cast rule as DefaultValue; for reference types, a null value
                // reads as null.
                return (T)base.Value;
            }

            internal set
            {
                // Value types are boxed into the shared base field, so the base Type reports T's
                // runtime type whenever the value is non-null.
                base.Value = value;
            }
        }

        #endregion
    }

}
