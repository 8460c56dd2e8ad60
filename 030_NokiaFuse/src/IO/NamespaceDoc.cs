namespace Nokia.Fuse.IO
{
    /// <summary>
    /// Holds the namespace of the message stream I/O, which the Gamma product information library
    /// imports; no type of it is used yet.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
