/*
 * Opens the phone's R&D test access with the hardware security dongle (Superdongle, a smart card)
 * that the Product API reaches: the phone's label library gives a challenge, the dongle signs it,
 * the phone answers with a verify command, the dongle signs that and the phone checks it. Without
 * a dongle (or with one the phone refuses) the authentication fails and the access stays closed.
 */
using System;
using System.Runtime.InteropServices;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi.Connectivity;
using Nokia.Pelravik.Connectivity;
using Nokia.ProductApi.Product;
using Nokia.ProductApi.Security;

namespace Nokia.CareSuite.PlugIns.FornaxCommons
{
    /// <summary>
    /// Authenticates the R&amp;D test access of a product with the Superdongle.
    /// </summary>
    [CLSCompliant(false)]
    public class SuperdongleAuthenticator
    {
        /// <summary>ASIC that holds the test access of a Chi product.</summary>
        private const int ChiAsicIndex = 0;

        /// <summary>ASIC that holds the test access of a Quattro product.</summary>
        private const int QuattroAsicIndex = 1;

        private readonly IPapi papi;

        /// <summary>
        /// Initializes a new instance of the <see cref="SuperdongleAuthenticator"/> class.
        /// </summary>
        /// <param name="papi">The Product API adaptation that reaches the dongle.</param>
        public SuperdongleAuthenticator(IPapi papi)
        {
            if (papi == null)
            {
                throw new ArgumentNullException("papi");
            }

            this.papi = papi;
        }

        /// <summary>
        /// Authenticates a Chi product over its label connection.
        /// </summary>
        /// <exception cref="ChiDeviceAuthenticationException">The dongle or the phone refuses.</exception>
        public void Authenticate(IPelravikConnection connection)
        {
            this.Authenticate(connection, ChiAsicIndex);
        }

        /// <summary>
        /// Authenticates a Quattro product over its label connection.
        /// </summary>
        /// <exception cref="ChiDeviceAuthenticationException">The dongle or the phone refuses.</exception>
        public void AuthenticateQuattro(IPelravikConnection connection)
        {
            this.Authenticate(connection, QuattroAsicIndex);
        }

        private void Authenticate(IPelravikConnection connection, int asicIndex)
        {
            var product = this.papi.GetProduct() as IProduct8;
            if (product == null)
            {
                throw new ChiDeviceAuthenticationException("The Product API is not loaded; the security dongle can't be reached.");
            }

            Nokia.Pelravik.Label.Label.IPelravikLabel label = null;
            try
            {
                ISuperDongle dongle = product.Security.OpenSuperDongle();
                if (connection == null)
                {
                    throw new ArgumentNullException("connection");
                }

                label = Nokia.Pelravik.Label.Label.PelravikLabel.CreateInstance(connection);
                label.Initialize();
                byte[] challengeResponse = dongle.Sign(label.ReadSuperdongleChallenge(asicIndex));
                byte[] verifyCommand = label.ReadSuperdongleVerifyCommand(challengeResponse, asicIndex);
                label.VerifySuperdongleTunnel(dongle.Sign(verifyCommand), asicIndex);
            }
            catch (COMException e)
            {
                throw new ChiDeviceAuthenticationException("Superdongle authentication failed: " + e.Message, e);
            }
            catch (NotSupportedException e)
            {
                throw new ChiDeviceAuthenticationException("Superdongle authentication failed: " + e.Message, e);
            }
            finally
            {
                if (label != null)
                {
                    label.Release();
                }
            }
        }
    }
}
