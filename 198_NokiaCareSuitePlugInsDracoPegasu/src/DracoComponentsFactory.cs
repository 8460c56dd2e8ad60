/*
 * Builds each crash-file reader over a given Draco connection by passing it to
 * CrashFileReader.CreateInstance.
 */
using Nokia.Draco.Connectivity;
using Nokia.Draco.Pegasus.CrashFiles;

namespace Nokia.CareSuite.PlugIns.DracoPegasusCrashFilesManager
{
    internal class DracoComponentsFactory : IDracoComponentsFactory
    {
        public ICrashFileReader CreateDracoCrashFilesComponent(IDracoConnection dracoConnection)
        {
            return CrashFileReader.CreateInstance(dracoConnection);
        }
    }
}
