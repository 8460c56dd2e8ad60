/*
 * Exposes a settable ThreadStart delegate naming the method to run.
 */
#region Using Directives

using System.Threading;

#endregion

namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public interface IThreadWrapper
    {
        ThreadStart MethodToRun { get; set; }
    }
}
