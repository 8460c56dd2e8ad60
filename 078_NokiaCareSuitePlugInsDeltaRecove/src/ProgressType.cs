/*
 * Marks a progress update as normal, faulted or completed.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRecovery
{
    public enum ProgressType
    {
        Normal, Faulted, Completed
    }
}
