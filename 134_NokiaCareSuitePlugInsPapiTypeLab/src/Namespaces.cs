/*
 * Namespace that the product information provider imports but takes nothing from: the logging of
 * the older plug-in framework.
 */
namespace Nokia.CareSuite.UI.PlugIns.Framework.BusinessLogic.Logging
{
}
