#region Using Directives

using System.Threading;

#endregion

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
	/// <summary>
	/// Interface for cancellable threads
	/// </summary>
	public interface IThreadWrapper
	{
		/// <summary>
		/// Gets/Sets the ThreadStart delegate to run
		/// </summary>
		ThreadStart MethodToRun { get; set; }

	}
}
