/*
 * The shared refurbish namespace that the view imports; nothing of it is used.
 */
namespace Nokia.CareSuite.PlugIns.Refurbish
{
}
