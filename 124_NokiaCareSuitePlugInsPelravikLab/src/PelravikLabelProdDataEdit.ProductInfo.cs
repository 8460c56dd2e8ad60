/*
 * Carries one read or write of product-label data: a value and a warning text for each field, plus
 * a count of failed reads.
 */
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit
{
	public class ProductInfo
	{
		/// <summary>
		/// Created once and exposed without a setter, so callers fill it by adding items; it starts
		/// empty.
		/// </summary>
		private readonly Collection<string> wlanMac = new Collection<string>();

		public ProductInfo()
		{
			WarningsCount = 0;
		}

		public string Psn { get; set; }

		public string ProductCode { get; set; }

		public string BasicProductCode { get; set; }

		public string ModuleCode { get; set; }

		public string HardwareVersion { get; set; }

		public string SoftwareVersion { get; set; }

		public string SerialNumber { get; set; }

		public string PublicId { get; set; }

		public Collection<string> WlanMac
		{
			get { return wlanMac; }
		}

		public string BtId { get; set; }

		/// <summary>
		/// A warning is empty after a successful read and holds the failure message after a failed
		/// one; it stays null if the field was never read.
		/// </summary>
		public string PsnWarning { get; set; }

		public string ProductCodeWarning { get; set; }

		public string BasicProductCodeWarning { get; set; }

		public string ModuleCodeWarning { get; set; }

		public string HardwareVersionWarning { get; set; }

		public string SoftwareVersionWarning { get; set; }

		public string SerialNumberWarning { get; set; }

		public string PublicIdWarning { get; set; }

		public string WlanMacWarning { get; set; }

		public string BtIdWarning { get; set; }

		public int WarningsCount { get; set; }
	}
}
