/*
 * What the Delta service library components have in common: they are initialized before use.
 */
namespace Nokia.Delta
{
    /// <summary>
    /// A component of the Delta service library that is initialized before use.
    /// </summary>
    public interface IInitializable
    {
        void Initialize();
    }
}
