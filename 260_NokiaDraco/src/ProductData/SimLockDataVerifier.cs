/*
 * Compares the SIM lock configuration held by a device with a reference configuration in the
 * variant package. Verify builds a SimLockData tree from the first
 * SettingsData/SimLockDataVerifier element. ReadSimLockData builds a second tree from the device:
 * it collects the lock table over one or more ISI requests and reads the programmed config data
 * and profile bits. ParseSimLockData, ParseBlockData and ParseLockData then turn the raw table
 * into blocks and locks by following offsets into it. The two trees are compared with the Equals
 * methods of SimLockData, Block and Lock, and serialized to XML text for the report. Initialize
 * from the base class must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Nokia.Draco.Connectivity;
using Nokia.Draco.VariantPackage;
using Nokia.Fuse.Messages;
using System.Runtime.Serialization;
using System.Xml;
using System.IO;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Diagnostics;
using System.Reflection;

namespace Nokia.Draco.ProductData
{
    /// <summary>
    /// Thrown for unexpected reply ids and error statuses while reading SIM lock data; both
    /// constructors write the message to the trace log.
    /// </summary>
    public class SimLockDataVerifierException : Exception
    {
        /// <summary>
        /// SimLockDataVerifier exception class constructor.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public SimLockDataVerifierException(string message) :
            base(message)
        {
            Tracer<McuSwVersionVerifier>.WriteError(message);
        }

        /// <summary>
        /// SimLockDataVerifier exception class constructor.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">The arguments.</param>
        public SimLockDataVerifierException(string format, params object[] args)
            : base(string.Format(format, args))
        {
            Tracer<McuSwVersionVerifier>.WriteError(string.Format(format, args));
        }
    }

    public class SimLockDataVerifier : VerifierBase
    {
        public SimLockDataVerifier(IDracoConnection connection, VerifierInfo info, string vplPath) :
            base(connection, info, vplPath)
        {
        }

        public static VerifierBase CreateInstance(IDracoConnection connection, VerifierInfo info, string vplPath)
        {
            return new SimLockDataVerifier(connection, info, vplPath);
        }

        /// <summary>
        /// Enum.IsDefined with a string matches names case-sensitively and rejects numeric strings.
        /// So "open" or "1" returns defaultValue, even though Enum.Parse with ignoreCase would
        /// accept them; for LockState, "Open" gives LockState.Open.
        /// </summary>
        public static T ParseEnum<T>(string value, T defaultValue)
        {
            if (Enum.IsDefined(typeof(T), value))
            {
                return (T)Enum.Parse(typeof(T), value, true);
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Writes the object with NetDataContractSerializer, which records .NET type names along
        /// with the data, and returns the buffered output decoded as ASCII.
        /// </summary>
        public static string Serialize<T>(T item)
        {          
            string xmlString = "";
            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlDictionaryWriter writer = XmlDictionaryWriter.CreateTextWriter(memoryStream);
                NetDataContractSerializer serializer = new NetDataContractSerializer();
                serializer.WriteObject(writer, item);
                // Closing the writer flushes it; the stream contents are read only after that.
                writer.Close();

                xmlString = Encoding.ASCII.GetString(memoryStream.ToArray());
            }

            return xmlString;
        }

        public override VerificationResult Verify()
        {
            // Missing elements cast to null strings. Block and Lock lists are materialized with
            // ToList so the comparison can count and scan them repeatedly.
            var referenceData = (from v in this.vplParser.Query("SettingsData/SimLockDataVerifier", false, true).Cast<XElement>()
                     select new SimLockData()
                     {
                         FileVersion = (string)v.Element("FileVersion")
                         ,
                         ConfigData = (string)v.Element("ConfigData"),
                         ProfileBits = (string)v.Element("ProfileBits"),
                         Blocks = (from bs in v.Elements("Block")
                                  select new Block()
                                  {
                                      BlockState = (string)bs.Element("BlockState"),
                                      Locks = (from l in bs.Elements("Lock")
                                              select new Lock()
                                              {
                                                  State = (string)l.Element("State"),
                                                  SimPath = (string)l.Element("SimPath"),
                                                  Criterion = (string)l.Element("Criterion"),
                                                  Mask = (string)l.Element("Mask"),
                                                  ReadSpecification = (string)l.Element("ReadSpecification"),
                                                  UnitLength = (string)l.Element("UnitLength"),
                                                  Data = (string)l.Element("Data")
                                              }).ToList()
                                              
                                  }).ToList()
                                     
                     }).FirstOrDefault();

            var actualData = ReadSimLockData();

            return new VerificationResult()
            {
                Result = referenceData.Equals(actualData),
                ActualData = Serialize(actualData),
                ReferenceData = Serialize(referenceData),
            };
        }

        internal enum DeviceResource : byte
        {
            SimLock = 0x53,
        }

        internal enum MessageId : byte
        {
            SimLockReadSimLocksReq = 0x12,
            SimLockReadSimLocksResp = 0x13,
            SimLockReadProgDataReq = 0x0C,
            SimLockReadProgDataResp = 0x0D,
        }

        /// <summary>
        /// Members take the values 0 to 18 in declaration order. ReadSimLockData relies on this
        /// order: NotOk through HandlingBlocked (1 to 12) count as errors, and NotLastReq (16)
        /// means more data is pending.
        /// </summary>
        internal enum SimLockActionStatus
        {
            Ok,
            NotOk,
            Fail,
            Restricted,
            RestrictionOn,
            RestrictionPending,
            WrongLevel,
            NotAllowed,
            WrongPassword,
            AlreadyOpened,
            AlreadyClosed,
            TimerNotElapsed,
            HandlingBlocked,
            FirstReq,
            NextReq,
            LastReq,
            NotLastReq,
            LastMessage,
            NotLastMessage
        };

        /// <summary>
        /// Numbered from 1, so a criterion byte of 1 in a lock record reads as BYTEWISE_DISTINCT_EQ
        /// and 15 as NIBBLEWISE_UNIFIED_NEQ. Bytes outside 1 to 15 print as plain numbers.
        /// </summary>
        internal enum SimLockOperator
        {
            Unknown = -1,
            BYTEWISE_DISTINCT_EQ = 1,
            BYTEWISE_DISTINCT_GTE,
            BYTEWISE_DISTINCT_LTE,
            BYTEWISE_DISTINCT_NEQ,

            NIBBLEWISE_DISTINCT_EQ,
            NIBBLEWISE_DISTINCT_GTE,
            NIBBLEWISE_DISTINCT_LTE,
            NIBBLEWISE_DISTINCT_NEQ,

            BITWISE_DISTINCT_NEQ,

            BYTEWISE_UNIFIED_GTE,
            BYTEWISE_UNIFIED_LTE,
            BYTEWISE_UNIFIED_NEQ,

            NIBBLEWISE_UNIFIED_GTE,
            NIBBLEWISE_UNIFIED_LTE,
            NIBBLEWISE_UNIFIED_NEQ
        }

        /// <summary>
        /// Names the lock type byte of each lock record: 1 is Auto, 2 is Closed and 3 is Open.
        /// </summary>
        internal enum SimLockType
        {
            Unknown = -1,
            Auto = 1,
            Closed,
            Open
        }

        /// <summary>
        /// Names the block status byte; a byte with no matching member prints as its number, for
        /// example "7".
        /// </summary>
        internal enum BlockStatus
        {
            Unknown = -1,           
            NOT_DISCARD = 0,
            DISCARD = 1,
            PERMANENT = 2,
            MUST = 3
        }

        /// <summary>
        /// Numbered differently from SimLockType: Closed is 1 here but 2 there. ParseLockData uses
        /// SimLockType for the lock state.
        /// </summary>
        internal enum LockState
        {
            Unknown = -1,
            Auto = 2,
            Closed = 1,
            Open = 0
        }

        private SimLockData ReadSimLockData()
        {
            Tracer<McuSwVersionVerifier>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            IsiMessage request, response;

            var simLockData = new List<byte>();
            var progConfigData = new List<byte>();
            var progProfileBits = new List<byte>();
            // The first request carries FirstReq and later ones carry NextReq. The loop keeps
            // requesting while the device answers NotLastReq.
            var actionStatus = SimLockActionStatus.FirstReq;
            var responseStatus = SimLockActionStatus.NotLastReq;

            while (responseStatus == SimLockActionStatus.NotLastReq)
            {
                var messageBytes = new byte[]
                    {
                        (byte)actionStatus
                    };

                request = new IsiMessage
                {
                    Resource = (byte)DeviceResource.SimLock,
                    MessageId = (byte)MessageId.SimLockReadSimLocksReq,
                    IsiData = messageBytes.ToArray(),
                };

                response = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);

                if (response[IsiMessage.MessageIdIndex] != (byte)MessageId.SimLockReadSimLocksResp)
                {
                    throw new SimLockDataVerifierException("Unable read simlock data, wrong message id: got {0}, expected {1}", response[IsiMessage.MessageIdIndex], (byte)MessageId.SimLockReadSimLocksResp);
                }

                responseStatus = (SimLockActionStatus)response.IsiData[0];
                // Statuses NotOk through HandlingBlocked (1 to 12) throw. Any other status except
                // NotLastReq ends the loop after this chunk is stored.
                if (responseStatus >= SimLockActionStatus.NotOk && responseStatus <= SimLockActionStatus.HandlingBlocked)
                {
                    throw new SimLockDataVerifierException("Unable read simlock data: error code {0}", response.IsiData[0]);
                }

                // Bytes 18 and 19 hold the chunk length, high byte first. Reversing them lets
                // BitConverter read the value on a little-endian machine, so 0x01 0x2C gives 300.
                // That many bytes from index 20 are appended, so the table is all chunks joined in
                // order.
                var dataLen = BitConverter.ToUInt16(response.IsiData.Skip(18).Take(2).Reverse().ToArray(), 0);
                simLockData.AddRange(response.IsiData.Skip(20).Take(dataLen));                
                actionStatus = SimLockActionStatus.NextReq;
            }

            // The programmed data request carries no payload and is answered by a single reply.
            request = new IsiMessage
            {
                Resource = (byte)DeviceResource.SimLock,
                MessageId = (byte)MessageId.SimLockReadProgDataReq,
            };

            response = this.messaging.SendAndReceive(request, this.defaultWaitTimeout);
            if (response[IsiMessage.MessageIdIndex] != (byte)MessageId.SimLockReadProgDataResp)
            {
                throw new SimLockDataVerifierException("Unable read simlock prog data, wrong message id: got {0}, expected {1}", response[IsiMessage.MessageIdIndex], (byte)MessageId.SimLockReadProgDataResp);
            }

            responseStatus = (SimLockActionStatus)response.IsiData[0];
            if (responseStatus >= SimLockActionStatus.NotOk && responseStatus <= SimLockActionStatus.HandlingBlocked)
            {
                throw new SimLockDataVerifierException("Unable read simlock data: error code {0}", response.IsiData[0]);
            }

            // Config data is bytes 10 to 17 and profile bits are bytes 18 to 25. Each is rendered
            // as uppercase hex without separators, so 0xAB 0x01 becomes "AB01".
            progConfigData.AddRange(response.IsiData.Skip(10).Take(8));
            progProfileBits.AddRange(response.IsiData.Skip(18).Take(8));
            
            // Offsets inside the table count from the start of the joined chunk data.
            var blocks = ParseSimLockData(simLockData);
            // FileVersion is a fixed string, so the reference FileVersion must equal it exactly
            // for the comparison to pass.
            return new SimLockData()
            {
                FileVersion = "SIMLOCK_IO_FILE_VERSION_V0.3",
                Blocks = blocks,
                ConfigData = System.BitConverter.ToString(progConfigData.ToArray()).Replace("-", ""),
                ProfileBits = System.BitConverter.ToString(progProfileBits.ToArray()).Replace("-", ""),
            };
        }

        /// <summary>
        /// The table header holds, high byte first, a 16-bit value at bytes 0 to 1 and the first
        /// block offset at bytes 2 to 3. The block count is at byte 4 and a flags byte at byte 5.
        /// Block records are 8 bytes apart, so with a first offset of 16 the third block starts at
        /// 16 + 2 * 8 = 32.
        /// </summary>
        private IEnumerable<Block> ParseSimLockData(IEnumerable<byte> data)
        {
            var blockOffset = BitConverter.ToUInt16(data.Take(2).Reverse().ToArray(), 0);
            var firstBlockOffset = BitConverter.ToUInt16(data.Skip(2).Take(2).Reverse().ToArray(), 0);
            var numberOfBlocks = data.ElementAt(4);
            var flags = data.ElementAt(5);

            List<Block> blocks = new List<Block>();
            for (int i = 0; i < numberOfBlocks; i++)
            {
                var currentBlockOffset = firstBlockOffset + i * 8;
                Block block = ParseBlockData(data, currentBlockOffset);
                blocks.Add(block);
            }

            return blocks;
        }

        /// <summary>
        /// A block record holds the first lock offset at bytes 0 to 1 (high byte first), the status
        /// at byte 3 and the lock count at byte 4. Lock records are 20 bytes apart from that
        /// offset, so lock index 2 of a block whose locks start at 40 is at 40 + 2 * 20 = 80.
        /// </summary>
        private Block ParseBlockData(IEnumerable<byte> data, int offset)
        {
            var firstLockOffset = BitConverter.ToUInt16(data.Skip(offset).Take(2).Reverse().ToArray(), 0);
            BlockStatus blockInfo = (BlockStatus)data.ElementAt(offset + 3);
            var numberOfLocks = data.ElementAt(offset + 4);

            var block = new Block()
            {
                BlockState = blockInfo.ToString(),
                Locks = new List<Lock>(),
            };

            for (int i = 0; i < numberOfLocks; i++)
            {                       
                var currentLockOffset = firstLockOffset + i * 20;
                var lockData = ParseLockData(data, currentLockOffset);
                block.Locks.Add(lockData);
            }

            return block;
        }

        /// <summary>
        /// Reads a 20-byte lock record, with multi-byte fields high byte first. The read
        /// specification is at bytes 0 to 3, the SIM path at 4 to 11, the mask at 12 to 13 and the
        /// data offset at 14 to 15. The data length is at byte 16, the unit length at 17, the
        /// criterion at 18 and the lock type at 19. The data offset points into the whole table,
        /// not into the record.
        /// </summary>
        private Lock ParseLockData(IEnumerable<byte> data, int offset)
        {
            var readSpecification = BitConverter.ToUInt32(data.Skip(offset).Take(4).Reverse().ToArray(), 0);
            var simPath = data.Skip(offset + 4).Take(8);
            var mask = BitConverter.ToUInt16(data.Skip(offset + 12).Take(2).Reverse().ToArray(), 0);
            var dataOffset = BitConverter.ToUInt16(data.Skip(offset + 14).Take(2).Reverse().ToArray(), 0);
            var dataLength = data.ElementAt(offset + 16);
            var lockData = data.Skip(dataOffset).Take(dataLength);
            var unitLength = data.ElementAt(offset + 17);
            SimLockOperator operatorType = (SimLockOperator)data.ElementAt(offset + 18);
            SimLockType lockType = (SimLockType)data.ElementAt(offset + 19);

            // Turns each value into a string for comparison with the package. Mask 5 gives
            // "0b0000000000000101" and read specification 0x1F gives "0x0000001f" in lowercase.
            // SIM path and data are uppercase hex. Lock.Equals ignores case, so either case
            // matches.
            return new Lock()
            {
                State = lockType.ToString(),
                SimPath = System.BitConverter.ToString(simPath.ToArray()).Replace("-", ""),
                Criterion = operatorType.ToString(),
                Mask = "0b" + Convert.ToString(mask, 2).PadLeft(16, '0'),
                ReadSpecification = "0x" + Convert.ToString(readSpecification, 16).PadLeft(8, '0'),
                UnitLength = unitLength.ToString(),
                Data = System.BitConverter.ToString(lockData.ToArray()).Replace("-", ""),
            };
        }
    }

    /// <summary>
    /// Root of the compared tree; its Equals is an overload taking SimLockData, not an override of
    /// object.Equals.
    /// </summary>
    public class SimLockData
    {
        public IEnumerable<Block> Blocks { get; set; }
        public string ConfigData { get; set; }
        public string ProfileBits { get; set; }
        public string FileVersion { get; set; }

        public bool Equals(SimLockData other)
        {
            if(this.ConfigData !=other.ConfigData)
            {
                return false;
            }

            if (this.ProfileBits != other.ProfileBits)
            {
                return false;
            }

            if (this.FileVersion != other.FileVersion)
            {
                return false;
            }

            // Blocks are matched in any order: once the counts agree, each block here only needs
            // some equal block in other.
            if(this.Blocks.Count()!=other.Blocks.Count())
            {
                return false;
            }

            foreach(var block in this.Blocks)
            {
                if(false==other.Blocks.Any(b=>b.Equals(block)))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// BlockState is compared case-sensitively, unlike the lock fields, so the reference must spell
    /// the status name exactly as the enum does, such as "DISCARD".
    /// </summary>
    public class Block
    {
        public string BlockState { get; set; }
        public List<Lock> Locks { get; set; }

        public bool Equals(Block other)
        {
            if (BlockState != other.BlockState)
            {
                return false;
            }

            if (this.Locks.Count() != other.Locks.Count())
            {
                return false;
            }

            // Locks are matched in any order, the same way as blocks.
            foreach (var l in Locks)
            {
                if (false == other.Locks.Any(b => b.Equals(l)))
                {
                    return false;
                }
            }

            return true;
        }
    }

    public class Lock
    {
        public string State { get; set; }
        public string SimPath { get; set; }
        public string Criterion { get; set; }
        public string Mask { get; set; }
        public string ReadSpecification { get; set; }
        public string UnitLength { get; set; }
        public string Data { get; set; }

        /// <summary>
        /// All seven fields are compared ordinally, ignoring case; two null fields count as equal.
        /// </summary>
        public bool Equals(Lock other)
        { 
            return string.Equals(this.State, other.State, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(this.SimPath, other.SimPath, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(this.Criterion, other.Criterion, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(this.Mask, other.Mask, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(this.ReadSpecification, other.ReadSpecification, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(this.UnitLength ,other.UnitLength ,StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(this.Data ,other.Data ,StringComparison.OrdinalIgnoreCase);
        }
    }
}
