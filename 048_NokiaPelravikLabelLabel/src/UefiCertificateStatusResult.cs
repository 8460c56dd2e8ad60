namespace Nokia.Pelravik.Label.Label
{
    /// <summary>
    /// Defines the result of the <see cref="IPelravikLabel.GetUefiCertificateStatus"/> call.
    /// </summary>
    public class UefiCertificateStatusResult
    {
        /// <summary>
        /// Gets the boot policy value.
        /// </summary>
        public string BootPolicy { get; internal set; }

        /// <summary>
        /// Gets the DB value.
        /// </summary>
        public string Db { get; internal set; }

        /// <summary>
        /// Gets the DBX value.
        /// </summary>
        public string Dbx { get; internal set; }

        /// <summary>
        /// Gets the Kek value.
        /// </summary>
        public string Kek { get; internal set; }

        /// <summary>
        /// Gets the Pk value.
        /// </summary>
        public string Pk { get; internal set; }
    }
}
