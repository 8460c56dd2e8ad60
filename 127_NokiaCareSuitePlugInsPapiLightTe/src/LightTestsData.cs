using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    /// <summary>
    /// Data class which contains needed information for the plug-in.
    /// </summary>
    public sealed class LightTestsData
    {
        /// <summary>
        /// The sequence is stored as given, not copied, so a lazy sequence is enumerated each time
        /// it is read.
        /// </summary>
        public LightTestsData(IEnumerable<LightTarget> targets)
        {
            LightTargets = targets;
        }

        public IEnumerable<LightTarget> LightTargets { get; private set; }
    }
}
