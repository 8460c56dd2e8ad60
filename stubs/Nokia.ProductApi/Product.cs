/*
 * Stand-in for the product object of the Product API (PAPI) of the Papi phones. As in an imported
 * type library, the interfaces come in versions (IProduct, IProduct5, ...) and one class answers all
 * of them. Only the members that the code calls.
 */
namespace Nokia.ProductApi.Product
{
    using Nokia.ProductApi.Communication;
    using Nokia.ProductApi.Framework;
    using Nokia.ProductApi.ProductInformation;

    public interface IProduct
    {
        Communication Communication { get; }

        ProductInformation ProductInformation { get; }

        TaFramework TaFramework { get; }
    }

    public interface IProduct5 : IProduct
    {
    }

    public interface IProduct6 : IProduct5
    {
    }

    public interface IProduct7 : IProduct6
    {
    }

    public interface Product : IProduct7
    {
    }

    public class ProductClass : Product
    {
        private readonly PapiPhone phone = new PapiPhone();
        private readonly CommunicationClass communication;
        private readonly ProductInformationClass productInformation;
        private readonly TaFrameworkClass taFramework;

        public ProductClass()
        {
            this.communication = new CommunicationClass(this.phone);
            this.productInformation = new ProductInformationClass(this.phone);
            this.taFramework = new TaFrameworkClass();
        }

        public Communication Communication
        {
            get { return this.communication; }
        }

        public ProductInformation ProductInformation
        {
            get { return this.productInformation; }
        }

        public TaFramework TaFramework
        {
            get { return this.taFramework; }
        }
    }
}
