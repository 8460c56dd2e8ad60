namespace Nokia.RD.MessageAPI.Mtc
{
    #region [ Using Directives ]

    #endregion

    /// <summary>
    /// Resource definition for the domain of Mtc resource.
    /// </summary>
    internal class ThisResource
    {
        /// <summary>
        /// Resource identifier
        /// </summary>
        internal static byte resourceId = 21;

        /// <summary>
        /// Version identity
        /// </summary>
        private static string versionId = "001.001";
    }
}
