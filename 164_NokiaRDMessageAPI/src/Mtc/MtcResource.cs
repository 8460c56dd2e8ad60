namespace Nokia.RD.MessageAPI.Mtc
{
    #region [ Using Directives ]

    #endregion

    /// <summary>
    /// Public entry point for the Mtc domain: one static switch plus the resource identifier.
    /// </summary>
    public class MtcResource
    {
        // Current code does not support spec atributes defaults, so we add them to entire message type.
        private static bool canThrowValueOutOfRangeException;

        public static bool CanThrowValueOutOfRangeException
        {
            get { return canThrowValueOutOfRangeException; }
            set { canThrowValueOutOfRangeException = value; }
        }

        /// <summary>
        /// Reads the internal ThisResource of this namespace, which is 21.
        /// </summary>
        public static byte ResourceId
        {
            get { return ThisResource.resourceId; }
        }
    }
}
