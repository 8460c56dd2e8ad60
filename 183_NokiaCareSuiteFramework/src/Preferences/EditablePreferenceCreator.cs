/*
 * Recursively copies a Preference tree into EditablePreference nodes for editing. Each node gets a
 * type-specific instance, then its name, value and default value, then copies of its children in
 * the source's order.
 */
using System;
using Nokia.CareSuite.Framework.Properties;

namespace Nokia.CareSuite.Framework.Preferences
{
    internal static class EditablePreferenceCreator
    {
        internal static EditablePreference CreateEditablePreference(Preference sourcePreference)
        {
            try
            {
                EditablePreference targetPreference;
                // Only an untyped preference with a null value gets a plain EditablePreference.
                Type type = sourcePreference.ValueType;
                if (type == null)
                {
                    targetPreference = new EditablePreference();
                }
                else
                {
                    targetPreference = CreateEmptyEditablePreference(type);
                }
                SetEditablePreferenceCommonData(ref targetPreference, sourcePreference);

                foreach (var childPreference in sourcePreference.ChildPreferences)
                {
                    targetPreference.AddChild(CreateEditablePreference(childPreference));
                }

                return targetPreference;
            }
            catch (Exception ex)
            {
                // A child's failure is wrapped again by each ancestor, so the outermost exception
                // names the root preference and the failing node lies deepest in the
                // InnerException chain.
                throw new EditablePreferenceCreationException(sourcePreference, ex);
            }
        }

        internal static void SetEditablePreferenceCommonData(
            ref EditablePreference targetPreference,
            Preference sourcePreference)
        {
            targetPreference.Name = sourcePreference.Name;
            targetPreference.Value = sourcePreference.Value;
            targetPreference.DefaultValue = sourcePreference.DefaultValue;
        }

        private static EditablePreference CreateEmptyEditablePreference(Type type)
        {
            // Only string, int and bool are supported; any other type, such as double, throws
            // ArgumentException, which the caller then wraps.
            if (type == typeof(string))
            {
                return new EditablePreference<string>();
            }
            if (type == typeof(int))
            {
                return new EditablePreference<int>();
            }
            if (type == typeof(bool))
            {
                return new EditablePreference<bool>();
            }
            throw new ArgumentException(
                string.Format(Resources.ArgumentException_CreateEmptyEditablePreference, type),
                "type");
        }
    }
}
