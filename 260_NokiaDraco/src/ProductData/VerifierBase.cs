/*
 * Shared base for product data verifiers. It stores the connection, VerifierInfo and package path
 * given by a derived class. Initialize gets the ISI messaging channel and parses the package, and
 * derived Verify methods then use both. Verify must be overridden, because the base version throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;

using Nokia.Fuse.Messages;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.VariantPackage;
using System.Runtime.InteropServices;

namespace Nokia.Draco.ProductData
{
    public class VerifierBase
    {
        /// <summary>
        /// IDracoConnection
        /// </summary>
        private IDracoConnection connection;
        protected IDracoIsiMessaging messaging;

        /// <summary>
        /// Default wait timeout.
        /// </summary>
        protected readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connection">IDracoConnection</param>
        /// <param name="info">VerifierInfo</param>
        /// <param name="vplPath">string</param>
        protected VerifierBase(IDracoConnection connection, VerifierInfo info, string vplPath)
        {
            this.connection = connection;
            this.info = info;
            this.vplPath = vplPath;
        }

        public VerifierBase()
        {
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            // The messaging object is cast with as, so one that does not implement
            // IDracoIsiMessaging leaves messaging null.
            this.messaging = this.connection.GetMessaging() as IDracoIsiMessaging;
            this.vplParser = VplParser.ParseVpl(this.vplPath);
        }

        protected VerifierInfo info;
        string vplPath;
        protected VplParser vplParser;
        public virtual VerificationResult Verify()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the four bytes of Tx, high byte first. Marshal.SizeOf of a UInt32 is 4, so the
        /// shifts run 24, 16, 8 and 0, and 0x12345678 gives 12 34 56 78.
        /// </summary>
        protected static IEnumerable<byte> TtoA(UInt32 Tx)
        {
            List<byte> ret = new List<byte>();
            for (int i = 1; i <= Marshal.SizeOf(Tx); ++i)
            {
                ret.Add((byte)(Tx >> ((Marshal.SizeOf(Tx) - i) * 8)));
            }
            return ret;
        }
    }
}
