namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Information about a type label template factory.
    /// </summary>
    public interface IFactoryInfo
    {
        /// <summary>
        /// Factory id.
        /// </summary>
        string FactoryId { get; }

        /// <summary>
        /// Factory name.
        /// </summary>
        string FriendlyName { get; }

        /// <summary>
        /// Checks if factory is the default one.
        /// </summary>
        bool IsDefault { get; }

        /// <summary>
        /// Display format that can be used to identify the factory.
        /// </summary>
        string DisplayFormat { get; }
    }
}
