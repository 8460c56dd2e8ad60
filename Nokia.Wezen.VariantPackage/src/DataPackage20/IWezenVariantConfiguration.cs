using System.Xml;

namespace Nokia.Wezen.VariantPackage.DataPackage20
{
    /// <summary>
    /// Variant configuration of a Wezen data package: the variant packing list (VPL) of the package.
    /// </summary>
    public interface IWezenVariantConfiguration : IInitializable, IReleasable
    {
        /// <summary>
        /// Gets the path of the VPL file.
        /// </summary>
        string VplFile { get; }

        /// <summary>
        /// Selects the nodes of the VPL that match an XPath expression.
        /// </summary>
        /// <param name="xpath">The XPath expression.</param>
        /// <returns>The matching nodes.</returns>
        XmlNodeList SelectNodes(string xpath);
    }
}
