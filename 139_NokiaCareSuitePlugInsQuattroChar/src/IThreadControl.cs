/*
 * Bundles a run total, run counter, started flag and sleep time, checked together by Validate.
 */
namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public interface IThreadControl
    {
        int TotalAmountOfRuns { get; set; }
        int Counter { get; set; }
        bool Started { get; set; }
        int SleepTime { get; set; }
        bool Validate();
    }
}
