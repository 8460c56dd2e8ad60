/*
 * Names the frame a rectangle is measured in: client, screen or window.
 */
namespace Nokia.CareSuite.WinForms
{
    public enum RectangleOrigin
    {
        Client,
        Screen,
        Window
    }
}
