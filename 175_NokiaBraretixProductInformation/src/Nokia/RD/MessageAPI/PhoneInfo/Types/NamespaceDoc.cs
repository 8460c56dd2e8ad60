namespace Nokia.RD.MessageAPI.PhoneInfo.Types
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
