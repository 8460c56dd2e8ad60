using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using Nokia.Fuse.Messages;
using System.Globalization;
using System.IO;

namespace Nokia.Braretix
{
    /// <summary>
    /// This class holds helper functions.
    /// </summary>
    [CLSCompliantAttribute(false) ]
    public class HelperFunctions
    {
        /// <summary>
        /// Length of the PhoNet header with the receiver and sender objects: the index in the
        /// message where its Data block starts.
        /// </summary>
        public const int COMMON_HEADER_SIZE = 8;

        public delegate void AppendTraceTextCallBackDelegate(string text);
        private static AppendTraceTextCallBackDelegate traceTextCallBack = null;

        /// <summary>
        /// Converts Fast Trace hex message to byte array data.
        /// </summary>
        /// <param name="fastTraceMsg"></param>
        /// <returns>Message data</returns>
        static public byte[] FastTraceHexMsgToHex(string fastTraceMsg)
        {
            // Valid Fast trace hex is 22,00,00,00,58,00,01,01,07,02,02,00,00,20,30,34,33
            string[] split = fastTraceMsg.Split(new char[] { ',' });

            string all = "";
            foreach (string s in split)
            {
                all += s;
            }
            // Every byte needs exactly two hex digits after joining. An odd total cannot be split
            // into pairs.
            if (all.Length % 2 != 0)
            {
                throw new ArgumentException("String can not have odd number of digits: {0}", all);
            }

            byte[] data = new byte[all.Length / 2];

            for (int index = 0; index < data.Length; index++)
            {
                string byteValue = all.Substring(index * 2, 2);
                // Invariant culture keeps hex parsing independent of the machine locale. A pair
                // that is not hex makes byte.Parse throw a FormatException.
                data[index] = byte.Parse(byteValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                // Auto PN change
                if (index == 0 && data[index] != 0x00)
                {
                    data[index] = 0x00;
                }
                if (index == 7 && data[index] != 0x00)
                {
                    data[index] = 0x00;
                }
                if (index == 8 && data[index] != 0x00)
                {
                    data[index] = 0x00;
                }
            }
            return data;
        }

        /// <summary>
        /// Converts Fast Trace hex message to byte array data.
        /// </summary>
        /// <param name="fastTraceMsg"></param>
        /// <returns>Message data</returns>
        static public byte[] FastTraceSubBlockMsgToHex(string fastTraceMsg)
        {
            // Valid Fast trace hex is 22,00,00,00,58,00,01,01,07,02,02,00,00,20,30,34,33
            string[] split = fastTraceMsg.Split(new char[] { ',' });

            string all = "";
            foreach (string s in split)
            {
                all += s;
            }
            if (all.Length % 2 != 0)
            {
                throw new ArgumentException("String can not have odd number of digits: {0}", all);
            }

            byte[] data = new byte[all.Length / 2];

            for (int index = 0; index < data.Length; index++)
            {
                string byteValue = all.Substring(index * 2, 2);
                data[index] = byte.Parse(byteValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return data;
        }

        /// <summary>
        /// Converts Most Significant and Less Significant Byte to Word
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="ls"></param>
        /// <returns>Short</returns>
        static public short MsLsToWord(byte ms, byte ls)
        {
            return (short)((ms << 8) | ls);
        }

        /// <summary>
        /// Converts Most Significant and Less Significant Byte to Word
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="ls"></param>
        /// <returns>UShort</returns>
        static public ushort UMsLsToWord(byte ms, byte ls)
        {
            return (ushort)((ms << 8) | ls);
        }

        /// <summary>
        /// Returns MS byte of a word
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Most Significant byte of word</returns>
        static public byte MsOfWord(short value)
        {
            return (byte)((value >> 8) & 0xFF);
        }

        /// <summary>
        /// Returns MS byte of a word
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Most Significant byte of word</returns>
        static public byte MsOfWord(ushort value)
        {
            return (byte)((value / 0x100));
        }

        /// <summary>
        /// Returns LS byte of a word
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Least Significant byte of word</returns>
        static public byte LsOfWord(short value)
        {
            return (byte)(value);
        }

        /// <summary>
        /// Returns LS byte of a word
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Least Significant byte of word</returns>
        static public byte LsOfWord(ushort value)
        {
            return (byte)(value);
        }

        /// <summary>
        /// Function accepts 4-byte value and returns byte form of value between 4-7 bytes.
        /// </summary>
        /// <param name="f">Value to analyze.</param>
        /// <returns>Returns HiByte.</returns>
        static public byte HiByteOfDWord(uint f)
        {
            return (byte)((f / 0x1000000) & 0xFF);
        }

        /// <summary>
        /// Function accepts 4-byte value and returns byte form of value between 2-3 bytes.
        /// </summary>
        /// <param name="f">Value to analyze.</param>
        /// <returns>Returns HMid byte of a DWord.</returns>
        static public byte HMidByteOfDWord(uint f)
        {
            return (byte)((f / 0x10000) & 0xFF);
        }

        /// <summary>
        /// Function accepts 4-byte value and returns byte form of value between 1-2 bytes.
        /// </summary>
        /// <param name="f">Value to analyze.</param>
        /// <returns>Returns LMid byte of a DWord.</returns>
        static public byte LMidByteOfDWord(uint f)
        {
            return (byte)((f / 0x100) & 0xFF);
        }

        /// <summary>
        /// Function accepts 4-byte value and returns byte form of value between 0-1 bytes.
        /// </summary>
        /// <param name="f">Value to analyze.</param>
        /// <returns>Returns Lo or LS byte of a DWord.</returns>
        static public byte LoByteOfDWord(uint f)
        {
            return (byte)(f & 0xFF);
        }
        
        /// <summary>
        /// Converts four bytes to Int32
        /// Big-endian!
        /// </summary>
        /// HighByte
        /// <param name="hiByte"></param>
        /// HighMidByte
        /// <param name="hMidByte"></param>
        /// LowMidByte
        /// <param name="lMidByte"></param>
        /// LowByte
        /// <param name="lowByte"></param>
        /// <returns>Byte</returns>
        static public Int32 fourBytesToInt32(byte hiByte, byte hMidByte, byte lMidByte, byte lowByte)
        {
            // LowByte and 255 = Lowest 8 bits of return value(LowByte bits)
            // LowMidByte and 65280 = 8 bits from 9 to 16(LowMidByte bits)
            // HighMidByte and 16711680 = 8 bits from 17 to 24(HighMidByte bits)
            // HighByte and 4278190080 = 8 bits from 25 to 32(High Byte bits)
            Int32 returnValue = (Int32)((255 & lowByte) | (65280 & (lMidByte << 8)) | (16711680 & (hMidByte << 16)) | (4278190080 & (hiByte << 24)));
            return returnValue;
        }

        /// <summary>
        /// Converts four bytes to UInt32
        /// Big-endian!
        /// </summary>
        /// HighByte
        /// <param name="hiByte"></param>
        /// HighMidByte
        /// <param name="hMidByte"></param>
        /// LowMidByte
        /// <param name="lMidByte"></param>
        /// LowByte
        /// <param name="lowByte"></param>
        /// <returns>Byte</returns>
        static public UInt32 fourBytesToUInt32(byte hiByte, byte hMidByte, byte lMidByte, byte lowByte)
        {
            // Each byte is widened to UInt32 before shifting, so a hiByte of 0x80 or above yields
            // a large positive value rather than a negative one.
            UInt32 returnValue = (UInt32)((255 & lowByte) | 
                                 (65280 & (((UInt32)lMidByte) << 8)) | 
                                 (16711680 & (((UInt32)hMidByte) << 16)) | 
                                 (4278190080 & (((UInt32)hiByte) << 24)));
            return returnValue;
        }

        /// <summary>
        /// Converts two bytes to Int16
        /// </summary>
        /// HighByte
        /// <param name="hiByte"></param>
        /// LowByte
        /// <param name="lowByte"></param>
        /// <returns></returns>
        static public Int16 twoBytesToInt16(byte hiByte, byte lowByte)
        {
            // Example: (0xFF, 0xFE) gives -2, because the high bit lands in the sign bit.
            Int16 returnValue = (Int16)((255 & lowByte) | (65280 & (hiByte << 8)));
            return returnValue;
        }

        /// <summary>
        /// Converts two bytes to UInt16
        /// </summary>
        /// HighByte
        /// <param name="hiByte"></param>
        /// LowByte
        /// <param name="lowByte"></param>
        /// <returns></returns>
        static public UInt16 twoBytesToUInt16(byte hiByte, byte lowByte)
        {
            UInt16 returnValue = (UInt16)((255 & lowByte) | (65280 & (hiByte << 8)));
            return returnValue;
        }

        /// <summary>
        /// Swaps the byte order of the value
        /// Big-/Little-endian conversion
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Byte-swapped value</returns>
        static public Int16 SwapByteOrder(Int16 value)
        {
            UInt16 uvalue = (UInt16)value;
            UInt16 swapped = (UInt16)((255 & (uvalue >> 8)) | (65280 & (uvalue << 8)));
            return (Int16)swapped;
        }

        /// <summary>
        /// Swaps the byte order of the value
        /// Big-/Little-endian conversion
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Byte-swapped value</returns>
        static public UInt16 SwapByteOrder(UInt16 uvalue)
        {
            UInt16 swapped = (UInt16)((255 & (uvalue >> 8)) | (65280 & (uvalue << 8)));
            return swapped;
        }

        /// <summary>
        /// Swaps the byte order of the value
        /// Big-/Little-endian conversion
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Byte-swapped value</returns>
        static public Int32 SwapByteOrder(Int32 value)
        {
            UInt32 uvalue = (UInt32)value;
            UInt32 swapped = (255 & (uvalue >> 24)) | (65280 & (uvalue >> 8)) | (16711680 & (uvalue << 8)) | (4278190080 & (uvalue << 24));
            return (Int32)swapped;
        }

        /// <summary>
        /// Swaps the byte order of the value
        /// Big-/Little-endian conversion
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Byte-swapped value</returns>
        static public UInt32 SwapByteOrder(UInt32 uvalue)
        {
            UInt32 swapped = (255 & (uvalue >> 24)) | (65280 & (uvalue >> 8)) | (16711680 & (uvalue << 8)) | (4278190080 & (uvalue << 24));
            return swapped;
        }

        /// <summary>
        /// Converts Most Significant byte and Modem ID to Short Buffer(SbId).
        /// </summary>
        /// <param name="modemId">ModemId with range 0..3</param>
        /// <param name="value">Value to convert.</param>
        /// <returns>SbId i.e. Short Buffer Id</returns>
        static public byte MsOfWordAndModemIdToSbId(int modemId, int value)
        {
            if (modemId > 3 || modemId < 0)
            {
                throw new InvalidDataException("Modem ID value must be 0,1,2 or 3, this was out of limits");
            }
            UInt32 tmp = (UInt32)value;
            byte value_1 = (byte)(tmp / 0x100);
            UInt32 tmp2 = (UInt32)modemId;
            byte value_2 = (byte)tmp2;

            value_1 += value_2;

            return value_1;
        }
        
        /// <summary>
        /// Set all Isi Data to Console &amp; Return the Isi Data
        /// </summary>
        static public String IsiMsgtoConsole(IsiMessage tempMSG, Boolean request)
        {
            String output = String.Empty;
            if (request)
            {
                Console.WriteLine("Request MSG: ");
                output += "Request MSG: ";
            }
            else
            {
                Console.WriteLine("Response MSG: ");
                output += "Response MSG: ";
            }

            Boolean firstStep = true;
            if (tempMSG == null)
            {
                output += "(ISI message was NULL)";
                return output;
            }
            byte[] Rdata = tempMSG.Contents;

            for (int i = 0; i < Rdata.Length; i++)
            {
                byte data = Rdata[i];
                if (!firstStep)
                {
                    Console.Write(",");
                    output += ",";
                }
                firstStep = false;

                // The "x" format adds no padding, so 0x05 prints as "5" and 0xAB as "ab". Bytes
                // are therefore separated by commas only, not by fixed width.
                Console.Write(String.Format("{0:x}", data));
                output += String.Format("{0:x}", data);
            }

            Console.WriteLine(String.Empty);

            return output;
        }

        /// <summary>
        /// Returns a struct of byte-array.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        static public Object BytesToStruct(byte[] bytes, int offSet, Boolean isBig, System.Type type)
        {
            if (isBig)
            {
                return BytesToStructBigEndian(bytes, offSet, type);
            }
            else
                return BytesToStructLittleEndian(bytes, offSet, type);
        }

        static private Object BytesToStructLittleEndian(byte[] bytes, Type type)
        {
            return BytesToStructLittleEndian(bytes, 0, type);
        }

        static private Object BytesToStructLittleEndian(byte[] bytes, int offSet, Type type)
        {
            // The size check compares against the full array length. The copy from offSet then
            // throws if fewer than size bytes remain after it.
            int size = Marshal.SizeOf(type);
            if (size > bytes.Length) return null;
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Object obj = null;
            try
            {
                Marshal.Copy(bytes, offSet, ptr, size);
                obj = Marshal.PtrToStructure(ptr, type);

            }
            catch (Exception e)
            {
                // Any marshalling failure is rethrown as a plain Exception carrying only the
                // original message, so the original exception type is not kept.
                throw new Exception(e.Message);
            }
            finally
            {
                // Unmanaged memory is freed on both the success path and the failure path.
                Marshal.FreeHGlobal(ptr);
            }
            return obj;
        }

        static private Object BytesToStructBigEndian(byte[] bytes, Type type)
        {
            return BytesToStructBigEndian(bytes, 0, type);
        }
        /// <summary>
        /// Assumes that 'type' implements ordered layout, e.g. [StructLayout(LayoutKind.Sequential)].
        /// 
        /// If struct was allocated by 'C' program then byte array to struct conversion causes problems in Big Endian machines.
        /// All two- or four-byte values are little endian. To overcome this issue use this method of conversion between bytearray &amp; struct.
        /// 
        /// 
        /// Use Array.Reverse() when parameter is two- or four-byte value. 
        /// Use strings in byte arrays in value[] parameters of struct. Array variables do not work.
        /// 
        /// </summary>
        static private Object BytesToStructBigEndian(byte[] bytes, int offSet, Type type)
        {
            int size = Marshal.SizeOf(type);
            if (size > bytes.Length) return null;
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Object obj = null;
            
            // To avoid changing the content of 'bytes' awfully, copy its content to new array 'byteArray'.
            byte[] byteArray = (byte[])bytes.Clone();

            int start = offSet;

            // The fields are first read from the bytes as they came, so that string lengths are
            // known before any value is reversed.
            Marshal.Copy(bytes, offSet, ptr, size);
            obj = Marshal.PtrToStructure(ptr, type);

            Object fieldValue;
            // Walks the public fields in declaration order and advances start by each field's
            // size. Byte-array fields advance by their length and strings by their UTF-8 length;
            // neither is reversed. Every other field is reversed in place as one big-endian value.
            foreach (System.Reflection.FieldInfo field in type.GetFields())
            {
                fieldValue = field.GetValue(obj);
                TypeCode typeCode = Type.GetTypeCode(fieldValue.GetType());

                if (typeCode == TypeCode.Object)
                {
                    start += ((byte[])fieldValue).Length;
                }
                else if (typeCode == TypeCode.String)
                {
                    UTF8Encoding encoder = new UTF8Encoding();
                    start += encoder.GetBytes((String)fieldValue).Length;
                }
                else
                {
                    Array.Reverse(byteArray, start, Marshal.SizeOf(fieldValue));
                    start += Marshal.SizeOf(fieldValue);
                }
            }

            try
            {
                // Copies from the original offset, because start has only been used to locate the
                // fields.
                Marshal.Copy(byteArray, offSet, ptr, size);
                obj = Marshal.PtrToStructure(ptr, type);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }

            return obj;
        }

        /// <summary>
        /// Converting struct to byte array.
        /// </summary>
        /// <param name="structObj"></param>
        /// <param name="isBig"></param>
        /// <returns>byte[]</returns>
        static public byte[] StructToBytes(Object structObj, bool isBig)
        {
            if (isBig)
            {
                return StructToBytesBigEndian(structObj);
            }
            else 
                return StructToBytesLittleEndian(structObj);
        }

        static private byte[] StructToBytesLittleEndian(Object structObj)
        {
            Int32 size = Marshal.SizeOf(structObj);
            byte[] bytes = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                // fDeleteOld is false because the buffer is freshly allocated and holds no earlier
                // structure.
                Marshal.StructureToPtr(structObj, ptr, false);
                Marshal.Copy(ptr, bytes, 0, size);
            }
            catch 
            {
                throw;
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return bytes;
        }

        /// <summary>
        /// Converts struct to byte[].
        /// 
        /// Note: Byte[] variables do not work; use strings in byte arrays.
        /// </summary>
        static private byte[] StructToBytesBigEndian(Object structObj)
        {
            Type type = structObj.GetType();
            int pointer = 0;
            byte[] bytes = new byte[Marshal.SizeOf(structObj)];
            try
            {
                object fieldValue;
                TypeCode typeCode;
                byte[] byteValue;

                // Fields are written at a running pointer in declaration order. This assumes the
                // struct layout has no padding between fields.
                foreach (System.Reflection.FieldInfo field in type.GetFields())
                {
                    fieldValue = field.GetValue(structObj);
                    typeCode = Type.GetTypeCode(fieldValue.GetType());

                    // All two-or-four-byte types have to be reversed, otherwise conversion 
                    // is made in little endian order even though we want to have big endian order.
                    switch (typeCode)
                    {
                        case TypeCode.Single:
                            byteValue = BitConverter.GetBytes((float)fieldValue);
                            Array.Reverse(byteValue);
                            Array.Copy(byteValue, 0, bytes, pointer, 4);
                            break;
                        case TypeCode.Int32:
                            byteValue = BitConverter.GetBytes((Int32)fieldValue);
                            Array.Reverse(byteValue);
                            Array.Copy(byteValue, 0, bytes, pointer, 4);
                            break;
                        case TypeCode.UInt32:
                            byteValue = BitConverter.GetBytes((UInt32)fieldValue);
                            Array.Reverse(byteValue);
                            Array.Copy(byteValue, 0, bytes, pointer, 4);
                            break;
                        case TypeCode.Int16:
                            byteValue = BitConverter.GetBytes((Int16)fieldValue);
                            Array.Reverse(byteValue);
                            Array.Copy(byteValue, 0, bytes, pointer, 2);
                            break;
                        case TypeCode.UInt16:
                            byteValue = BitConverter.GetBytes((UInt16)fieldValue);
                            Array.Reverse(byteValue);
                            Array.Copy(byteValue, 0, bytes, pointer, 2);
                            break;
                        case TypeCode.Int64:
                            byteValue = BitConverter.GetBytes((Int64)fieldValue);
                            Array.Reverse(byteValue);
                            Array.Copy(byteValue, 0, bytes, pointer, 8);
                            break;
                        case TypeCode.UInt64:
                            byteValue = BitConverter.GetBytes((UInt64)fieldValue);
                            Array.Reverse(byteValue);
                            Array.Copy(byteValue, 0, bytes, pointer, 8);
                            break;
                        case TypeCode.Double:
                            byteValue = BitConverter.GetBytes((Double)fieldValue);
                            Array.Reverse(byteValue);
                            Array.Copy(byteValue, 0, bytes, pointer, 8);
                            break;
                        case TypeCode.Byte:
                            bytes[pointer] = (Byte)fieldValue;
                            break;
                    }


                    // Any TypeCode.Object field is cast to byte[]. Its length, not Marshal.SizeOf,
                    // decides how far the pointer moves.
                    if (typeCode == TypeCode.Object)
                    {
                        int size = ((byte[])fieldValue).Length;
                        Array.Copy((byte[])fieldValue, 0, bytes, pointer, size);
                        pointer += size;
                    }
                    else
                    {
                        pointer += Marshal.SizeOf(fieldValue);
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return bytes;
        }
        
        /// <summary>
        /// Control function for common messages.
        /// </summary>
        /// <param name="tempMsg">ISI message to analyze.</param>
        /// <returns>Returns boolean if message has common header.</returns>
        static public Boolean IsThisCommonMsg(IsiMessage tempMsg)
        {
            Console.WriteLine("Is this common message?");
            if (tempMsg.MessageId == 0xF0) //F0 = 240
            {
                Console.WriteLine("Yes, it is.");
                AppendTraceText("Common message received:" + tempMsg.MessageId);
                return true;
            }
            Console.WriteLine("No, it's not.");
            return false;
        }

        /// <summary>
        /// Returns boolean if current isi message is authentication required.
        /// </summary>
        /// <returns>True - false</returns>
        static public Boolean IsThisCommonAuthMsg(IsiMessage tempMsg)
        {
            Console.WriteLine("Is this common Authentication required message?");
            // Data[2] is read only when the id is 0xF0, because && stops evaluating on the first
            // false.
            if (tempMsg.MessageId == 0xF0 && tempMsg.Data[2] == 0x17) //F0 = 240 , 0x17 = 23 = Auth required
            {
                Console.WriteLine("Yes, it is.");
                AppendTraceText("Autentication required message received:" + tempMsg.MessageId);
                return true;
            }

            Console.WriteLine("No, it's not.");
            return false;
        }

        /// <summary>
        /// Handles common message.
        /// </summary>
        /// <param name="tempMsg">ISI message</param>
        /// <returns>Common message</returns>
        static public CommonMsg CommonMessage (IsiMessage tempMsg)
        {
            CommonMsg commonMsg = new CommonMsg();
            commonMsg.EntityNotReachable = false;
            commonMsg.ServiceNotIdentified = false;
            commonMsg.ServerVersionResponse = false;
            commonMsg.versionX = 0x00;
            commonMsg.versionY = 0x00;
            commonMsg.versionZ = 0x00;

            int index = 0;
            switch ((CommmonMsgType)tempMsg.IsiData[index])
            {
                case CommmonMsgType.ServNotIdent:
                    {
                        Console.WriteLine("Case: CommmonMsgType.ServNotIdent ");
                        commonMsg.ServiceNotIdentified = true;
                    };
                    break;
                case CommmonMsgType.EntNotReac:
                    {
                        Console.WriteLine("Case: CommmonMsgType.EntNotReac ");
                        commonMsg.EntityNotReachable = true;
                    };
                    break;
                case CommmonMsgType.ServerVersion:
                    {
                        Console.WriteLine("Case: CommmonMsgType.ServerVersion ");
                        commonMsg.ServerVersionResponse = true;
                        // The version bytes arrive in the order Z, Y, X.
                        index++;
                        commonMsg.versionZ = tempMsg.IsiData[index];
                        Console.WriteLine("versionZ: "  + commonMsg.versionZ);
                        index++;
                        commonMsg.versionY = tempMsg.IsiData[index];
                        Console.WriteLine("versionY: " + commonMsg.versionY);
                        index++;
                        commonMsg.versionX = tempMsg.IsiData[index];
                        Console.WriteLine("versionX: " + commonMsg.versionX);
                        index++;
                        DateTime date = new DateTime(2000 + tempMsg.IsiData[index], tempMsg.IsiData[index + 1], tempMsg.IsiData[index + 2]);
                        commonMsg.releaseDate = date;
                        Console.WriteLine("Date: " + date);
                        index += 3;
                        // A length byte comes before the comment. Each comment byte is widened to
                        // a char, with no UTF-8 decoding.
                        Int32 stringLenght = tempMsg.IsiData[index];
                        Console.WriteLine("Version lenght: " + stringLenght);
                        char[] tempC = new char[stringLenght];
                        index++;
                        for (int i = 0; i < stringLenght; i++)
                        {
                            tempC[i] = (char)tempMsg.IsiData[index + i];
                        }
                        commonMsg.versionComment = new String(tempC);
                    };
                    break;
                default:
                    //Invalid common message type
                    throw new InvalidDataException("Common message was not strutured correct way!");
            }
            
            return commonMsg;
        }

        /// <summary>
        /// Converts String to byte array
        /// </summary>
        /// <param name="str"></param>
        /// <returns>byte[]</returns>
        static public byte[] StrToByteArray(String str) {
            // A null str makes GetBytes throw ArgumentNullException.
            UTF8Encoding encoder = new UTF8Encoding();
            return encoder.GetBytes(str);
        }

        /// <summary>
        /// Converts byte array to String
        /// </summary>
        /// <param name="data"></param>
        /// <returns>String</returns>
        static public String ByteArrayToString(byte[] data) {
            UTF8Encoding encoder = new UTF8Encoding(); 
            return encoder.GetString(data);
        }

        /// <summary>
        /// Each byte maps directly to the char with the same code, with no UTF-8 decoding. The
        /// caller must ensure that offset + length does not exceed data.Length.
        /// </summary>
        static public String ByteArrayToString(byte[] data, int offset, int length)
        {
            char[] tempC = new char[length];
            for (int i = 0; i < length; i++)
            {
                tempC[i] = (char)data[offset + i];
            }
            return new String(tempC);
            
        }

        /// <summary>
        /// Combines and returns two byte arrays
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns>byte[]</returns>
        static public byte[] CombineByteArray(byte[] first, byte[] second)
        {
            // first comes before second. An empty array contributes nothing, but a null array
            // throws.
            byte[] bytes = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, bytes, 0, first.Length);
            Buffer.BlockCopy(second, 0, bytes, first.Length, second.Length);
            return bytes;
        }

        /// <summary>
        /// Get value of time passed from last event.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        static public Double GetTimeSpan(DateTime value) {
            TimeSpan span = DateTime.Now.Subtract(value);
            return span.TotalMilliseconds;
        }

        /// <summary>
        /// Compares two byte arrays '==' value by value.
        /// </summary>
        /// <param name="a1"></param>
        /// <param name="a2"></param>
        /// <returns></returns>
        static public bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            Console.WriteLine("Message content check:");
            // Only the first mismatch is reported. Arrays of different length are rejected before
            // any byte is compared.
            if (a1.Length != a2.Length)
            {
                Console.WriteLine("-> Lenght does not match.");
                return false;
            }

            for (int i = 0; i < a1.Length; i++)
                if (a1[i] != a2[i])
                {
                    Console.WriteLine("-> Byte number: {0} does not match.", i);
                    Console.WriteLine("-> It is: 0x{0:x2} ({0}) , Expected to be: 0x{1:x2} ({1})", a1[i], a2[i]);
                    return false;
                }
            Console.WriteLine("-> Message content OK.");
            return true;
        }

        /// <summary>
        /// Converts string to byte array. Takes String and loads it to IsiMessage Msg
        /// Does not support UTF8
        /// </summary>
        /// <param name="isiMSG">Isimesage msg to load to</param>
        /// <param name="str">string to load</param>
        /// <param name="len">Number of bytes to load to msg</param>
        static public void StringToMsg(ref IsiMessage isiMSG, String str, int len)
        {

            for (int i = 0; i < len; i++)
            {
                if (i < str.Length && i < len)
                {
                    isiMSG = isiMSG + (byte)str[i];
                }
                else
                    isiMSG = isiMSG + (byte)0;
            }
        }

        //Request message compare, reported byte numbers are offset by the header when header is set
        static public bool ByteArrayCompare(byte[] a1, byte[] a2, bool header)
        {
            Console.WriteLine("Request message check:");
            if (a1.Length != a2.Length)
            {
                Console.WriteLine("-> Lenght does not match.");
                return false;
            }

            for (int i = 0; i < a1.Length; i++)
                if (a1[i] != a2[i])
                {
                    int errorNR;
                    if (header)
                    {
                        // With header set, the reported position is shifted by 10, so it counts
                        // from the start of the full message rather than from the compared array.
                        errorNR = i + 10;
                    }
                    else
                        errorNR = i;
                    Console.WriteLine("-> Byte number: {0} does not match.", errorNR);
                    Console.WriteLine("-> Was: 0x{0:x2} ({0}) , Expected to be: 0x{1:x2} ({1})", a1[i], a2[i]);
                    return false;
                }
            Console.WriteLine("-> Request message OK.");
            return true;
        }

        static public void SetupTraceCallbackMethod(AppendTraceTextCallBackDelegate myMethodName)
        {
            // Only one callback is held. A later call replaces the earlier one.
            traceTextCallBack = new AppendTraceTextCallBackDelegate(myMethodName);
        }

        static public void AppendTraceText(string txt)
        {
            // With no callback registered, trace text goes to the console instead.
            if (traceTextCallBack != null)
            {
                traceTextCallBack(txt);
            }
            else
            {
                Console.WriteLine(txt);
            }
        }
        
        //Common response
        public struct CommonMsg
        {
            public Boolean ServiceNotIdentified;
            public Boolean EntityNotReachable;
            public Boolean ServerVersionResponse;
            public int versionZ;
            public int versionY;
            public int versionX;
            public DateTime releaseDate;
            public string versionComment;
        }

        private enum CommmonMsgType   : int
        {  
            ServNotIdent   =   1,
            EntNotReac     =   20,
            ServerVersion  =   3
        }
    }
}
