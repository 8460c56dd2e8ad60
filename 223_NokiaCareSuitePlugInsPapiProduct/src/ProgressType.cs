namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
    /// <summary>
    /// Kind of a progress step of the product code change.
    /// </summary>
    public enum ProgressType
    {
        Normal,
    }
}
