namespace Nokia.RD.MessageAPI.Selftest
{
    #region [ Using Directives ]

    #endregion

    /// <summary>
    /// Resource definition for the domain of Selftest resource.
    /// </summary>
    internal class ThisResource
    {
        /// <summary>
        /// Resource identifier
        /// </summary>
        internal static byte resourceId = 53;

        /// <summary>
        /// Version identity
        /// </summary>
        private static string versionId = "000.000";
    }
}
