/*
 * Lists the lifecycle states a download reports through its Status property.
 */
namespace Nokia.CareSuite.Downloads
{
    public enum DownloadStatus
    {
        Created,
        WaitingForActivation,
        Running,
        Faulted,
        Canceled,
        RanToCompletion
    }
}
