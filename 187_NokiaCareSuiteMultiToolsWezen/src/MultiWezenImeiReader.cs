/*
 * Builds product-info readers that pair the stored multi-Wezen instance with a caller's
 * connection, making a fresh reader for each request.
 */
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.Primitives;

namespace Nokia.CareSuite.MultiTools.Wezen
{
  public sealed class MultiWezenImeiReader : IMultiWezenImeiReader
  {
    readonly IMultiWezen multiWezen;

    public MultiWezenImeiReader(MultiWezen multiWezen)
    {
      this.multiWezen = multiWezen;
    }

    /// <summary>
    /// Explicit interface implementation, so this is reachable only through an
    /// IMultiWezenImeiReader reference.
    /// </summary>
    IProductInfoReader IMultiWezenImeiReader.GetProductInfoReader(IConnection connection)
    {
      return new WezenProductInfoReader(multiWezen, connection);
    }
  }
}
