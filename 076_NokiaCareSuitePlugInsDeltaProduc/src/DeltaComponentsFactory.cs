using Nokia.Delta.Connectivity;
using Nokia.Delta.Mode;

namespace Nokia.CareSuite.PlugIns.DeltaProductMode
{
    /// <summary>
    /// Basic Delta component factory.
    /// </summary>
    internal class DeltaComponentsFactory : IDeltaComponentsFactory
    {
        /// <summary>
        /// Creates a Delta Mode instance.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>The Delta Mode.</returns>
        public Mode CreateInstanceDeltaMode(Connection connection)
        {
            // Keeps Mode creation behind the factory interface so the state class can be given
            // another IDeltaComponentsFactory through its internal constructor.
            return Mode.CreateInstance(connection);
        }
    }
}
