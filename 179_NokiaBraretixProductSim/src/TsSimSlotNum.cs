using Nokia.Marvin.Utilities;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.Messaging;

namespace Nokia.Braretix.Product.Sim
{
    /// <summary>
    /// SIM identifier value. Used as a parameter in some API calls.
    /// </summary>
    public enum TsSimSlotNum
    {
        /// <summary>
        /// SIM slot 1
        /// </summary>
        TEST_SIM_SLOT_1 = 1,
        /// <summary>
        /// SIM slot 2
        /// </summary>
        TEST_SIM_SLOT_2 = 2
    };
}
