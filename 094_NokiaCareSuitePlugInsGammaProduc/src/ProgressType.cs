/*
 * States a progress report can take, as passed to SetProgress.
 */
namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange
{
    public enum ProgressType
    {
        Normal = 0,

        Faulted = 1,

        Completed = 2
    }
}
