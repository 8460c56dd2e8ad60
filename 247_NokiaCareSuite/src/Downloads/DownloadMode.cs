/*
 * Lists the modes passed to the download manager's RunTaskAsync overloads.
 */
namespace Nokia.CareSuite.Downloads
{
    public enum DownloadMode
    {
        ForceNew,
        CreateOrCancel,
        OpenOrCreate
    }
}
