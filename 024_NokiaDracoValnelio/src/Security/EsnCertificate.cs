/*
 * Holds AsicIndexes, nested lists of certificate byte arrays and SnBlockAlert values as separate
 * settable properties. Nothing validates them, and nothing ties their lengths or contents to one
 * another.
 */
using System.Collections.Generic;

namespace Nokia.Draco.Valnelio.Security
{
    /// <summary>
    /// Esn Certificate
    /// </summary>
    public class EsnCertificate
    {
        /// <summary>
        /// Gets or sets the AsicIndexes.
        /// </summary>
        public int[] AsicIndexes 
        {
            // Returns the stored array itself, so a caller that modifies it changes this object's
            // state.
            get { return asicIndexes; }
            set { asicIndexes = value; }
        }
        /// <summary>
        /// Gets or sets the Certificates.
        /// </summary>
        public List<List<byte[]>> Certificates 
        {
            get { return certificates; }
            set { certificates = value; }
        }

        /// <summary>
        /// Gets or sets the SnBlockAlert.
        /// </summary>
        public int[] SnBlockAlert 
        {
            get { return snBlockAlert; }
            set { snBlockAlert = value; }
        }
        private int[] asicIndexes;
        private List<List<byte[]>> certificates;
        private int[] snBlockAlert;
    }
}
