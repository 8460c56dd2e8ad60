/*
 * Holds one media parameter as a read-only record. The constructor copies every argument into a
 * property with a private setter, so the values can only be read after construction.
 */
using System.Collections.ObjectModel;
using Nokia.Fuse;

namespace FuseUINext
{
    public class FuseMediaParameter
    {
        /// <summary>
        /// No argument is validated, so null strings or null collections are stored exactly as
        /// passed in.
        /// </summary>
        public FuseMediaParameter(string name, string friendlyName, string value, string description, string category, MediaParameterConstraintType type, int minValue, int maxValue, int maxLength, ReadOnlyCollection<uint> integerArrayAllowedValues, ReadOnlyCollection<string> stringArrayAllowedValues)
        {
            this.StringArrayAllowedValues = stringArrayAllowedValues;
            this.IntegerArrayAllowedValues = integerArrayAllowedValues;
            this.MaxLength = maxLength;
            this.MaxValue = maxValue;
            this.MinValue = minValue;
            this.Type = type;
            this.Category = category;
            this.Description = description;
            this.Value = value;
            this.FriendlyName = friendlyName;
            this.Name = name;
        }

        public string Name { get; private set; }

        public string FriendlyName { get; private set; }

        public string Value { get; private set; }

        public string Description { get; private set; }

        public string Category { get; private set; }

        public MediaParameterConstraintType Type { get; private set; }

        /// <summary>
        /// The constructor does not check that MinValue is at most MaxValue; both are stored as
        /// given.
        /// </summary>
        public int MinValue { get; private set; }

        public int MaxValue { get; private set; }

        public int MaxLength { get; private set; }

        /// <summary>
        /// The ReadOnlyCollection reference is stored as is, so later changes to the list it wraps
        /// remain visible here.
        /// </summary>
        public ReadOnlyCollection<uint> IntegerArrayAllowedValues { get; private set; }

        public ReadOnlyCollection<string> StringArrayAllowedValues { get; private set; }
    }
}
