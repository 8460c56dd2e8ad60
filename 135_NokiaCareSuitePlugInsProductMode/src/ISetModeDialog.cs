namespace Nokia.CareSuite.PlugIns.ProductModePrimitives
{
    /// <summary>
    /// The dialog that shows a running product mode change; a state reaches it to show its own
    /// messages over it.
    /// </summary>
    public interface ISetModeDialog
    {
        ProductModeChangeResult Result { get; }
    }
}
