/*
 * Exposes a settable ThreadStart delegate to be used as the method to run.
 */
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest
{
    public interface IThreadWrapper
    {
        ThreadStart MethodToRun { get; set; }
    }
}
