namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// <para>Product adaptation plug-in interface.</para>
    /// </summary>
    public interface IProductAdaptation
    {
        /// <summary>
        /// <para>Adaptation number. e.g. 111 (EU KIT), 011, 000 (EU bare)</para>
        /// </summary>
        string ProductAdaptation { get; }
    }
}
