/*
 * Common type of the messaging objects that a Draco connection hands out through
 * IDracoConnection.GetMessaging; callers cast it to the concrete messaging interface they need
 * (for example IDracoIsiMessaging).
 */
namespace Nokia.Draco.Connectivity
{
    /// <summary>
    /// Interface for messaging classes.
    /// </summary>
    public interface IDracoMessaging
    {
    }
}
