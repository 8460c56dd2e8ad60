/*
 * Namespaces that the product code change imports but takes nothing from: the application
 * frameworks of the suite and the data package information plug-in.
 */
namespace Nokia.CareSuite.ApplicationFrameworks
{
}

namespace Nokia.CareSuite.PlugIns.DataPackageInformation
{
}

namespace Nokia.CareSuite.PlugIns.DataPackageInformation.Browser
{
}
