/*
 * Namespaces that the integrity check imports but takes nothing from: the business objects of the
 * suite and the plug-in's drawing helpers.
 */
namespace Nokia.CareSuite.BusinessObjects
{
}

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck.Drawing
{
}
