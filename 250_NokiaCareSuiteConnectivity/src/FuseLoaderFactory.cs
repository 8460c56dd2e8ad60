/*
 * Builds a new FuseLib loader by constructing FuseLoaderClass directly.
 */
namespace Nokia.CareSuite.Connectivity
{
    using FuseLib;

    internal static class FuseLoaderFactory
    {
        public static FuseLoader CreateLoader()
        {
            return new FuseLoaderClass();
        }
    }
}
