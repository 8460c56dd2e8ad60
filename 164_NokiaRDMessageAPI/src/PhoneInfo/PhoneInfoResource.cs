namespace Nokia.RD.MessageAPI.PhoneInfo
{
    #region [ Using Directives ]

    #endregion

    /// <summary>
    /// Public entry point for the PhoneInfo domain: one static switch plus the resource identifier.
    /// </summary>
    public class PhoneInfoResource
    {
        // Current code does not support spec atributes defaults, so we add them to entire message type.
        private static bool canThrowValueOutOfRangeException;

        public static bool CanThrowValueOutOfRangeException
        {
            get { return canThrowValueOutOfRangeException; }
            set { canThrowValueOutOfRangeException = value; }
        }

        /// <summary>
        /// Reads the internal ThisResource of this namespace, which is 27. ReadPsn writes this
        /// value into the request's Resource field.
        /// </summary>
        public static byte ResourceId
        {
            get { return ThisResource.resourceId; }
        }
    }
}
