/*
 * Creates a new ZuneUpdater on each call.
 */
namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    internal class ZuneUpdaterFactory
    {
        public IZuneUpdater CreateZuneUpdater()
        {
            return new ZuneUpdater();
        }
    }
}
