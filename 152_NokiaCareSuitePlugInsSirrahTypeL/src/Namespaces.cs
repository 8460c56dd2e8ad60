/*
 * Namespaces that the plug-in's files import but take nothing from: the older code name of the
 * suite and the plug-in's own UI namespace.
 */
namespace Nokia.Castor
{
}

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.UI
{
}
