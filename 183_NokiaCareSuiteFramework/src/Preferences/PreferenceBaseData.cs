/*
 * A plain data holder for one preference node: its name, category, current and default values, and
 * an under-edit flag. All setters are internal, so only this assembly can change the data. Type is
 * computed from the current value rather than stored.
 */
namespace Nokia.CareSuite.Framework.Preferences
{
    using System;
    
    using Diagnostics;
    using Nokia.CareSuite.Framework.Properties;

    /// <summary>
    /// BaseData-class encapsulates the core data fields 
    /// of a preference. Only the base data fields can be serialized/persisted.
    /// </summary>
    /// <remarks>
    /// The default constructor will set the Name, which is a manadory atrribute of the preference, to string.Empty.
    /// </remarks>
    public class PreferenceBaseData
    {
        #region Constructors and Destructors

        /// <summary>
        /// Name starts as an empty string; Category and both values start as null.
        /// </summary>
        public PreferenceBaseData()
        {
            this.Name = string.Empty;
        }

        #endregion

        #region Public Properties

        /// <summary> Gets the category of the preference. </summary>
        public string Category { get; internal set; }

        /// <summary> Gets the default value of the preference. This value can be NULL. </summary>
        public object DefaultValue { get; internal set; }

        /// <summary> Gets a value indicating whether the preference is under edit. </summary>
        public bool IsUnderEdit { get; internal set; }

        /// <summary> Gets the name of the preference. This value may never be NULL. </summary>
        public string Name { get; internal set; }

        /// <summary> Gets the type of the preference. </summary>
        public Type Type
        {
            get
            {
                // A null value yields a null Type, so a preference without a value reports no type
                // at all.
                if (this.Value == null)
                {
                    return null;
                }
                
                // Returns the runtime type of the value, so a Preference<object> holding an int
                // reports Int32.
                return this.Value.GetType();
            }
        }

        /// <summary> Gets the value of the preference. This value can be NULL. </summary>
        public object Value { get; internal set; }

        #endregion
    }
}
