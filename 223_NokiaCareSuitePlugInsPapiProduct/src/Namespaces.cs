/*
 * Namespace that the presenter imports but takes nothing from: the product report library's.
 */
namespace Nokia.CareSuite.Reporting.ProductReport
{
}
