using System;
using System.Globalization;
using System.IO;
using System.Text;
using Nokia.Fuse.Messages;

namespace Nokia.Chi
{
	[CLSCompliant(false)]
	public class HelperFunctions
	{
		public static byte[] FastTraceHexMsgToHex(string fastTraceMsg)
		{
			string[] digitGroups = fastTraceMsg.Split(new char[]
			{
				','
			});
			string hexDigits = string.Concat(digitGroups);
			if (hexDigits.Length % 2 != 0)
			{
				throw new ArgumentException("String can not have odd number of digits: {0}", hexDigits);
			}
			byte[] bytes = new byte[hexDigits.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				string s = hexDigits.Substring(i * 2, 2);
				bytes[i] = byte.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
				if (i == 0 && bytes[i] != 0)
				{
					bytes[i] = 0;
				}
				if (i == 7 && bytes[i] != 0)
				{
					bytes[i] = 0;
				}
				if (i == 8 && bytes[i] != 0)
				{
					bytes[i] = 0;
				}
			}
			return bytes;
		}

		public static byte[] FastTraceSubBlockMsgToHex(string fastTraceMsg)
		{
			string[] digitGroups = fastTraceMsg.Split(new char[]
			{
				','
			});
			string hexDigits = string.Concat(digitGroups);
			if (hexDigits.Length % 2 != 0)
			{
				throw new ArgumentException("String can not have odd number of digits: {0}", hexDigits);
			}
			byte[] bytes = new byte[hexDigits.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				string s = hexDigits.Substring(i * 2, 2);
				bytes[i] = byte.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			}
			return bytes;
		}

		public static short MsLsToWord(byte ms, byte ls)
		{
			return (short)((int)ms << 8 | (int)ls);
		}

		public static ushort UMsLsToWord(byte ms, byte ls)
		{
			return (ushort)(ms << 8 | ls);
		}

		public static byte MsOfWord(short value)
		{
			return (byte)(value >> 8 & 255);
		}

		public static byte MsOfWord(ushort value)
		{
			return (byte)(value / 256);
		}

		public static byte LsOfWord(short value)
		{
			return (byte)value;
		}

		public static byte LsOfWord(ushort value)
		{
			return (byte)value;
		}

		public static byte HiByteOfDWord(uint f)
		{
			return (byte)(f / 16777216u & 255u);
		}

		public static byte HMidByteOfDWord(uint f)
		{
			return (byte)(f / 65536u & 255u);
		}

		public static byte LMidByteOfDWord(uint f)
		{
			return (byte)(f / 256u & 255u);
		}

		public static byte LoByteOfDWord(uint f)
		{
			return (byte)(f & 255u);
		}

		public static int fourBytesToInt32(byte hiByte, byte hMidByte, byte lMidByte, byte lowByte)
		{
			return (int)((255u & (uint)lowByte | 65280u & (uint)lMidByte << 8 | 16711680u & (uint)hMidByte << 16 | 4278190080u & (uint)hiByte << 24));
		}

		public static uint fourBytesToUInt32(byte hiByte, byte hMidByte, byte lMidByte, byte lowByte)
		{
			return (uint)(255 & (int)lowByte | 65280 & (int)lMidByte << 8 | 16711680 & (int)hMidByte << 16 | (int)(4278190080u & ((uint)hiByte << 24)));
		}

		public static short SwapByteOrder(short value)
		{
			ushort unsignedValue = (ushort)value;
			ushort swapped = (ushort)(((unsignedValue >> 8) & 255) | (65280 & (int)unsignedValue << 8));
			return (short)swapped;
		}

		public static ushort SwapByteOrder(ushort uvalue)
		{
			return (ushort)((uvalue >> 8 & byte.MaxValue) | (255 & (int)uvalue >> 8 | 65280 & (int)uvalue << 8));
		}

		public static int SwapByteOrder(int value)
		{
			uint unsignedValue = (uint)value;
			uint swapped = (255u & unsignedValue >> 24 | 65280u & unsignedValue >> 8 | 16711680u & unsignedValue << 8 | 4278190080u & unsignedValue << 24);
			return (int)swapped;
		}

