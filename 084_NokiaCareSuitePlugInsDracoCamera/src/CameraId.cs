namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration
{
    /// <summary>
    /// The cameras of the product, by the id that the product's camera server takes.
    /// </summary>
    internal enum CameraId
    {
        /// <summary>The main (back) camera.</summary>
        Primary = 0,

        /// <summary>The secondary (front) camera.</summary>
        Secondary = 1,
    }
}
