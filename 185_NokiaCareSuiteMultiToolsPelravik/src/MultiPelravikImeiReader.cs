/*
 * Hands out product info readers: the constructor keeps the given multi-tool instance, and each
 * reader request wraps it and the passed connection in a new PelravikInfoReader.
 */
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.Primitives;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    public sealed class MultiPelravikImeiReader : IMultiPelravikImeiReader
    {

        public MultiPelravikImeiReader(MultiPelravik multiWezen)
        {
            multiPelravik = multiWezen;
        }

        #region IMultiPelravikImeiReader Members

        /// <summary>
        /// Builds a fresh reader on every call, so no reader state is shared between connections.
        /// </summary>
        IProductInfoReader IMultiPelravikImeiReader.GetProductInfoReader(IConnection connection)
        {
            return new PelravikInfoReader(multiPelravik, connection);
        }

        #endregion IMultiPelravikImeiReader Members
        
        private readonly IMultiPelravik multiPelravik;
    }
}
