/*
 * Holds the trigger settings for GPS signal-based time synchronization: samples per FFT, number of
 * FFTs, a Q8 trigger level and a timeout. Sample and integration counts start at 32 and 10, and
 * their setters reject zero, so values set through properties stay in 1 to 255. Binary
 * serialization writes all four fields by key in GetObjectData and reads them back in the private
 * deserialization constructor, which assigns fields directly.
 */
using System;
using Nokia.NtaBlockLibrary.UISupport;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Configures signal trigger level and averaging for signal based time synchronization.
    /// </summary>
    [Serializable] // required for binary serialization for SubBlock transmission
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GpsRXTriggerRequest : SubBlock, ISerializable
    {
        public GpsRXTriggerRequest()
        {
        }

        /// <summary>
        /// Private, so only code inside this class can use it. It goes through the property
        /// setters, so a zero sample or integration count throws here as well.
        /// </summary>
        private GpsRXTriggerRequest(
            byte sampleCount,
            byte integrationCount,
            short triggerLevel,
            ushort timeOut)
        {
            SampleCount = sampleCount;
            IntegrationCount = integrationCount;
            TriggerLevel = triggerLevel;
            Timeout = timeOut;
        }

        #region Properties
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GpsRXTriggerRequest; }
        }

        [Description("Sample count per FFT in multiples of 1000.\r\n" + "\n" + "Range [1-255], default value is 32")]
        [PropertyOrder(1)]
        public byte SampleCount
        {
            get
            {
                return sampleCount;
            }
            set
            {
                // A byte cannot exceed 255, so zero is the only value this check has to refuse.
                // The field keeps its old value when the setter throws.
                if (value == 0)
                {
                    throw new NotSupportedException("Sample count needs to be between 1 to 255");
                }
                sampleCount = value;
            }
        }

        [Description("Amount of FFT " + "\r\n" + "\n" + "Range [1-255], default value is 10")]
        [PropertyOrder(2)]
        public byte IntegrationCount
        {
            get
            {
                return integrationCount;
            }
            set
            {
                if (value == 0)
                {
                    throw new NotSupportedException("Integration count needs to be between 1 to 255");
                }
                integrationCount = value;
            }
        }

        /// <summary>
        /// Q8 fixed point: the dBm value is the raw short divided by 256, so -2560 means -10 dBm
        /// and 1 means about 0.0039 dBm.
        /// </summary>
        [PropertyOrder(3)]
        [Description("Trigger Level [dBm]\r\n" + "\n" + "Interpreted value = Value (Q8)\r\n" + "Available Range: [-128; 127.996] dBm\r\n" + "Resolution:  1/256 dBm/bit")]
        [System.ComponentModel.TypeConverter(typeof(Q8dBmTypeConverter))]
        public short TriggerLevel
        {
            get { return triggerLevel; }
            set { triggerLevel = value; }
        }

        [PropertyOrder(4)]
        [Description("Time for block execution [ms]\r\n" + "\n" + "Range: [0; 65535] ms")]
        public ushort Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Re-implements ISerializable.GetObjectData because the class lists the interface again.
        /// Base state goes first, then the four fields under names the deserialization constructor
        /// must match.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("triggerLevel", triggerLevel);
            info.AddValue("timeout", timeout);
            info.AddValue("sampleCount", sampleCount);
            info.AddValue("integrationCount", integrationCount);
        }

        /// <summary>
        /// Reads fields straight from the stream, so the zero checks in the setters do not apply to
        /// deserialized values.
        /// </summary>
        private GpsRXTriggerRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            triggerLevel = info.GetInt16("triggerLevel");
            timeout = info.GetUInt16("timeout");
            sampleCount = info.GetByte("sampleCount");
            integrationCount = info.GetByte("integrationCount");
        }

        #endregion

        private short triggerLevel;
        private ushort timeout;
        private byte sampleCount = 32;
        private byte integrationCount = 10;
    }
}
