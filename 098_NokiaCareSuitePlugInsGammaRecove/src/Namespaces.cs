/*
 * A namespace that the recovery dialog model imports but takes nothing from.
 */
namespace Nokia.CareSuite.PlugIns.GammaRecovery.ComponentModel
{
}
