/*
 * Narrows the general preference edit object to a typed view, so callers read the wrapped setting
 * as EditablePreference<T> without casting themselves.
 */
namespace Nokia.CareSuite.Framework.Preferences
{
    public class PreferenceEditObject<T> : PreferenceEditObject
    {
        internal PreferenceEditObject(Preference preference, ComponentPreferencesManager preferencesManager)
            : base(preference, preferencesManager)
        {
        }

        public EditablePreference<T> Preference
        {
            // The cast throws InvalidCastException when the base object wraps a preference that is
            // not an EditablePreference<T>.
            get { return (EditablePreference<T>)base.Preference; }
        }
    }
}
