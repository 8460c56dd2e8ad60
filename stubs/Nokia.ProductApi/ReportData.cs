/*
 * Stand-in for the Product API (PAPI) reads that the report data of the Papi plug-ins' software
 * operations (refurbish, product code change) make, and that the refurbish checks before it starts:
 * the SIM's IMSI (papi.imsi), the hardware id (papi.hwid), the R&D certification status
 * (papi.rdcertification) and whether the product is still available. A value the phone file lacks
 * fails with a COMException, as the real library does for a read the phone doesn't answer.
 */
namespace Nokia.ProductApi.CallControl
{
    public interface ISim
    {
        string ReadImsi();
    }

    public interface ICallControl2
    {
        ISim Sim { get; }
    }

    public interface CallControl : ICallControl2
    {
    }

    internal sealed class CallControlClass : CallControl, ISim
    {
        private readonly PapiPhone phone;

        public CallControlClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public ISim Sim
        {
            get { return this; }
        }

        public string ReadImsi()
        {
            return this.phone.ReadRequired("papi.imsi");
        }
    }
}

namespace Nokia.ProductApi.Security
{
    using System.Globalization;

    public interface SimLock
    {
        int CheckRdCertification();
    }

    public interface TaSecurity
    {
        SimLock SimLock { get; }
    }

    internal sealed class TaSecurityClass : TaSecurity, SimLock
    {
        private readonly PapiPhone phone;

        public TaSecurityClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public SimLock SimLock
        {
            get { return this; }
        }

        public int CheckRdCertification()
        {
            return int.Parse(this.phone.ReadRequired("papi.rdcertification"), CultureInfo.InvariantCulture);
        }
    }
}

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

        public string HwId
        {
            get { return this.phone.ReadRequired("papi.hwid"); }
        }
    }
}

namespace Nokia.ProductApi.Product
{
    using Nokia.ProductApi.CallControl;
    using Nokia.ProductApi.Security;

    public partial class ProductClass
    {
        public CallControl CallControl
        {
            get { return new CallControlClass(this.phone); }
        }

        public TaSecurity TaSecurity
        {
            get { return new TaSecurityClass(this.phone); }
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
