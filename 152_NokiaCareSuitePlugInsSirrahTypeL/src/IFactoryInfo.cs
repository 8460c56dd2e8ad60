/*
 * Read-only description of a factory: its id, display name, default flag and display format.
 */
namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
	public interface IFactoryInfo
	{
		#region Public Properties 

		string FactoryId { get; }

		string FriendlyName { get; }

		bool IsDefault { get; }

		string DisplayFormat { get; }
		#endregion 
	}
}
