/*
 * Copies values from one preference tree onto another and reports which target nodes actually
 * changed. Both methods walk the target's children and descend only where the source has a child
 * of the same name. Nodes that exist only in the source are never added, and target nodes missing
 * from the source are left untouched. The result lists changed nodes depth-first, with each parent
 * before its children.
 */
namespace Nokia.CareSuite.Framework.Preferences
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    internal static class PreferencesMerger
    {
        #region Public Methods

        public static ReadOnlyCollection<Preference> Merge(Preference targetPreference, Preference sourcePreference)
        {
            List<Preference> mergedPreferences = new List<Preference>();

            // Value is typed object here, so values are compared with Equals, not by reference. Two
            // separately boxed 5s count as equal and are not reported as changed, and neither is
            // the same instance on both sides.
            if (!object.Equals(targetPreference.Value, sourcePreference.Value))
            {
                targetPreference.Value = sourcePreference.Value;
                mergedPreferences.Add(targetPreference);
            }
            
            // Try merge sub-preferences.
            foreach (Preference targetChildPreference in targetPreference.ChildPreferences)
            {
                // A target child with an empty name makes GetPreference throw
                // ArgumentNullException, which aborts the merge. A name containing a slash is
                // resolved as a path, and the Name check below then rejects the node found that
                // way.
                Preference sourceChild = sourcePreference.GetPreference(targetChildPreference.Name);
                if (sourceChild != null && sourceChild.Name.Equals(targetChildPreference.Name))
                {
                    // The recursion depth equals the tree depth. Each subtree's changes are
                    // appended after the parent's own entry.
                    var mergedSubPreferences = Merge(targetChildPreference, sourceChild);
                    foreach (Preference mergedSubPreference in mergedSubPreferences)
                    {
                        mergedPreferences.Add(mergedSubPreference);
                    }
                }
            }

            return mergedPreferences.AsReadOnly();
        }

        /// <summary>
        /// Follows the same walk as Merge, but reads values and children from an EditablePreference
        /// tree.
        /// </summary>
        public static ReadOnlyCollection<Preference> MergeFromEditablePreference(Preference targetPreference, EditablePreference sourcePreference)
        {
            List<Preference> mergedPreferences = new List<Preference>();

            if (!object.Equals(targetPreference.Value, sourcePreference.Value))
            {
                targetPreference.Value = sourcePreference.Value;
                mergedPreferences.Add(targetPreference);
            }

            // Try merge sub-preferences.
            foreach (Preference targetChildPreference in targetPreference.ChildPreferences)
            {
                // The child is looked up through EditablePreference.GetPreference, and a match
                // must still carry exactly the same name as the target child.
                EditablePreference sourceChild = sourcePreference.GetPreference(targetChildPreference.Name);
                if (sourceChild != null && sourceChild.Name.Equals(targetChildPreference.Name))
                {
                    var mergedSubPreferences = MergeFromEditablePreference(targetChildPreference, sourceChild);
                    foreach (Preference mergedSubPreference in mergedSubPreferences)
                    {
                        mergedPreferences.Add(mergedSubPreference);
                    }
                }
            }

            return mergedPreferences.AsReadOnly();
        }

        #endregion
    }
}
