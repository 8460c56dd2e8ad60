/*
 * Exposes a settable ThreadStart delegate naming the method a thread should run.
 */
using System.Threading;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorTest
{
    public interface IThreadWrapper
    {
        ThreadStart MethodToRun { get; set; }
    }
}
