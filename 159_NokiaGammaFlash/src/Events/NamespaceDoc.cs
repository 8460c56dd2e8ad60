namespace Nokia.Gamma.Flash.Events
{
    /// <summary>
    /// Holds the namespace that the Gamma plug-ins import; it has no types of its own.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
