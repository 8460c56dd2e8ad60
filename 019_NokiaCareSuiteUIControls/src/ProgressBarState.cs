/*
 * Progress bar states, with Normal as the zero default value.
 */
namespace Nokia.CareSuite.UI.Controls
{
    public enum ProgressBarState
    {
        Completed = 2,
        Faulted = 1,
        Normal = 0,
    }
}
