/*
 * Abstract base for a named parameter whose Value anyone may set, while its key, allowed values,
 * validation regex and error message are set only by subclasses.
 */
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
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
