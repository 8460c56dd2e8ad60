namespace Nokia.RD.MessageAPI.NtaBbTest
{
    #region [ Using Directives ]

    #endregion

    /// <summary>
    /// Holds one process-wide switch for the NtaBbTest domain. The field is static, so a value set
    /// here applies to every caller in the process.
    /// </summary>
    public class NtaBbTestResource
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
