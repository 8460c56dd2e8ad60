namespace Nokia.CareSuite.PlugIns.GammaRepairDataAgent.Properties
{
    /// <summary>
    /// The resources of the Gamma repair data agent (Resources.resx), which the shell reads by name
    /// through this type.
    /// </summary>
    internal static class Resources
    {
    }
}
