namespace Nokia.RD.MessageAPI.Selftest.Tables
{
    /// <summary>
    /// Unused constructor in NamespaceDoc
    /// </summary>
    class NamespaceDoc
    {
        #pragma warning disable 1591
        /// <summary>
        /// Unused constructor in NamespaceDoc
        /// </summary>
        public NamespaceDoc() {}
    }
}
