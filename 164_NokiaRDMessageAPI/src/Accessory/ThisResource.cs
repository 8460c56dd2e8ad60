namespace Nokia.RD.MessageAPI.Accessory
{
    #region [ Using Directives ]

    #endregion

    /// <summary>
    /// Resource definition for the domain of Accessory resource.
    /// </summary>
    internal class ThisResource
    {
        /// <summary>
        /// Resource identifier
        /// </summary>
        internal static byte resourceId = 28;

        /// <summary>
        /// Version identity
        /// </summary>
        private static string versionId = "001.000";
    }
}
