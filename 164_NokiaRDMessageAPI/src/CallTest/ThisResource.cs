namespace Nokia.RD.MessageAPI.CallTest
{

    /// <summary>
    /// Resource definition for the domain of CallTest resource.
    /// </summary>
    internal class ThisResource
    {
        /// <summary>
        /// Resource identifier
        /// </summary>
        internal static byte resourceId = 1;

        /// <summary>
        /// Version identity
        /// </summary>
        private static string versionId = "000.000";
    }
}
