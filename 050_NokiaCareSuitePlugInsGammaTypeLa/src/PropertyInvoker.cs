namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Invokes a property. Simplifies exception handling.
    /// </summary>
    /// <typeparam name="T">Property type.</typeparam>
    /// <returns> Property value.</returns>
    public delegate T PropertyInvoker<T>();
}
