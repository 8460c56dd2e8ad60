/*
 * Stand-in for the loader of the Product API (PAPI), the COM library of the Papi phones that is
 * loaded from ta_main.dll in the folder that the registry names. Nothing is loaded here: each
 * LoadFromPath gives a new product object of the stand-in, which reaches the simulated phone of
 * STANDIN_PHONE through the connection that the caller hands it.
 */
namespace Nokia.ProductApi.ProductApiLoader
{
    using Nokia.ProductApi.Product;

    public interface IProductApiLoader
    {
        object CurrentApi { get; }

        object LoadFromPath(string path);

        void Unload();
    }

    public class ProductApiLoaderClass : IProductApiLoader
    {
        public object CurrentApi { get; private set; }

        /// <summary>
        /// Gives a new product object (one per call, as the real loader does).
        /// </summary>
        public object LoadFromPath(string path)
        {
            this.CurrentApi = new ProductClass();
            return this.CurrentApi;
        }

        public void Unload()
        {
            this.CurrentApi = null;
        }
    }
}
