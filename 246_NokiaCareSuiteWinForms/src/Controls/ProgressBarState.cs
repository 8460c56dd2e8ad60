/*
 * Progress outcomes Normal, Faulted and Completed, where Normal is the zero default.
 */
namespace Nokia.CareSuite.WinForms.Controls
{
    public enum ProgressBarState
    {
        Normal,
        Faulted,
        Completed
    }
}
