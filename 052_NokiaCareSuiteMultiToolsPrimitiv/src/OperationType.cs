/*
 * Tells progress events whether a flash or a download is running.
 */
namespace Nokia.CareSuite.MultiTools.Primitives
{
    public enum OperationType
    {
        Flashing,
        Downloading
    }
}
