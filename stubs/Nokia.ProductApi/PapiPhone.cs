/*
 * Stand-in for the Papi phone as the Product API reaches it: the simulated phone of STANDIN_PHONE
 * (FuseLib.StandInPhone) behind the Fuse connection that the caller hands to the product. Reads
 * fail with a COMException, as in the real library, while no Papi phone is reachable through it.
 */
namespace Nokia.ProductApi
{
    using System;
    using System.Runtime.InteropServices;
    using FuseLib;

    internal sealed partial class PapiPhone
    {
        /// <summary>HRESULT that the stand-in gives while no Papi product is reachable.</summary>
        private const int ProductNotConnected = unchecked((int)0x80040201);

        /// <summary>Gets or sets the Fuse connection that the product uses.</summary>
        public DtlConnection Connection { get; set; }

        /// <summary>Gets or sets the automatic detection setting of the product (kept only).</summary>
        public bool AutomaticDetection { get; set; }

        /// <summary>Gets or sets whether the product has been detected on the connection.</summary>
        public bool Detected { get; set; }

        /// <summary>
        /// Reads the phone through the connection: the connection must be attached to the phone's
        /// connection and the phone must be a Papi phone.
        /// </summary>
        public void Detect()
        {
            this.Detected = false;
            this.CheckReachable();
            this.Detected = true;
        }

        /// <summary>Reads a value of the detected phone; null when the phone has none.</summary>
        public string Read(string key)
        {
            if (!this.Detected)
            {
                throw new COMException("The product has not been detected.", ProductNotConnected);
            }

            this.CheckReachable();
            return StandInPhone.Get(key);
        }

        /// <summary>Writes a value of the detected phone.</summary>
        public void Write(string key, string value)
        {
            this.Read(key);
            StandInPhone.Set(key, value);
        }

        private void CheckReachable()
        {
            if (this.Connection == null)
            {
                throw new COMException("The product has no connection.", ProductNotConnected);
            }

            // Throws a COMException while the connection is not attached to the phone.
            this.Connection.GetConnectionIdentifier();
            if (!string.Equals(StandInPhone.Get("device"), "Papi", StringComparison.OrdinalIgnoreCase))
            {
                throw new COMException("No Papi product on the connection.", ProductNotConnected);
            }
        }
    }
}