		public static uint SwapByteOrder(uint uvalue)
		{
			return 255u & uvalue >> 24 | 65280u & uvalue >> 8 | 16711680u & uvalue << 8 | 4278190080u & uvalue << 24;
		}

		public static byte MsOfWordAndModemIdToSbId(int modemId, int value)
		{
			if (modemId > 3 || modemId < 0)
			{
				throw new InvalidDataException("Modem ID value must be 0,1,2 or 3, this was out of limits");
			}
			return (byte)((uint)value / 256 + (uint)modemId);
		}

		public static string IsiMsgtoConsole(IsiMessage tempMSG, bool request)
		{
			string messageText = string.Empty;
			if (request)
			{
				Console.WriteLine("Request MSG: ");
				messageText += "Request MSG: ";
			}
			else
			{
				Console.WriteLine("Response MSG: ");
				messageText += "Response MSG: ";
			}
			bool first = true;
			if (tempMSG == null)
			{
				messageText += "(ISI message was NULL)";
				return messageText;
			}
			foreach (byte b in tempMSG.Contents)
			{
				if (!first)
				{
					Console.Write(string.Format(",", new object[0]));
					messageText += ",";
				}
				first = false;
				Console.Write(string.Format("{0:x}", b));
				messageText += string.Format("{0:x}", b);
			}
			Console.WriteLine(string.Empty);
			return messageText;
		}

		public static bool IsThisCommonMsg(IsiMessage tempMsg)
		{
			Console.WriteLine("Is this common message?");
			if (tempMsg.MessageId == 240)
			{
				Console.WriteLine("Yes, it is.");
				HelperFunctions.AppendTraceText("Common message received:" + tempMsg.MessageId);
				return true;
			}
			Console.WriteLine("No, it's not.");
			return false;
		}

		public static bool IsThisCommonAuthMsg(IsiMessage tempMsg)
		{
			Console.WriteLine("Is this common Authentication required message?");
			if (tempMsg.MessageId == 240 && tempMsg.Data[2] == 23)
			{
				Console.WriteLine("Yes, it is.");
				HelperFunctions.AppendTraceText("Autentication required message received:" + tempMsg.MessageId);
				return true;
			}
			Console.WriteLine("No, it's not.");
			return false;
		}

		public static HelperFunctions.CommonMsg CommonMessage(IsiMessage tempMsg)
		{
			HelperFunctions.CommonMsg result = default(HelperFunctions.CommonMsg);
			result.EntityNotReachable = false;
			result.ServiceNotIdentified = false;
			result.ServerVersionResponse = false;
			result.versionX = 0;
			result.versionY = 0;
			result.versionZ = 0;
			int index = 0;
			HelperFunctions.CommmonMsgType commmonMsgType = (HelperFunctions.CommmonMsgType)tempMsg.IsiData[index];
			if (commmonMsgType != HelperFunctions.CommmonMsgType.EntNotReac)
			{
				if (commmonMsgType != HelperFunctions.CommmonMsgType.ServNotIdent)
				{
					if (commmonMsgType != HelperFunctions.CommmonMsgType.ServerVersion)
					{
						throw new InvalidDataException("Common message was not strutured correct way!");
					}
					Console.WriteLine("Case: CommmonMsgType.ServerVersion ");
					result.ServerVersionResponse = true;
					index++;
					result.versionZ = (int)tempMsg.IsiData[index];
					Console.WriteLine("versionZ: " + result.versionZ);
					index++;
					result.versionY = (int)tempMsg.IsiData[index];
					Console.WriteLine("versionY: " + result.versionY);
					index++;
					result.versionX = (int)tempMsg.IsiData[index];
					Console.WriteLine("versionX: " + result.versionX);
					index++;
					DateTime dateTime = new DateTime(2000 + (int)tempMsg.IsiData[index], (int)tempMsg.IsiData[index + 1], (int)tempMsg.IsiData[index + 2]);
					result.releaseDate = dateTime;
					Console.WriteLine("Date: " + dateTime.ToString());
					index += 3;
					int versionCommentLength = (int)tempMsg.IsiData[index];
					Console.WriteLine("Version lenght: " + versionCommentLength);
					char[] versionCommentChars = new char[versionCommentLength];
					index++;
					for (int i = 0; i < versionCommentLength; i++)
					{
						versionCommentChars[i] = (char)tempMsg.IsiData[index + i];
					}
					result.versionComment = new string(versionCommentChars);
				}
				else
				{
					Console.WriteLine("Case: CommmonMsgType.ServNotIdent ");
					result.ServiceNotIdentified = true;
				}
			}
			else
			{
				Console.WriteLine("Case: CommmonMsgType.EntNotReac ");
				result.EntityNotReachable = true;
			}
			return result;
		}

