namespace Nokia.CareSuite.PlugIns.WezenProductMode
{
    using System;

    /// <summary>
    /// interface for the plug-in model
    /// </summary>
    public interface IWezenProductModeModel
    {
        event EventHandler<ProductModeChangedEventArgs> ProductModeChanged;

        string ProductMode { get; }
    }
}
