/*
 * Names the predefined pictures that ToImage maps to message-dialog bitmaps.
 */
namespace Nokia.CareSuite.PlugIns.FormHost
{
    public enum DialogImage
    {
        Information,
        Warning,
        Error,
        Completion
    }
}
