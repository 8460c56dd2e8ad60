namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    /// <summary>
    /// Holds information about a factory: its id, its friendly name, and whether the
    /// configuration file specified it as default or not. It does not hold information
    /// about the status of the components compiled under this organization.
    /// </summary>
    public interface IFactoryInfo
    {
        // how the factory is identified in the configuration file
        string FactoryId { get; }

        // friendly name to display in the GUI
        string FriendlyName { get; }

        // specified by the configuration file as the default factory
        bool IsDefault { get; }

        // display format for the image shown by a factory and source factory composition
        // if not null, it fixes the image ratio for all images for that factory 
        string DisplayFormat { get; }
    }
}
