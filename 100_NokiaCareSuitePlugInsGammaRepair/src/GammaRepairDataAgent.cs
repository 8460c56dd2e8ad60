/*
 * Exposes the Gamma-based repair data reader as a plug-in feature by building a
 * GammaRepairDataAgentState from the preferences and the Gamma ISI adapter and handing it, with
 * the scheduler, to RepairDataAgentBase, which then drives availability checks and reads.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Facades.ContextAwareness;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.RepairDataAgent;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.SuiteCore.PlugIns;
using Nokia.Gamma.Common;
using Nokia.Gamma.ProductInformation;

using NDP = Nokia.CareSuite.PlugIns.GammaRepairDataAgent.Properties;

namespace Nokia.CareSuite.PlugIns.GammaRepairDataAgent
{
    /// <summary>
    /// A repair data agent that uses a traditional product to get repair
    /// data.
    /// </summary>
    [Feature("Repair Data Agent", typeof(NDP.Resources), "Feature_DisplayName")]
    [RD.PlugIn.Attributes.PlugIn]
    public sealed partial class GammaRepairDataAgent : RepairDataAgentBase
    {
        /// <summary>
        /// A null gammaIsi throws ArgumentNullException while the state argument is built, before
        /// the base constructor runs.
        /// </summary>
        public GammaRepairDataAgent(IPreferences preferences, IGammaIsi gammaIsi, IDeviceOperationScheduler deviceOperationScheduler)
            : base(new GammaRepairDataAgentState(preferences, gammaIsi), true, deviceOperationScheduler)
        {
        }
    }
}
