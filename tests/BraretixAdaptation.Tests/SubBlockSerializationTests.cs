using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Nokia.NtaBlockLibrary;
using Xunit;

namespace BraretixAdaptation.Tests
{
    /// <summary>
    /// Sub blocks sent with binary serialization come back on the other side with the values they were sent with.
    /// </summary>
    public class SubBlockSerializationTests
    {
        [Fact]
        public void GsmCallInitRequestKeepsItsBandChannelDirectionLevelAndCodesThroughBinarySerialization()
        {
            var request = new GsmCallInitRequest(GsmBand.GSM1800, "600", GsmCallInitRequest.CallDurationType.MS, -0x3C00, 244, 5, 1000000123);

            var copy = (GsmCallInitRequest)RoundTrip(request);

            Assert.Equal(GsmBand.GSM1800, copy.RFBand);
            Assert.Equal("600", copy.BcchChannel);
            Assert.Equal(GsmCallInitRequest.CallDurationType.MS, copy.CallDirection);
            Assert.Equal(-0x3C00, copy.RxDownlinkLevel);
            Assert.Equal(244, copy.MCC);
            Assert.Equal(5, copy.MNC);
            Assert.Equal(1000000123UL, copy.IMSI);
        }

        [Fact]
        public void TdscdmaTxAlignRequestKeepsItsDurationAndPatternThroughBinarySerialization()
        {
            var request = new TdscdmaTXAlignRequest(TdScdmaBand.band_II, "10100", 250, 3);

            var copy = (TdscdmaTXAlignRequest)RoundTrip(request);

            Assert.Equal(TdScdmaBand.band_II, copy.RFBand);
            Assert.Equal("10100", copy.Channel);
            Assert.Equal(250, copy.Duration);
            Assert.Equal(3, copy.ConfigPattern);
        }

        private static object RoundTrip(SubBlock block)
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, block);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }
    }
}
