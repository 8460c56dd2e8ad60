/*
 * Contract for hardware checks that set up and report SD card state.
 */
using Nokia.Sirrah;

namespace Nokia.Sirrah.HwTests
{
    public interface ISirrahHwTests
    {
        void Initialize();
        bool IsSdCardInserted();
        bool IsSdCardInitialized();
    }
}
