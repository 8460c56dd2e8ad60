/*
 * Exposes the type name of a product adaptation as a read-only string.
 */
namespace Nokia.CareSuite.MultiTools.Primitives
{
    public interface IProductAdaptation
    {
        string AdaptationType { get; }
    }
}
