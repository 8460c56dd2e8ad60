/*
 * Contract for the product type, the product code and values looked up by key; SetFactoryInfo
 * takes a factory and a source factory, the same pair the selector exposes.
 */
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{

	#region Internal Interfaces

	internal interface IProductInformationProvider
	{
		#region Properties

		string ProductType { get; }

		string ProductCode { get; }
		#endregion

		#region Methods

		string GetProductInformationValue(string productInformationKey);
		void SetFactoryInfo(FactoryInfo factory, FactoryInfo sourceFactory);
		void Reset();
		#endregion
	}
	#endregion
}
