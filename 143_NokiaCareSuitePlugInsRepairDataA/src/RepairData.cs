/*
 * Mutable record filled in steps: the agent sets CreationTime and CountryName, QueryRepairData
 * receives it to fill the rest, and RepairDataFormatter writes it as XML.
 */
using System;

namespace Nokia.CareSuite.PlugIns.RepairDataAgent {
	public sealed class RepairData {
		public string CountryName { get; set; }
		/// <summary>
		/// When this is null, the formatter writes an empty TIMESTAMP attribute.
		/// </summary>
		public DateTime? CreationTime { get; set; }
		public string SerialNumber { get; set; }
		public string ProductionSerialNumber { get; set; }
		public string ProductName { get; set; }
		public string ProductType { get; set; }
		public string ProductCode { get; set; }
		public string DongleSerialNumber { get; set; }
		public string SmartCardSerialNumber { get; set; }
		public string SoftwareVersion { get; set; }
		public string HardwareVersion { get; set; }
	}
}
