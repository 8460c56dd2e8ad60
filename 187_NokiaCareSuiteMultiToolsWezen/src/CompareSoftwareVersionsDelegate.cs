/*
 * Defines a delegate type that takes two software version strings and returns a comparison result.
 */
using Nokia.Packages.VariantPackage.DataPackage20;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    internal delegate SwVersionComparisonResult CompareSoftwareVersionsDelegate(string soft1, string soft2);
}
