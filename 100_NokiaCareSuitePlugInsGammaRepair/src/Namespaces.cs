/*
 * Namespaces that the repair data agent imports but takes nothing from: the context awareness
 * facades and the plug-in layer of the suite core.
 */
namespace Nokia.CareSuite.Facades.ContextAwareness
{
}

namespace Nokia.CareSuite.SuiteCore.PlugIns
{
}
