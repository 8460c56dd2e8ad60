/*
 * Appends one REPAIRDATA element per record under the ROOT element of an XDocument, and creates or
 * resets the document when its root is not ROOT. The country goes under SERVICEVENDOR next to two
 * empty elements, and the phone identity fields go under PHONE.
 */
using System.Xml.Linq;

namespace Nokia.CareSuite.PlugIns.RepairDataAgent {
	internal sealed class RepairDataFormatter {
		public XDocument Document { get; set; }

		public void Write(RepairData data) {
			PrepareDocument();

			// TIMESTAMP is day.month.year with 24-hour time; a null CreationTime writes an empty
			// attribute.
			XElement dataElement = new XElement("REPAIRDATA",
				new XAttribute("TIMESTAMP", data.CreationTime != null ? data.CreationTime.Value.ToString("dd.MM.yyyy HH:mm:ss") : string.Empty),
				new XElement("SERVICEVENDOR",
					new XElement("SV01", data.CountryName)
					,new XElement("SV02")
					,new XElement("SV03")
					)
				,new XElement("PHONE",
					new XElement("PH01", data.SerialNumber),
					new XElement("PH02", data.ProductionSerialNumber),
					new XElement("PH03", data.ProductName),
					new XElement("PH04", data.ProductType),
					new XElement("PH05", data.ProductCode),
					new XElement("PH07", data.SoftwareVersion),
					new XElement("PH09", data.HardwareVersion)
					)
				);

			Document.Root.Add(dataElement);
		}

		private void PrepareDocument() {
			if (Document == null) {
				Document = new XDocument();
			}
			// Any other root, or no root, discards all existing content before ROOT is added, so a
			// loaded file with a different root loses its earlier records.
			if (Document.Root == null || Document.Root.Name != "ROOT") {
				Document.RemoveNodes();
				Document.Add(new XElement("ROOT"));
			}
		}
	}
}
