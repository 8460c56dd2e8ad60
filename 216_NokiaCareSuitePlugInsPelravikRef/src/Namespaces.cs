/*
 * Namespaces that the plug-in's files import but take nothing from: the PC parameter interface of
 * the Pelravik libraries, the data package download's exceptions and the older code name of the
 * suite's user interface.
 */
namespace Nokia.Pelravik.Interface.Param.Pc
{
}

namespace Nokia.CareSuite.PlugIns.DataPackageDownload.Exceptions
{
}

namespace Nokia.Castor.UI
{
}
