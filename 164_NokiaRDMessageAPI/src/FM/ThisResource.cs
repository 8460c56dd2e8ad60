namespace Nokia.RD.MessageAPI.FM
{
    #region [ Using Directives ]

    #endregion

    /// <summary>
    /// Resource definition for the domain of FM resource.
    /// </summary>
    internal class ThisResource
    {
        /// <summary>
        /// Resource identifier
        /// </summary>
        internal static byte resourceId = 62;

        /// <summary>
        /// Version identity
        /// </summary>
        private static string versionId = "001.001";
    }
}
