namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// <para>Product information plug-in interface.</para>
    /// </summary>
    public interface IProductInfo
    {
        /// <summary>
        /// <para>Returns type of the device e.g 'RM-000',</para>
        /// </summary>
        /// <returns>Product type</returns>
        string GetProductType();

        /// <summary>
        /// <para>Returns product code of the device e.g 0907166</para>
        /// </summary>
        /// <returns>Product code</returns>
        string GetProductCode();

        /// <summary>
        /// <para>Returns version of the software in the device e.g 006.002</para>
        /// </summary>
        /// <returns>Software version</returns>
        string GetSoftwareVersion();
    }
}
