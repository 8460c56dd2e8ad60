/*
 * Progress states that RecoveryDialogView maps onto its progress bar.
 */
namespace Nokia.CareSuite.PlugIns.PapiRecovery
{
    public enum ProgressType
    {
        Normal,
        Faulted,
        Completed,
    }
}
