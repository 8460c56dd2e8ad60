/*
 * Passed to the dialog view's SetProgress to choose how the progress bar behaves.
 */
namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset
{
    public enum ProgressType
    {
        Normal,
        Faulted,
        Completed,
    }
}
