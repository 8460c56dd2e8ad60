/*
 * Contract the agent uses to learn the time, the country and whether data is available and
 * processing is enabled, and then to fill and save a RepairData.
 */
using System;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.RepairDataAgent {
	public interface IRepairDataAgentState {
		event EventHandler<RepairDataStateEventArgs> RepairDataStateChanged;
		DateTime QueryLocalTime();
		string QueryCountryName();
		void QueryRepairData(RepairData repairData, CancellationToken cancellationToken);
		bool QueryRepairDataAvailable();
		bool QueryRepairDataProcessingEnabled();
		void SaveRepairData(RepairData repairData);
	}
}
