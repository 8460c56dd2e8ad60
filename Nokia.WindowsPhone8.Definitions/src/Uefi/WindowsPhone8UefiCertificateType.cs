namespace Nokia.WindowsPhone8.Definitions.Uefi
{
    /// <summary>
    /// Certificate stored by the UEFI flash application.
    /// </summary>
    public enum WindowsPhone8UefiCertificateType
    {
        /// <summary>
        /// The R&amp;D certificate (RDC).
        /// </summary>
        Rdc = 0,
    }
}
