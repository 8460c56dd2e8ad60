namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// <placeholder>
    /// Describes a base for a dynamic data item.
    /// </placeholder>
    /// </summary>
    public abstract class DynamicDataItem
    {
        /// <summary>
        /// <placeholder>
        /// Gets the key.
        /// </placeholder>
        /// </summary>
        public string Key { get; protected set; }

        /// <summary>
        /// <placeholder>
        /// Gets the value.
        /// </placeholder>
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// <placeholder>
        /// Gets the collection of possible values.
        /// </placeholder>
        /// </summary>
        public ReadOnlyCollection<string> PossibleValues { get; protected set; }

        /// <summary>
        /// <placeholder>
        /// Gets the validation regex.
        /// </placeholder>
        /// </summary>
        public string ValidationRegex { get; protected set; }

        /// <summary>
        /// <placeholder>
        /// Gets the error message.
        /// </placeholder>
        /// </summary>
        public string ErrorMessage { get; protected set; }
    }
}
