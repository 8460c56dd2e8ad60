/*
 * Immutable event data saying whether repair data is currently available; RepairDataAgentBase
 * starts collecting only when it is true.
 */
using System;

namespace Nokia.CareSuite.PlugIns.RepairDataAgent {
	public sealed class RepairDataStateEventArgs : EventArgs {
		readonly bool isRepairDataAvailable;

		public RepairDataStateEventArgs(bool isRepairDataAvailable) {
			this.isRepairDataAvailable = isRepairDataAvailable;
		}

		public bool IsRepairDataAvailable {
			get { return isRepairDataAvailable; }
		}
	}
}
