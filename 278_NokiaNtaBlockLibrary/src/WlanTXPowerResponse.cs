/*
 * Response reporting two detected WLAN TX power readings as signed 16-bit values, alongside the
 * status and info kept by ResponseSubBlock.
 */
using System;
using System.Xml.Serialization;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
    public sealed class WlanTXPowerResponse : ResponseSubBlock
    {
        private Int16 detectedPower;
        /// <summary>
        /// No constructor sets this second reading, so it stays 0 unless assigned through
        /// DetectedPower2nd.
        /// </summary>
        private Int16 detectedPower2nd;

        public WlanTXPowerResponse()
        {
        }

        /// <summary>
        /// Sets only the first reading; status and info keep the defaults of the parameterless base
        /// constructor.
        /// </summary>
        public WlanTXPowerResponse(Int16 detectedPower)
            :
            base()
        {
            this.DetectedPower = detectedPower;
        }

        public WlanTXPowerResponse(int status, int info)
            :
            base(status, info)
        { }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WlanTXPowerResponse; }
        }

        public Int16 DetectedPower
        {
            get { return detectedPower; }
            set { detectedPower = value; }
        }
        public Int16 DetectedPower2nd
        {
            get { return detectedPower2nd; }
            set { detectedPower2nd = value; }
        }
    }
}
