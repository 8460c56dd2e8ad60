/*
 * Outcomes of the SIM status query, numbered 0, 1, 2.
 */
namespace Nokia.CareSuite.PlugIns.BraretixSimTest
{
    public enum SimStatus
    {
        Ok,
        NotInserted,
        TestFailed
    }
}
