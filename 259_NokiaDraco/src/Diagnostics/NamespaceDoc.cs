namespace Nokia.Draco.Diagnostics
{
    /// <summary>
    /// This class is included to customize the HTML help documentation. The
    /// documentation tool will read the comments associated with this class as
    /// if they were associated with the namespace.
    /// </summary>
    class NamespaceDoc
    {
    }
}
