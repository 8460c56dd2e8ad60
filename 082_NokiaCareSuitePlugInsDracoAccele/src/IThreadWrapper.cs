/*
 * Exposes a readable, settable ThreadStart delegate naming the method to run.
 */
using System.Threading;

namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    public interface IThreadWrapper
    {
        ThreadStart MethodToRun { set; get; }
    }
}
