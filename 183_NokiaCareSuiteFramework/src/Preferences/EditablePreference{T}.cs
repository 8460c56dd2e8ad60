namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// Strongly typed EditablePreference class that provides
    /// the value of the EditablePreference as the given class type.
    /// </summary>
    /// <typeparam name="T">Requested type in the Preference.</typeparam>
    public class EditablePreference<T> : EditablePreference
    {
        /// <summary>
        /// Gets the default preferences default value in same type as preference object.
        /// </summary>
        public T DefaultValue
        {
            get { return (T)base.DefaultValue; }
        }

        /// <summary>
        /// Gets the value as explicitly-typed value of the Preference.
        /// </summary>
        public T Value
        {
            get { return (T)base.Value; }
            set { base.Value = value; }
        }
    }
}