		public static byte[] StrToByteArray(string str)
		{
			UTF8Encoding utf8Encoding = new UTF8Encoding();
			return utf8Encoding.GetBytes(str);
		}

		public static string ByteArrayToString(byte[] data)
		{
			UTF8Encoding utf8Encoding = new UTF8Encoding();
			return utf8Encoding.GetString(data);
		}

		public static byte[] CombineByteArray(byte[] first, byte[] second)
		{
			byte[] combined = new byte[first.Length + second.Length];
			Buffer.BlockCopy(first, 0, combined, 0, first.Length);
			Buffer.BlockCopy(second, 0, combined, first.Length, second.Length);
			return combined;
		}

		public static double GetTimeSpan(DateTime value)
		{
			return DateTime.Now.Subtract(value).TotalMilliseconds;
		}

		public static bool ByteArrayCompare(byte[] a1, byte[] a2)
		{
			Console.WriteLine("Message content check:");
			if (a1.Length != a2.Length)
			{
				Console.WriteLine("-> Lenght does not match.");
				return false;
			}
			for (int i = 0; i < a1.Length; i++)
			{
				if (a1[i] != a2[i])
				{
					Console.WriteLine("-> Byte number: {0} does not match.", i);
					Console.WriteLine("-> It is: 0x{0:x2} ({0}) , Expected to be: 0x{1:x2} ({1})", a1[i], a2[i]);
					return false;
				}
			}
			Console.WriteLine("-> Message content OK.");
			return true;
		}

		public static void StringToMsg(ref IsiMessage isiMSG, string str, int len)
		{
			for (int i = 0; i < len; i++)
			{
				if (i < str.Length && i < len)
				{
					isiMSG += (byte)str[i];
				}
				else
				{
					isiMSG += (byte)0;
				}
			}
		}

		public static bool ByteArrayCompare(byte[] a1, byte[] a2, bool header)
		{
			Console.WriteLine("Request message check:");
			if (a1.Length != a2.Length)
			{
				Console.WriteLine("-> Lenght does not match.");
				return false;
			}
			for (int i = 0; i < a1.Length; i++)
			{
				if (a1[i] != a2[i])
				{
					int byteNumber;
					if (header)
					{
						byteNumber = i + 10;
					}
					else
					{
						byteNumber = i;
					}
					Console.WriteLine("-> Byte number: {0} does not match.", byteNumber);
					Console.WriteLine("-> Was: 0x{0:x2} ({0}) , Expected to be: 0x{1:x2} ({1})", a1[i], a2[i]);
					return false;
				}
			}
			Console.WriteLine("-> Request message OK.");
			return true;
		}

		public static void SetupTraceCallbackMethod(HelperFunctions.AppendTraceTextCallBackDelegate myMethodName)
		{
			HelperFunctions.traceTextCallBack = new HelperFunctions.AppendTraceTextCallBackDelegate(myMethodName);
		}

		public static void AppendTraceText(string txt)
		{
			if (HelperFunctions.traceTextCallBack != null)
			{
				HelperFunctions.traceTextCallBack(txt);
				return;
			}
			Console.WriteLine(txt);
		}

		private static HelperFunctions.AppendTraceTextCallBackDelegate traceTextCallBack;

		public delegate void AppendTraceTextCallBackDelegate(string text);

		private enum CommmonMsgType
		{
			ServNotIdent = 1,
			ServerVersion = 3,
			EntNotReac = 20
		}

		public struct CommonMsg
		{
			public bool ServiceNotIdentified;

			public bool EntityNotReachable;

			public bool ServerVersionResponse;

			public int versionZ;

			public int versionY;

			public int versionX;

			public DateTime releaseDate;

			public string versionComment;
		}
	}
}
