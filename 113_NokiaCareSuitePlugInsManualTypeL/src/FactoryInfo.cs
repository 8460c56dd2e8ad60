namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    using System.Globalization;

    /// <summary>
    /// <placeholder>
    /// Describes factory.
    /// </placeholder>
    /// </summary>
    public class FactoryInfo
    {
        /// <summary>
        /// <placeholder>
        /// Initializes a new instance of the <see cref="FactoryInfo"/> class.
        /// </placeholder>
        /// </summary>
        /// <param name="factoryId">Factory id.</param>
        /// <param name="friendlyName">Factory name in English.</param>
        /// <param name="friendlyNameFrench">Factory name in French.</param>
        /// <param name="friendlyNameSpanish">Factory name in Spanish.</param>
        /// <param name="friendlyNameBrazilian">Factory name in Brazilian.</param>
        /// <param name="isDefault">Flag indicating whether factory is default.</param>
        public FactoryInfo(string factoryId, string friendlyName, string friendlyNameFrench, string friendlyNameSpanish, string friendlyNameBrazilian, bool isDefault)
        {
            this.FactoryId = factoryId;
            this.FriendlyName = friendlyName;
            this.FriendlyNameFrench = friendlyNameFrench;
            this.FriendlyNameSpanish = friendlyNameSpanish;
            this.FriendlyNameBrazilian = friendlyNameBrazilian;
            this.IsDefault = isDefault;
        }

        /// <summary>
        /// <placeholder>
        /// Gets the factory ID.
        /// </placeholder>
        /// </summary>
        public string FactoryId { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets the factory English name.
        /// </placeholder>
        /// </summary>
        public string FriendlyName { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets the factory French name.
        /// </placeholder>
        /// </summary>
        public string FriendlyNameFrench { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets the factory Spanish name.
        /// </placeholder>
        /// </summary>
        public string FriendlyNameSpanish { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets the factory Brazilian name.
        /// </placeholder>
        /// </summary>
        public string FriendlyNameBrazilian { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets a value indicating whether factory is a default one.
        /// </placeholder>
        /// </summary>
        public bool IsDefault { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets the display format of factory info.
        /// </placeholder>
        /// </summary>
        public string DisplayFormat
        {
            get
            {
                // For example, a name "Main" and ID "F1" give "Main (F1)".
                const string format = "{0} ({1})";
                return string.Format(CultureInfo.CurrentCulture, format, this.FriendlyName, this.FactoryId);
            }
        }
    }
}
