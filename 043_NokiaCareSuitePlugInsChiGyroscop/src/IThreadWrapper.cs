using System.Threading;

namespace Nokia.CareSuite.PlugIns.ChiGyroscopeCalibration
{
    public interface IThreadWrapper
    {
        /// <summary>
        /// The delegate to the method we want to run in a separate thread
        /// </summary>
        ThreadStart MethodToRun { get; set; }
    }
}
