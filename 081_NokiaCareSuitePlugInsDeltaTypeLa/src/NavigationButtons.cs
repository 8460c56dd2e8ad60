/*
 * Names the two navigation directions, previous and next.
 */
namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    public enum NavigationButtons
    {
        Previous,
        Next
    }
}
