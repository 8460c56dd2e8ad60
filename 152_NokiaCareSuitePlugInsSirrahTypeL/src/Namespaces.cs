/*
 * Namespace that the model's contract imports but takes nothing from: the older code name of the
 * suite.
 */
namespace Nokia.Castor
{
}
