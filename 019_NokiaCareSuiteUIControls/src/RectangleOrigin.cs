/*
 * Chooses the coordinate space for WindowUtility rectangles; Client is the default value.
 */
namespace Nokia.CareSuite.UI.Controls
{
    public enum RectangleOrigin
    {
        Client,
        Screen,
        Window,
    }
}
