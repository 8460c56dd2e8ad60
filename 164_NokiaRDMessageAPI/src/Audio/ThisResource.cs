namespace Nokia.RD.MessageAPI.Audio
{
    #region [ Using Directives ]

    #endregion

    /// <summary>
    /// Resource definition for the domain of Audio resource.
    /// </summary>
    internal class ThisResource
    {
        /// <summary>
        /// Resource identifier
        /// </summary>
        internal static byte resourceId = 11;

        /// <summary>
        /// Version identity
        /// </summary>
        private static string versionId = "001.001";
    }
}
