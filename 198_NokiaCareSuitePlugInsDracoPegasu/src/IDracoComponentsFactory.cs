using Nokia.Draco.Connectivity;
using Nokia.Draco.Pegasus.CrashFiles;

namespace Nokia.CareSuite.PlugIns.DracoPegasusCrashFilesManager
{
    /// <summary>
    /// This Interface provides create methods for Draco CrashFilesManager components.
    /// </summary>
    /// <remarks>
    /// This is for unit testability.
    /// </remarks>
    internal interface IDracoComponentsFactory
    {
        ICrashFileReader CreateDracoCrashFilesComponent(IDracoConnection dracoConnection);
    }
}
