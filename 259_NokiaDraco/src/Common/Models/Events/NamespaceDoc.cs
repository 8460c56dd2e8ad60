namespace Nokia.Draco.Common.Models.Events
{
    /// \ingroup DracoLibCDoc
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
