/*
 * Stand-in for the security part of the Product API (PAPI): the hardware security dongle (the
 * smart card that signs the phone's R&D test access challenges). No dongle can be had here, so
 * opening it always fails, as the real library does when no dongle is attached: the R&D access
 * that needs it stays closed. Only the members that the code calls.
 */
namespace Nokia.ProductApi.Security
{
    using System.Runtime.InteropServices;

    public interface ISuperDongle
    {
        /// <summary>Signs a challenge or verify command of the phone with the dongle's key.</summary>
        byte[] Sign(byte[] message);
    }

    public interface ISecurity
    {
        /// <summary>Opens the security dongle attached to the computer.</summary>
        ISuperDongle OpenSuperDongle();
    }

    public interface Security : ISecurity
    {
    }

    public class SecurityClass : Security
    {
        /// <summary>HRESULT that the stand-in gives: no security dongle is attached.</summary>
        private const int DongleNotFound = unchecked((int)0x80040301);

        public ISuperDongle OpenSuperDongle()
        {
            throw new COMException("No security dongle (smart card) was found.", DongleNotFound);
        }
    }
}
