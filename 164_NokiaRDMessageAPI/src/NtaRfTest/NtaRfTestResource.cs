namespace Nokia.RD.MessageAPI.NtaRfTest
{
    #region [ Using Directives ]

    #endregion

    /// <summary>
    /// Holds one process-wide switch for the NtaRfTest domain. The field is static, so a value set
    /// here applies to every caller in the process.
    /// </summary>
    public class NtaRfTestResource
    {
        // Current code does not support spec atributes defaults, so we add them to entire message type.
        private static bool canThrowValueOutOfRangeException;

        public static bool CanThrowValueOutOfRangeException
        {
            // Returns false until some caller sets it, because that is the default for a static
            // bool.
            get { return canThrowValueOutOfRangeException; }
            set { canThrowValueOutOfRangeException = value; }
        }
    }
}
