/*
 * Stand-in for the Product API (PAPI) read that the refurbish of the Papi phones checks before it
 * starts: whether the product is still available; and the phone's required reads, which fail with a
 * COMException for a value the phone file lacks, as the real library does for a read the phone
 * doesn't answer.
 */
namespace Nokia.ProductApi.ProductInformation
{
    using System.Runtime.InteropServices;

    public interface IProductDetectionAvailability
    {
        bool IsProductAvailable { get; }
    }

    internal sealed partial class ProductInformationClass : IProductDetectionAvailability
    {
        public IProductDetectionAvailability ProductDetectionAvailability
        {
            get { return this; }
        }

        /// <summary>Whether the detected product is still reachable through its connection.</summary>
        public bool IsProductAvailable
        {
            get
            {
                try
                {
                    this.phone.Read("device");
                    return true;
                }
                catch (COMException)
                {
                    return false;
                }
            }
        }
    }
}

namespace Nokia.ProductApi
{
    using System.Runtime.InteropServices;

    internal sealed partial class PapiPhone
    {
        /// <summary>HRESULT that the stand-in gives for a value the phone doesn't answer.</summary>
        private const int ValueNotAvailable = unchecked((int)0x80040202);

        /// <summary>Reads a value of the detected phone; a COMException where the phone has none.</summary>
        public string ReadRequired(string key)
        {
            var value = this.Read(key);
            if (value == null)
            {
                throw new COMException("The product doesn't answer " + key + ".", ValueNotAvailable);
            }

            return value;
        }
    }
}
