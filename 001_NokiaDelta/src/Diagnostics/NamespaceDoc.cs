namespace Nokia.Delta.Diagnostics
{
    /// <summary>
    /// This namespace implements a simple diagnostic framework.
    /// It can do <c>Trace</c> and <c>Debug</c> outputs in the System.Diagnostics style,
    /// and also different kinds of tracers.
    /// </summary>
    /// <remarks>
    /// The diagnostics library is used by defining different output strings
    /// in your configuration-file (App.Config or Web.Config) and by setting
    /// listeners to use with those outputs.
    /// </remarks>
    internal class NamespaceDoc
    {
    }
}
