/*
 * Abstract base for a named data entry. Anyone may set its Value, but only subclasses set its key,
 * allowed values, validation regex and error message.
 */
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    public abstract class DynamicDataItem
    {
        public string Key { get; protected set; }
        public string Value { get; set; }
        public ReadOnlyCollection<string> PossibleValues { get; protected set; }
        public string ValidationRegex { get; protected set; }
        public string ErrorMessage { get; protected set; }
    }
}
