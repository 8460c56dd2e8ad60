using System.Collections.Generic;

namespace Nokia.Draco.Lepton.Security
{
    public class EsnCertificate
    {

        public int[] AsicIndexes { get; set; }

        /// <summary>
        /// Certificates containing serial number blocks and certificates
        /// </summary>
        public List<List<byte[]>> Certificates { get; set; }

        public int[] SnBlockAlert { get; set; }
    }
}
