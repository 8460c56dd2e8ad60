/*
 * Namespace that the product code change code imports but takes nothing from: the preference
 * attributes of the suite.
 */
namespace Nokia.CareSuite.Preferences.Attributes
{
}
