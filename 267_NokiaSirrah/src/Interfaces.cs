/*
 * Declares single-method contracts for initializing and releasing objects.
 */
namespace Nokia.Sirrah
{
    public interface IInitializable
    {
        void Initialize();
    }

   public interface IReleasable
    {
        void Release();
    }
}
