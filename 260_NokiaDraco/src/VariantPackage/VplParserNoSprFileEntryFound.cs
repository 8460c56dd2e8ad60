namespace Nokia.Draco.VariantPackage
{
    using System;

    /// <summary>
    /// Defines VplParserNoSprFileEntryFound exception.
    /// </summary>
    public class VplParserNoSprFileEntryFound : Exception
    {
    }
}
