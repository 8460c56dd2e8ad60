namespace Nokia.CareSuite.PlugIns.ProductModePrimitives
{
    /// <summary>
    /// How a product mode change ended.
    /// </summary>
    public enum ProductModeChangeResult
    {
        Succeeded,
        Failed,
        Cancelled
    }
}
