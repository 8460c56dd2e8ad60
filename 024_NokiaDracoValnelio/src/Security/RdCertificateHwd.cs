/*
 * Groups an AsicIndex, an RdcaccNumLeft count, RdcaccValidTo held as a string, and the
 * RdCertificate and RdSignature byte arrays. Every property is a plain getter and setter, so the
 * caller sets and checks all of the values.
 */
namespace Nokia.Draco.Valnelio.Security
{
    /// <summary>
    /// Security Unlock Certificate
    /// </summary>
    public class RdCertificateHwd
    {
        /// <summary>
        /// Gets or sets the AsicIndex.
        /// </summary>
        public int AsicIndex 
        {
            get { return asicIndex; }
            set { asicIndex = value; }
        }
        /// <summary>
        /// Gets or sets the RdcaccNumLeft.
        /// </summary>
        public int RdcaccNumLeft 
        {
            get { return rdcaccNumLeft; }
            set { rdcaccNumLeft = value; }
        }

        /// <summary>
        /// Gets or sets the RdcaccValidTo.
        /// </summary> 
        public string RdcaccValidTo 
        {
            // Kept as text; nothing here parses it or compares it.
            get { return rdcaccValidTo; }
            set { rdcaccValidTo = value; }
        }
        /// <summary>
        /// Gets or sets the Rd Certificate.
        /// </summary>
        public byte[] RdCertificate 
        {
            // Byte arrays are stored and returned by reference, without copying.
            get { return rdCertificate; }
            set { rdCertificate = value; }
        }
        /// <summary>
        /// Gets or sets the Rd Signature.
        /// </summary>
        public byte[] RdSignature 
        {
            get { return rdSignature; }
            set { rdSignature = value; }
        }
        private int asicIndex;
        private int rdcaccNumLeft;
        private string rdcaccValidTo;
        private byte[] rdCertificate;
        private byte[] rdSignature;
    }
}
