namespace Nokia.RD.MessageAPI.PhoneInfo
{
    #region [ Using Directives ]

    #endregion

    /// <summary>
    /// Resource definition for the domain of Phone info resource.
    /// </summary>
    internal class ThisResource
    {
        /// <summary>
        /// Resource identifier
        /// </summary>
        internal static byte resourceId = 27;

        /// <summary>
        /// Version identity
        /// </summary>
        private static string versionId = "001.000";
    }
}
