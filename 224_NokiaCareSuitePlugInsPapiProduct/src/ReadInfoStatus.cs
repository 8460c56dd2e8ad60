/*
 * The presenter moves a section from NotStarted to InProgress on expand, then to Completed, or
 * back to NotStarted if the section was collapsed.
 */
namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    internal enum ReadInfoStatus
    {
        NotStarted,
        InProgress,
        Completed
    }
}
