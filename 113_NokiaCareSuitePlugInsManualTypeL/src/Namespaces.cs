/*
 * Namespaces that the model imports but takes nothing from: the data package access of the older
 * plug-in model and the data package verification under its old and new names.
 */
namespace Nokia.CareSuite.PlugInModel.DataPackageAccess
{
}

namespace Calvalin.Security.DataPackages.VerifyPackage
{
}

namespace Nokia.CareSuite.Security.DataPackageDownload.VerifyPackage
{
}
