/*
 * Namespace that the keyboard test imports but takes nothing from: the UI commands of the suite.
 */
namespace Nokia.CareSuite.UI.Common.UICommands
{
}
