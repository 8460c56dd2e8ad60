using System;

namespace Nokia.Draco.Lepton.Security
{
    public class RdCertificateHwd
    {
        /// <summary>
        /// Index
        /// </summary>
        public Int32 AsicIndex { get; set; }

        /// <summary>
        /// Number of certificates left.
        /// </summary>
        public Int32 RdcaccNumLeft { get; set; }

        public String RdcaccValidTo { get; set; }

        public Byte[] RdCertificate { get; set; }

        public Byte[] RdSignature { get; set; }
    }
}
