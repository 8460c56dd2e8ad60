/*
 * Converts between sub-block objects and their byte form, using two converter tables that callers
 * fill through the Add methods. Requests are keyed by SubBlockType and responses by the numeric id
 * in a sub-block's first two bytes. IsiSubblockToInfoBlock wraps unconverted bytes, unpacking a
 * text message and trailing data when the id is 0x0284.
 */
using Nokia.NtaBlockLibrary;
using System.Collections.Generic;
using System.IO;

namespace Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter
{
    public class IsiConverter
    {
        /// <summary>
        /// Both tables start empty, and lookups through their indexers throw KeyNotFoundException
        /// for keys that were never added.
        /// </summary>
        private readonly Dictionary<SubBlockType, INta2SubblockConverter> s_INta2SubblockConverterConverters;
        private readonly Dictionary<int, INta2ResponseSubblockConverter> s_INta2ResponseSubblocConverters;

        public IsiConverter()
        {
            s_INta2SubblockConverterConverters = new Dictionary<SubBlockType, INta2SubblockConverter>();
            s_INta2ResponseSubblocConverters = new Dictionary<int, INta2ResponseSubblockConverter>();
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Dictionary.Add throws on a key that already exists. Pairs earlier in the same call stay
        /// added.
        /// </summary>
        public void AddSubblockConverters(
            Dictionary<SubBlockType, INta2SubblockConverter> converters)
        {
            foreach (var keyValuePair in converters)
            {
                s_INta2SubblockConverterConverters.Add(keyValuePair.Key, keyValuePair.Value);
            }
        }

        public void AddResponseConverters(Dictionary<int, INta2ResponseSubblockConverter> converters)
        {
            foreach (var keyValuePair in converters)
            {
                s_INta2ResponseSubblocConverters.Add(keyValuePair.Key, keyValuePair.Value);
            }
        }

        public bool DoesItExistInSbRespConverters(int sbId)
        {
            return s_INta2ResponseSubblocConverters.ContainsKey(sbId);
        }

        public byte[] Block2Isi(SubBlock subBlock)
        {
            INta2SubblockConverter converter = s_INta2SubblockConverterConverters[subBlock.SubBlockType];
            return
                converter.ToIsiMessage(subBlock);
        }


        /// <summary>
        /// The id is read from bytes 0-1 as unsigned and must have been added through
        /// AddResponseConverters.
        /// </summary>
        public ResponseSubBlock IsiSubblockToBlockrespose(byte[] bytes)
        {
            ushort subblockType = HelperFunctions.UMsLsToWord(bytes[0], bytes[1]);
            return s_INta2ResponseSubblocConverters[subblockType]
                .ToResponseSublock(bytes);
        }

        /// <summary>
        /// The numberOfSbs and information arguments are used as given only outside the 0x0284
        /// branch, where the whole sbData becomes the block's data.
        /// </summary>
        public InformationSubBlock IsiSubblockToInfoBlock(ushort numberOfSbs, byte[] sbData, string information)
        {
            InformationSubBlock informationMessage = new InformationSubBlock();
            var sbMessageDataLen = 0;

            // Layout: bytes 2-3 are the full length, 4-5 the sub-block count (replacing
            // numberOfSbs), and 6-7 the text length, with the text from offset 8. Trailing NUL
            // characters are trimmed from the text.
            if (HelperFunctions.MsLsToWord(sbData[0], sbData[1]) == 0x0284) //PNS_EXTENDED_DATA
            {
                if (sbData.Length < 8)
                {
                    throw new InvalidDataException("IsiConverter: SubBlock data too short.");
                }
                sbMessageDataLen = 2;
                var tmpSbMessageFullLen = (ushort)HelperFunctions.MsLsToWord(sbData[sbMessageDataLen],
                    sbData[sbMessageDataLen + 1]);
                sbMessageDataLen += 2;
                numberOfSbs = (ushort)HelperFunctions.MsLsToWord(sbData[sbMessageDataLen],
                    sbData[sbMessageDataLen + 1]);
                sbMessageDataLen += 2;
                var tmpSbMessageLen = (ushort)HelperFunctions.MsLsToWord(sbData[sbMessageDataLen],
                    sbData[sbMessageDataLen + 1]);
                sbMessageDataLen += 2;
                if (tmpSbMessageLen > sbData.Length - sbMessageDataLen)
                {
                    throw new InvalidDataException("IsiConverter: SubBlock message length exceeds data length.");
                }
                var sbMessageDataAsByteArr = new byte[tmpSbMessageLen];
                System.Buffer.BlockCopy(sbData, sbMessageDataLen, sbMessageDataAsByteArr, 0, tmpSbMessageLen);
                information = HelperFunctions.ByteArrayToString(sbMessageDataAsByteArr);
                char[] charsToTrim = { '\0' };
                information = information.Trim(charsToTrim);

                byte[] tmpRestoftheData = new byte[0];
                if (numberOfSbs > 0)
                {
                    // count padding
                    int tmpPadding = (4 - tmpSbMessageLen % 4) % 4;
                    // The text is padded to a multiple of 4. Example: a text length of 5 gives
                    // padding 3, so the offset moves from 8 to 16; a full length of 24 then copies
                    // 8 trailing bytes.
                    sbMessageDataLen += (tmpPadding + tmpSbMessageLen);

                    // The full length must lie between the computed offset and the array length,
                    // or InvalidDataException is thrown. With a count of 0 the trailing data stays
                    // empty.
                    if (tmpSbMessageFullLen < sbMessageDataLen || tmpSbMessageFullLen > sbData.Length)
                    {
                        throw new InvalidDataException("IsiConverter: SubBlock full length does not match data length.");
                    }

                    tmpRestoftheData = new byte[tmpSbMessageFullLen - sbMessageDataLen];
                    System.Buffer.BlockCopy(sbData, sbMessageDataLen, tmpRestoftheData, 0,
                        tmpSbMessageFullLen - sbMessageDataLen);
                }
                informationMessage = new InformationSubBlock(numberOfSbs, (ushort)information.Length, information, tmpRestoftheData);
            }
            else
            {
                informationMessage = new InformationSubBlock(numberOfSbs, (ushort)information.Length, information, sbData);
            }
            return informationMessage;
        }
    }
}
