namespace Nokia.RD.MessageAPI.SosTest
{
    #region [ Using Directives ]

    #endregion

    /// <summary>
    /// Resource definition for the domain of SosTest resource.
    /// </summary>
    internal class ThisResource
    {
        /// <summary>
        /// Resource identifier
        /// </summary>
        internal static byte resourceId = 88;

        /// <summary>
        /// Version identity
        /// </summary>
        private static string versionId = "004.010";
    }
}
