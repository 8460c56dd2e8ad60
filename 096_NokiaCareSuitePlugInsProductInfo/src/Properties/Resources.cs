namespace Nokia.CareSuite.PlugIns.ProductInformation.Properties
{
    /// <summary>
    /// The resources of the Gamma product information plug-ins (Resources.resx), which the shell
    /// reads by name through this type.
    /// </summary>
    internal static class Resources
    {
    }
}
