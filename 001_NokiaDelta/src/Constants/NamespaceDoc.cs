namespace Nokia.Delta.Constants
{
    /// <summary>
    /// The Delta plug-ins import this namespace; it holds no types of its own.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
