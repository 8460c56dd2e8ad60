namespace Nokia.Draco.Xfiles
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// This class provides additional documentation for the XFiles protocol namespace.
    /// </summary>
    /// <remarks>
    /// Underscore is used in the documentation to avoid conversion to italics.
    /// </remarks>
    [CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
