using System.Collections.Generic;
using System.Linq;
using Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter;
using Nokia.Marvin.Media;
using Nokia.NtaBlockLibrary;
using Xunit;

namespace BraretixAdaptation.Tests
{
    public class Nta2ConversionTests
    {
        [Fact]
        public void WcdmaRssiRequestGoesOutAsItsSubBlockAndTheResponseComesBackAsABlock()
        {
            var converter = new IsiConverter();
            converter.AddSubblockConverters(new Dictionary<SubBlockType, INta2SubblockConverter>
            {
                { SubBlockType.WcdmaRXRssiRequest, new WcdmaRXRssiRequestConversion() },
            });
            converter.AddResponseConverters(new Dictionary<int, INta2ResponseSubblockConverter>
            {
                { (int)WcdmaPdsSubblockId.WCDMA_RX_RSSI_RESP, new WcdmaRxRssiResponseConversion() },
            });
            var request = new WcdmaRXRssiRequest
            {
                RFBand = WcdmaBand.band_II, Channel = "9800", RFSignalPath = RFSignalPath.DiversityPath,
                Duration = 10, IQSelect = IQSelect.IQ, ExpectedLevel = -0x3C00,
            };

            byte[] bytes = converter.Block2Isi(request);
            ushort id = (ushort)WcdmaPdsSubblockId.WCDMA_RX_RSSI_RESP;
            var response = (WcdmaRXRssiResponse)converter.IsiSubblockToBlockrespose(new byte[]
            {
                (byte)(id >> 8), (byte)id, 0, 14, 0, 0, 0, 0, 0, 1, 0x26, 0x48, 0xC4, 0x80,
            });

            Assert.Equal(new byte[] { 0, 16, 0, 1, 0x26, 0x48, 0, 1, 0, 10, 0, 3, 0xC4, 0x00 }, bytes.Skip(2));
            Assert.Equal(WcdmaBand.band_II, response.RFBand);
            Assert.Equal((ushort)9800, response.Channel);
            Assert.Equal(unchecked((short)0xC480), response.RSSIValue);
        }

        [Fact]
        public void TxRequestsBuiltFromSpreadsheetTextGoOutWithTheirBandChannelAndSteps()
        {
            var words = new ushort[] { 1 };
            var dbm = new LteTXDbmRequest("band_VII", "3100", "SF0", "QPSK", 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
            var dac = new LteTXDacRequest("band_VII", "3100", "SF0", 0, 1, 0, 0, "QPSK", 1,
                words, words, words, words, words, words, words, words, words, words);
            byte[] cdma = new Cdma2kTxDacRequestConversion().ToIsiMessage(
                new Cdma2kTXDacRequest(Cdma2kBand.BC1, "384", 4, Cdma2kRadio.RC1, 100, new short[] { 0x100, -1 }));

            // Band 6 (band_VII) and channel 3100 right after the header.
            Assert.Equal(new byte[] { 0, 6, 0x0C, 0x1C }, new LteTxDbmRequestConversion().ToIsiMessage(dbm).Skip(4).Take(4));
            Assert.Equal(new byte[] { 0, 6, 0x0C, 0x1C }, new LteTxDacRequestConversion().ToIsiMessage(dac).Skip(4).Take(4));
            Assert.Equal(new byte[] { 0, 2 }, cdma.Skip(16).Take(2));
            Assert.Equal(new byte[] { 1, 0, 0xFF, 0xFF }, cdma.Skip(20).Take(4));
        }

        [Fact]
        public void LtetddIqResponsePutsTheSamplesOfEachRequestedSubframeInItsList()
        {
            ushort id = (ushort)IsiProtocolDefinitions.LTETDD_RX_IQ_RESP;
            // Subframes 0 and 2, I samples only, four samples: two for each subframe.
            var response = (LtetddRXIqResponse)new LtetddRXIqResponseConversion().ToResponseSublock(new byte[]
            {
                (byte)(id >> 8), (byte)id, 0, 26, 0, 0, 0, 0, 0, 1, 0x26, 0x48, 0, 0x05, 0, 1, 0, 4,
                0, 1, 0, 2, 0, 3, 0, 4,
            });

            Assert.Equal(new short[] { 1, 2 }, response.ItemsSf0);
            Assert.Empty(response.ItemsSf1);
            Assert.Equal(new short[] { 3, 4 }, response.ItemsSf2);
            Assert.Empty(response.ItemsQf0);
        }

        [Fact]
        public void ExtendedDataInformationKeepsTheNestedSubBlocksAfterThePaddedText()
        {
            // Text "Hello" (5 bytes) is padded with 3 bytes to a 4-byte boundary; one nested
            // sub-block of 4 bytes follows.
            byte[] sbData =
            {
                0x02, 0x84, 0, 20, 0, 1, 0, 5, (byte)'H', (byte)'e', (byte)'l', (byte)'l', (byte)'o', 0, 0, 0,
                0x12, 0x34, 0, 4,
            };

            InformationSubBlock info = new IsiConverter().IsiSubblockToInfoBlock(0, sbData, string.Empty);

            Assert.Equal("Hello", info.Information);
            Assert.Equal(new byte[] { 0x12, 0x34, 0, 4 }, info.Data);
        }
    }
}
