/*
 * Response carrying ten signed RSSI readings, rssiSf0 to rssiSf9, plus the band, channel, status
 * and info handled by LteResponseSubBlock. The readings come either from the full constructor or
 * from the individual setters, which store them without checks.
 */
namespace Nokia.NtaBlockLibrary
{
    public sealed class LteRXRssiResponse : LteResponseSubBlock
    {
        /// <summary>
        /// Ten 16-bit signed fields indexed 0 to 9 by name; the constructor's parameter order
        /// follows this index order.
        /// </summary>
        private short rssiSf0;
        private short rssiSf1;
        private short rssiSf2;
        private short rssiSf3;
        private short rssiSf4;
        private short rssiSf5;
        private short rssiSf6;
        private short rssiSf7;
        private short rssiSf8;
        private short rssiSf9;

        /// <summary>
        /// Leaves all ten readings at 0, as the status and info constructor also does; they can be
        /// filled through the setters afterwards.
        /// </summary>
        public LteRXRssiResponse() 
        {
        }

        public LteRXRssiResponse(int status, int info)
            :
            base(status, info)
        { }

        /// <summary>
        /// Forwards band and channel to the base, then stores the ten readings in order through
        /// their setters. The info argument is assigned to the inherited Info property last,
        /// because this base constructor takes only band and channel.
        /// </summary>
        public LteRXRssiResponse(LteBand band, ushort channel, short rssiSf0, short rssiSf1, short rssiSf2,
            short rssiSf3, short rssiSf4, short rssiSf5, short rssiSf6,
            short rssiSf7, short rssiSf8, short rssiSf9, short info)
            :
            base(band, channel)
        {
            this.RssiSf0 = rssiSf0;
            this.RssiSf1 = rssiSf1;
            this.RssiSf2 = rssiSf2;
            this.RssiSf3 = rssiSf3;
            this.RssiSf4 = rssiSf4;
            this.RssiSf5 = rssiSf5;
            this.RssiSf6 = rssiSf6;
            this.RssiSf7 = rssiSf7;
            this.RssiSf8 = rssiSf8;
            this.RssiSf9 = rssiSf9;
            this.Info = info;
        }


        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXRssiResponse; }
        }

        public short RssiSf0
        {
            get { return rssiSf0; }
            set { rssiSf0 = value; }
        }

        public short RssiSf1
        {
            get { return rssiSf1; }
            set { rssiSf1 = value; }
        }

        public short RssiSf2
        {
            get { return rssiSf2; }
            set { rssiSf2 = value; }
        }

        public short RssiSf3
        {
            get { return rssiSf3; }
            set { rssiSf3 = value; }
        }

        public short RssiSf4
        {
            get { return rssiSf4; }
            set { rssiSf4 = value; }
        }

        public short RssiSf5
        {
            get { return rssiSf5; }
            set { rssiSf5 = value; }
        }

        public short RssiSf6
        {
            get { return rssiSf6; }
            set { rssiSf6 = value; }
        }

        public short RssiSf7
        {
            get { return rssiSf7; }
            set { rssiSf7 = value; }
        }

        public short RssiSf8
        {
            get { return rssiSf8; }
            set { rssiSf8 = value; }
        }

        public short RssiSf9
        {
            get { return rssiSf9; }
            set { rssiSf9 = value; }
        }
    }
}
