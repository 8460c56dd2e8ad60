namespace Nokia.Draco.VariantPackage
{
    using System;

    /// <summary>
    /// Defines VplParserNoDcpFileEntryFound exception.
    /// </summary>
    public class VplParserNoDcpFileEntryFound : Exception
    {
    }
}
