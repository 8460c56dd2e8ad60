using Nokia.Delta.Connectivity;
using Nokia.Delta.Mode;

namespace Nokia.CareSuite.PlugIns.DeltaProductMode
{
    /// <summary>
    /// Creates Mode instances.
    /// </summary>
    internal interface IDeltaComponentsFactory
    {
        /// <summary>
        /// Creates a Delta Mode instance.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>The Delta Mode.</returns>
        Mode CreateInstanceDeltaMode(Connection connection);
    }
}
