using Nokia.Draco.Connectivity;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Diagnostics;
using Nokia.Draco.SimLockParser;
using Nokia.Draco.VariantPackage;
using Nokia.Fuse.Messages;
using Nokia.Draco.Valnelio.Protocol332;

namespace Nokia.Draco.Valnelio.Security
{
    [DebuggerDisplay("Security")]
    public partial class Security
    {
        private const int TerminalChallengeLength = 0x88;
        private const Byte TerminalChallengeLongAsskSb = 0x19;
        private const Byte TerminalResponseSb = 0x15;
        private const Byte TerminalResponseErrorSb = 0x16;
        
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5.0);
    
        private IDracoIsiMessaging messaging;
        private IDracoConnection connection;
        private string vplPath;
        private VplParser vplParser = null;

        public DataManagerGetTerminalChallenge getTerminalChallenge;

        public DataManagerGetAsedData dataManagerGetAsedData;
        public DataManagerGetEsnCertificate dataManagerGetEsnCertificate;

        public DataManagerGetRdCertificateHwd dataManagerGetRdCertificateHWD;
        protected bool SkipRdcWrite { get; set; }

        private Protocol332.Protocol332 p332;

        private bool skipSimlockWrite;
        private Security(IDracoConnection connection, string vplPath)
        {
            this.connection = connection;
            this.vplPath = vplPath;
        }
        

        public static Security CreateInstance(IDracoConnection connection, string vplPath)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            return new Security(connection, vplPath);
        }

        public void Initialize()
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            messaging = connection.GetMessaging() as IDracoIsiMessaging;
            vplParser = VplParser.ParseVpl(vplPath);
        }
        
        public void DoSecurityInLocalmode()
        {
            uint asskMask = CreateAsskMask();
            Dictionary<AsedType, byte[]> asedData = CreateAsedData(asskMask);
            WritePaData(asedData);
            WriteSimLock(asedData);
        }
        
        private Dictionary<AsedType, byte[]> CreateAsedData(uint asskMask)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);

            uint masterMask = asskMask;

            string simLockType;
            switch (GetSimLockType())
            {
                case AsedType.InfineonSimLock2:
                    simLockType = "Terminal_QSL2";
                    break;
                case AsedType.InfineonSimLock3:
                    simLockType = "Terminal_QSL3";
                    break;
                default:
                    simLockType = "";
                    break;

            }

            byte[] simlockProgData = new byte[0];
            byte[] simlockFileData = new byte[0];
            if (!SkipSimlockWrite)
            {
                if ((masterMask & (uint)(AsedType.InfineonSimLock3)) == 0 && (masterMask & (uint)(AsedType.InfineonSimLock2)) == 0) 
                {
                    throw new SecurityException("Invalid simlock type: {0}", masterMask);
                }

                // Remove InfineonSimLock2 bit
                masterMask = masterMask & ~(uint)AsedType.InfineonSimLock2;

                // Remove InfineonSimLock3 bit
                masterMask = masterMask & ~(uint)AsedType.InfineonSimLock3;

                // Remove 1st bit
                masterMask = masterMask & ~0x1u;

                simlockProgData = GetSimLockProgData().Skip(12).ToArray(); 
                simlockFileData = GetSimLockFileData();
            }

            if (getTerminalChallenge == null) throw new SecurityException("getTerminalChallenge delegate unset");

            byte[] terminalResponse = GetTerminalResponse(getTerminalChallenge(), masterMask);
            byte[] asedDataBytes = GetAsedData(simLockType,
                                                    simlockProgData,
                                                    simlockFileData,
                                                    terminalResponse,
                                                    dataManagerGetAsedData);

            Dictionary<AsedType, byte[]> asedDatas = ParseAsedData(asedDataBytes);

            return asedDatas;
        }

        private byte[] GetAsedData(string simLockType,
                                   byte[] simlockProgData,
                                   byte[] simlockFileData,
                                   IEnumerable<byte> terminalResponse,
                                   DataManagerGetAsedData dataManagerGetAsedData)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            
            if (dataManagerGetAsedData == null) throw new SecurityException("dataManagerGetAsedData delegate unset");

            List<byte> terminalResponseAll = terminalResponse.ToList();

            int totalLength;
            List<byte> simlockInfo;
            if (!SkipSimlockWrite)
            {
                totalLength = 20 + simlockFileData.Count() + simlockProgData.Count();

                simlockInfo = Enumerable.Repeat<byte>(0, 13).ToList();  // Add padding
                simlockInfo.InsertRange(1, new byte[] { (byte)'Q', (byte)'S', (byte)'L' });
                simlockInfo.InsertRange(4, TtoA((UInt32)totalLength));
                simlockInfo.AddRange(TtoA((UInt32)simlockFileData.Count()));
                simlockInfo.AddRange(simlockFileData);
                simlockInfo.AddRange(TtoA((UInt32)simlockProgData.Count()));
                simlockInfo.AddRange(simlockProgData);
                terminalResponseAll.AddRange(simlockInfo);
            }

            IEnumerable<byte[]> asedDatas = dataManagerGetAsedData(simLockType,
                                                                   new List<byte[]>
                                                                       {
                                                                           terminalResponseAll.ToArray()
                                                                       });

            if (!asedDatas.Any()) throw new SecurityException("Failed to get ASED data: no data returned");

            if (asedDatas.Count() > 1)
                Tracer<Security>.WriteError("More than once ASED was returned, using only the first one");

            asedDatas.Select((ased, i) =>
                             {
                                 Tracer<Security>.WriteError(string.Format("[{0}]: {1}", i, BitConverter.ToString(ased).Replace("-", " ")));
                                 return 0;
                             });

            return asedDatas.ElementAt(0);
        }

        public static Dictionary<AsedType, byte[]> ParseAsedData(byte[] data)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            Tracer<Security>.WriteInformation("Data: {0}", BitConverter.ToString(data).Replace("-", " "));

            var asedData = new Dictionary<AsedType, byte[]>();

            if (data.Count() < 16)
            {
                throw new SecurityException("Not enough data in ASED. Got {0}, expecting 16", data.Count());
            }

            int nrOfAsedsInData = CountSetBits(data, 16);

            if (nrOfAsedsInData == 0)
            {
                throw new SecurityException("Failed to parse ASED, the ASED count returned from iMes is 0");
            }

            long i = 0;
            long offset = 16;
            while (i < nrOfAsedsInData)
            {
                var asedType = (AsedType)BitConverter.ToUInt32(data, (int)offset);
                offset += 16;

                uint asedLength = BitConverter.ToUInt32(data, (int)offset);
                offset += 4;

                if (data.Count() < (offset + asedLength - 20))
                {
                    throw new SecurityException("Invalid ASED data length. Expected more than {0}, given {1}",
                                                offset + asedLength - 20,
                                                data.Count());
                }

                asedData[asedType] = data.Skip((int)offset).Take((int)asedLength - 20).ToArray();
                offset += asedLength - 20;
                ++i;
            }

            return asedData;
        }

        private static int CountSetBits(IList<Byte> data, int p)
        {
            int set_bits = 0;
            for (int i = 0; i < p; i++)
            {
                int shift = 1;
                while (shift <= 128)
                {
                    if ((data[i] & shift) != 0)
                        set_bits++;
                    shift = shift << 1;
                }
                
            }
            return set_bits;
        }
        
        public byte[] GetSimLockProgData()
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);


            var msg = new IsiMessage { Resource = (byte)0x53, MessageId = (byte)0x0C };

            IsiMessage response = messaging.SendAndReceive(msg, defaultWaitTimeout);
            return response.Contents;
        }

        public byte[] GetSimLockFileData()
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            var simlockParser = new SimLockParser.SimLockParser();

            List<Nokia.Draco.VariantPackage.File> simlockfiles = vplParser.Files
                .Where(f => f.FileSubType == "SimLock[0]").ToList();

            if (!(simlockfiles.Count == 1)) throw new SecurityException("To SimLock file count mismatch in VPL: expected 1, got {0}", simlockfiles.Count);

            string fileName = vplParser.FilePath(simlockfiles.First().Name);

            byte[] data = simlockParser.Convert(fileName);
            return data;
        }

        public void WritePaData(Dictionary<AsedType, byte[]> asedData)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            IEnumerable<IEnumerable<byte>> pas = CreatePaMessages(asedData);

            foreach (var pa in pas)
            {
                SendPaMessage(pa);
            }
        }

        public void SendPaMessage(IEnumerable<byte> msg)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            var isiRequest = new IsiMessage { Resource = (byte)0x08, MessageId = (byte)0x17, IsiData = msg.ToArray() };
            IsiMessage isiResponse = messaging.SendAndReceive(isiRequest, defaultWaitTimeout);
            if (isiResponse[IsiMessage.MessageIdIndex] != 0x18)
            {
                throw new SecurityException("Sending Pa failed, wrong message id: got {0}, expected {1}",
                                            isiResponse[IsiMessage.MessageIdIndex],
                                            0x18);
            }
            
            if (isiResponse.IsiData[0] != 0x01)
            {
                throw new SecurityException("Sending Pa failed, error code: {0}", isiResponse.IsiData[0]);
            }
        }
        
        private static IEnumerable<IEnumerable<byte>> CreatePaMessages(Dictionary<AsedType, byte[]> asedData)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            var paMessages = new List<IEnumerable<byte>>();

            foreach (var kvp in asedData)
            {
                if (kvp.Key == AsedType.DeviceCertificate)
                {
                    int remainingSize = 0, index = 0;
                    while (index < kvp.Value.Count())
                    {
                        var keys = new List<byte[]>
                                       {
                                           new byte[] {0x34, 0x3D},
                                           new byte[] {0x34, 0x40},
                                           new byte[] {0x34, 0x41},
                                           new byte[] {0x34, 0x42},
                                       };

                        if (remainingSize > 3) break;
                        var key = keys[remainingSize++].ToList();
                        key.AddRange(Enumerable.Repeat<byte>(0x0, 2));
                        Int32 size = BitConverter.ToInt32(kvp.Value.Skip(index + 4).Take(4).ToArray(), 0);
                        index += 8;
                        while (size%4 > 0) ++size;
                        index += size + 20;
                        var val = (int)(size + 20 + 8);
                        key.AddRange(TtoA((UInt32)val).Skip(2).Take(2));
                        key.AddRange(kvp.Value.Skip(index - val).Take(val));
                        paMessages.Add(key);
                    }
                    if (remainingSize < 3) throw new SecurityException("PA Data creation failed, less than 3 certificates in message");
                }
                else
                {
                    var keys = new Dictionary<AsedType, byte[]>
                                   {
                                       {AsedType.SimLock, new byte[] {0x2B, 0x33}},
                                       {AsedType.ManuallyUnlockedFlag, new byte[] {0x2C, 0x34}},
                                       {AsedType.DrmUnlock, new byte[] {0x2D, 0x36}},
                                       {AsedType.FotaRights, new byte[] {0x33, 0x3C}}
                                   };
                    
                    if (keys.ContainsKey(kvp.Key))
                    {
                        var key = keys[kvp.Key].ToList();
                        key.AddRange(Enumerable.Repeat<byte>(0x0, 2));
                        key.AddRange(TtoA((UInt32)kvp.Value.Count()).Skip(2).Take(2));
                        key.AddRange(kvp.Value);
                        paMessages.Add(key);
                    }
                }
            }

            return paMessages;
        }

        public void WriteSimLock(IDictionary<AsedType, byte[]> asedData)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);

            if (SkipSimlockWrite) return;

            var type =
                (AsedType)
                ((asedData.ContainsKey(AsedType.InfineonSimLock2) ? (uint)AsedType.InfineonSimLock2 :
                    (asedData.ContainsKey(AsedType.InfineonSimLock3) ? (uint)AsedType.InfineonSimLock3 : 0)));

            if (type == AsedType.Unknown) throw new SecurityException("No Simlock data present in ASED data");
            
            var msg = new IsiMessage
                          {
                              Resource = (byte)0x53,
                              MessageId = (byte)0x1C,
                              IsiData = asedData[type].Skip(1).ToArray()
                          };

            IsiMessage response = messaging.SendAndReceive(msg, defaultWaitTimeout);
            if (response[IsiMessage.MessageIdIndex] != 0x1D)
            {
                throw new SecurityException(
                    "Writing SimLock failed, invalid response: got {0}, expected {1}",
                    response[IsiMessage.MessageIdIndex],
                    0x1D);
            }

            if (response.IsiData[0] != 0x00)
            {
                throw new SecurityException("Writing SimLock failed, error code: {0}", response.IsiData[0]);
            }
        }

        private static IEnumerable<byte> TtoA(UInt32 Tx)
        {
            var retval = new List<byte>();
            for(int i = 1; i <= Marshal.SizeOf(Tx); i++)
                retval.Add((byte)(Tx >> (Marshal.SizeOf(Tx) - i) * 8));
            return retval;

        }
        
        public byte[] GetTerminalResponse(IEnumerable<Byte> terminalChallenge, uint asskMask)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            var data = new List<byte>();
            Tracer<Security>.WriteInformation("GetTerminalResponse");
            if (terminalChallenge == null)
            {
                throw new SecurityException("Terminal challenge cannot be empty");
            }

            if (terminalChallenge.Count() != TerminalChallengeLength)
                throw new SecurityException("Challenge length error: Expected {0}, given {1}", TerminalChallengeLength, terminalChallenge.Count());
            data.Add(0x01); // require 64-bit answer
            data.Add(0x00); // reserved,must be 0x00
            data.Add(TerminalChallengeLongAsskSb); /// type of answer

            data.Add(0x00); // manuf_id 2 byte
            data.Add(0x00); // manuf_id 

            data.Add(0xac); // manuf_template	20 byte
            data.Add(0x4d); // manuf_template
            data.Add(0x49); // manuf_template
            data.Add(0x44); // manuf_template

            data.AddRange(Enumerable.Repeat<byte>(0x0, 4 + 5).ToArray()); // manuf_template	20 byte

            data.Add(0x00); // asskspace 
            data.Add(0x00); // asskspace 
            data.Add(0x00);// asskspace 
            data.Add(0x00); // asskspace 

            data.AddRange(TtoA(asskMask).Reverse()); // asskmask	4 byte

            data.AddRange(Enumerable.Repeat<byte>(0x0, 12).ToArray()); // Reserved  12 byte
            data.AddRange(terminalChallenge); // Challenge
                                              
            var msg = new IsiMessage
                          {
                              Resource = (byte) 0x08,
                              MessageId = (byte) 0x89,
                              IsiData = data.ToArray()
                          };

            IsiMessage response = messaging.SendAndReceive(msg, defaultWaitTimeout);
            if (response[IsiMessage.MessageIdIndex] != 0x90)
            {
                throw new SecurityException("Fetching terminal response failure, wrong message id: got {0}, expected {1}",
                                            response[IsiMessage.MessageIdIndex],
                                            0x90);
            }
            
            if (response.IsiData[0] != 0x01 && (response.IsiData[2] != TerminalResponseSb && response.IsiData[2] != TerminalResponseErrorSb))
            {
                throw new SecurityException("Invalid message received from the phone");
            }

            switch(response.IsiData[2])
            {
                case TerminalResponseSb:  
                    var ResponseLength = (UInt16)((response.IsiData[8] << 8) | response.IsiData[9]);
                    if (response.IsiData.Count() != 0x0a + ResponseLength)
                        throw new SecurityException("Terminal response size mismatch: {0} Expected: {1}", response.IsiData.Count(), 0x0a + ResponseLength);
                    
                    return response.IsiData.Skip(0x0a).Take((int)ResponseLength   ).ToArray();
                case TerminalResponseErrorSb:
                    throw new SecurityException("Terminal response error, error_type: {0} error_specifier: {1}",
                        response.IsiData[6], response.IsiData[7]);
                default:
                    throw new SecurityException("Terminal response error:  {0}", response.IsiData[2]);

            }            
        }

        public AsedType GetSimLockType()
        {
            var simlocks = from i in vplParser.Query("ProductConfiguration/Security", false, true).Cast<XElement>()
                           select new { SimLockType = (string)i.Element("SimLockType"), EsnConfiguration = i.Descendants("EsnConfiguration").SelectMany(ec => ec.Elements("EsnType"), (ec, et) => (string)et).ToList() };

            string simLockType = simlocks.First().SimLockType;

            return (AsedType)(simLockType == "DCT4V3" ? (uint)AsedType.InfineonSimLock3 : 
                                ((simLockType == "DCT4V2") || (simLockType == null))? (uint)AsedType.InfineonSimLock2 : 
                                    0);    
        }

        public IEnumerable<string> GetEsnTypes()
        {   
            var simlocks = from i in vplParser.Query(@"ProductConfiguration/Security", false, true).Cast<XElement>()
                           select new { SimLockType = (string)i.Element("SimLockType"), EsnConfiguration = i.Descendants("EsnConfiguration").SelectMany(ec => ec.Elements("EsnType"), (ec, et) => (string)et).ToList() };

            return simlocks.First().EsnConfiguration;
        }


        public void DoSecurityInFlashMode(Protocol332Settings settings, IEnumerable<byte> hwDetails = null)
        {
            if (p332 == null) p332 = new Protocol332.Protocol332(messaging) { Settings = settings };


            IEnumerable<string> esnTypes = GetEsnTypes();
            
            
            bool rdc = vplParser.Files.Any(f => f.FileSubType == "RdcCac" || f.FileSubType == "RdcCac[0]");

            var certificates = GetCertificates(esnTypes, rdc, hwDetails ?? GetHwDetails());
            WriteCertificates(certificates);
        }

        private void WriteCertificates(Dictionary<CertificateType, byte[]> certificates)
        {
            foreach (var cert in certificates)
            {
                WriteCertificate(cert.Key, cert.Value);
            }
        }
        
        private Dictionary<CertificateType, byte[]> GetCertificates(IEnumerable<string> esnTypes, bool rdc, IEnumerable<byte> hwDetails)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            var esnData = new List<byte>();
            esnData.AddRange(new byte[] { 0, 0, 0, 0x5b});
            esnData.AddRange(new byte[] { 0, 0, 0, 0x64});
            esnData.AddRange(new byte[] { 0, 0, 0, 0});
            esnData.AddRange(new byte[] { 0, 0, 0, 0});
        
            esnData.AddRange(hwDetails);

            var certificateTypes = new List<String>() { "ESN_CERT", "CCC", "HWC" };

            EsnCertificate esnCertificate = GetEsnCertificate(esnTypes, esnData, certificateTypes);
            Tracer<Security>.WriteInformation("ESN Certificates received: {0}",
                                         string.Join(", ",
                                                     esnCertificate.Certificates[0]
                                                                   .Select(b => BitConverter.ToString(b)
                                                                                            .Replace("-", " "))));

            CheckBlockAlert(esnTypes, esnCertificate.SnBlockAlert);

            var certs = ParseCertificates(certificateTypes, esnCertificate.Certificates[0]);
            if (rdc && !SkipRdcWrite)
            {
                List<byte> rdCert = GetRdCertificate(esnData);
                
                certs.Add(CertificateType.InfRdc, rdCert.ToArray());
            }

            return certs;
        }

        private static Dictionary<CertificateType, byte[]> ParseCertificates(IEnumerable<string> esnTypes, IEnumerable<byte[]> certs)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);

            if (esnTypes.Count() != certs.Count())
            {
                throw new SecurityException("Size mismatch: {0} != {1}", esnTypes.Count(), certs.Count());
            }

            var eTypes = new Dictionary<string, CertificateType>
                             {
                                 {"ESN_CERT", CertificateType.InfMidc},
                                 {"CCC", CertificateType.InfCcc},
                                 {"HWC", CertificateType.InfHwc},
                             };

            var ret = new Dictionary<CertificateType, byte[]>();

            for (int i = 0; i < certs.Count(); ++i)
            {
                if (eTypes.ContainsKey(esnTypes.ElementAt(i)))
                {
                    ret.Add(eTypes[esnTypes.ElementAt(i)], certs.ElementAt(i));
                }
                else
                {
                    throw new SecurityException("Invalid certificate type: {0}", esnTypes.ElementAt(i));
                }
            }

            return ret;
        }

        private List<byte> GetRdCertificate(IEnumerable<byte> hwDetails)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            if (dataManagerGetRdCertificateHWD == null) throw new SecurityException("dataManagerGetRdCertificateHWD unset");

            var rdCert = dataManagerGetRdCertificateHWD(hwDetails);
            var rdResponse1 = rdCert.RdSignature.Take(0x100).ToList();
            rdResponse1.AddRange(Enumerable.Repeat<byte>(0x0, 0x100 - rdResponse1.Count));
            rdResponse1.AddRange((rdCert.RdCertificate));
            
            return rdResponse1;
        }

        private static void CheckBlockAlert(IEnumerable<string> esns, IEnumerable<int> alerts)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            if (esns.Count() != alerts.Count())
            {
                throw new SecurityException("Size mismatch:  {0} != {1}",
                                            esns.Count(),
                                            alerts.Count());
            }

            for (int i = 0; i < alerts.Count(); i++)
            {
                if (alerts.ElementAt(i) == 0)
                {
                    throw new SecurityException("Empty ESN block. Type: {0}", esns.ElementAt(i));
                }
            }

        }

        private EsnCertificate GetEsnCertificate(IEnumerable<string> esnTypes,
                                                 List<byte> hwDetails,
                                                 List<string> certificateTypes)
        {

            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            var types = new Dictionary<string, string>
                            {
                                {"Imei2", "GSM2"},
                                {"Imei", "GSM"},
                                {"BluetoothId", "BT_ID"},
                                {"WlanId", "WLAN_ID"}
                            };

            var esnTypesStr = esnTypes.Select(type => types[type]).ToList();

            if (dataManagerGetEsnCertificate == null) throw new SecurityException("dataManagerGetEsnCertificate unset");

            return dataManagerGetEsnCertificate(esnTypesStr,
                                                new List<List<string>> { certificateTypes },
                                                new List<byte[]> { hwDetails.ToArray() });
        }

        public IEnumerable<byte> GetHwDetails(Protocol332Settings settings = null)
        {
            if (p332 == null && settings != null) p332 = new Protocol332.Protocol332(messaging) { Settings = settings };

            return ooscRead(pf_oosc_type.hw_details);
        }
        
        public IEnumerable<byte> ReadCertificate(Protocol332Settings settings, CertificateType certificate)
        {
            if (p332 == null) p332 = new Protocol332.Protocol332(messaging) { Settings = settings };
            var certs = new Dictionary<CertificateType, pf_oosc_type>
                            {
                                {CertificateType.InfMidc, pf_oosc_type.mi_cert},
                                {CertificateType.InfCcc, pf_oosc_type.cc_cert},
                                {CertificateType.InfHwc, pf_oosc_type.hw_cert},
                                {CertificateType.InfRdc, pf_oosc_type.rd_cert},
                            };

            if (!certs.ContainsKey(certificate)) throw new SecurityException("Certificate reading unsucessful. Unsupported certificate type: {0}", certificate);

            return ooscRead(certs[certificate]);
        }

        private IEnumerable<byte> ooscRead(pf_oosc_type ulIfxCertType)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            IEnumerable<byte> dataLen = OoscControl(pf_oosc_action.read, ulIfxCertType, 0, 0);

            int size1 = BitConverter.ToInt32(dataLen.ToArray(), 0);
            return ReadCertData((uint)size1);
        }

        private IEnumerable<byte> ReadCertData(uint length)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            IEnumerable<byte> dataPtr = TtoA(length).Reverse();
            var data = p332.SendAndReceive(PackageType.ReqOutOfSessionDataRead, dataPtr, (int)length);
            return data;
        }

        IEnumerable<byte> OoscControl(pf_oosc_action ulAction, pf_oosc_type ulType, uint ulLength, uint ulArguments)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            var payload = new List<byte>();
            payload.AddRange(TtoA((uint)ulAction).Reverse());
            payload.AddRange(TtoA((uint)ulType).Reverse());
            payload.AddRange(TtoA(ulLength).Reverse());
            payload.AddRange(TtoA(ulArguments).Reverse());

            var oosc = p332.SendAndReceive(PackageType.ReqOutOfSessionControl, payload, 4);
            return oosc;
        }

        public void WriteCertificate(Protocol332Settings settings, CertificateType certType, IEnumerable<byte> cert)
        {
            if (p332 == null) p332 = new Protocol332.Protocol332(messaging) { Settings = settings };
            WriteCertificate(certType, cert);
        }

        private void WriteCertificate(CertificateType certType, IEnumerable<byte> cert)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            Tracer<Security>.WriteInformation("Writing {0} certificate: {1}", certType, BitConverter.ToString(cert.ToArray()).Replace("-", " "));
            var certs = new Dictionary<CertificateType, pf_oosc_type>
                            {
                                {CertificateType.InfMidc, pf_oosc_type.mi_cert},
                                {CertificateType.InfCcc, pf_oosc_type.cc_cert},
                                {CertificateType.InfHwc, pf_oosc_type.hw_cert},
                                {CertificateType.InfRdc, pf_oosc_type.rd_cert},
                            };

            if (!certs.ContainsKey(certType)) throw new SecurityException("Certificate writing unsucessful. Unsupported certificate type: {0}", certType);

            var data = cert.ToList();
            if (data.Count % 2 != 0) data.Add(0xff);

            OoscControl(pf_oosc_action.write, certs[certType], (uint)data.Count, 0);
            var p = p332.SendAndReceive(PackageType.ReqOutOfSessionDataWrite, data, 2);
            OoscControl(pf_oosc_action.commit, pf_oosc_type.secure_area, 0, 0);
        }

        public bool IsRdcPresent()
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            var msg = new IsiMessage
                          {
                              Resource = (byte) 0x08,
                              MessageId = (byte) 0x35,
                              IsiData = new Byte[2],
                          };
            
            IsiMessage response = messaging.SendAndReceive(msg, defaultWaitTimeout);
            if (response[IsiMessage.MessageIdIndex] != 0x36)
            {
                throw new SecurityException("RDC presence check failed, wrong message id: got {0}, expected {1}",
                                            response[IsiMessage.MessageIdIndex],
                                            0x36);
            }

            return response.IsiData[0] == 0x01;
        }

        public bool IsCertificatePresent(ushort groupId, ushort index)
        {
            Tracer<Security>.WriteInformation(MethodInfo.GetCurrentMethod().Name);
            var data = new List<byte>();
            data.AddRange(TtoA(groupId).Skip(2));
            data.AddRange(TtoA(index).Skip(2));
            data.AddRange(Enumerable.Repeat<byte>(0x0, 2)); // row_at_end
            data.AddRange(TtoA(0)); // row_length
            data.AddRange(TtoA(10)); // cert_length
            
            var msg = new IsiMessage
            {
                Resource = (byte)0x23,
                MessageId = (byte)0x04,
                IsiData = data.ToArray(),
            };

            IsiMessage response = messaging.SendAndReceive(msg, defaultWaitTimeout);
            if (response[IsiMessage.MessageIdIndex] != 0x05)
            {
                throw new SecurityException("RDC presence check failed, wrong message id: got {0}, expected {1}",
                                            response[IsiMessage.MessageIdIndex],
                                            0x05);
            }

            return response.IsiData[0] == 0x00;
        }

        public bool SkipSimlockWrite
        {
            [DebuggerHidden] 
            get { return skipSimlockWrite; }
            [DebuggerHidden] 
            set { skipSimlockWrite = value; }
        }

        public void DoCertificateCheck(bool skipRdc = true)
        {
            var certsAndOffsets = new Dictionary<string, ushort>
                                      {
                                          {"DEVICE_KEYSET", 11},
                                          {"Device certificate", 13},
                                          {"IAP certificate", 16},
                                          {"IAP test certificate", 19},
                                          {"SVCTAG certificate", 22},
                                      };
            var errs = new List<string>();
            if (!skipRdc && !IsRdcPresent()) errs.Add("Rdc");

            foreach (var kvp in certsAndOffsets)
            {
                if (!IsCertificatePresent(0x0155, kvp.Value)) errs.Add(kvp.Key);
            }

            if (errs.Any())
            {
                throw new SecurityException("Certificate check failed. The following certificates are not written to the phone: {0}", string.Join(", ", errs));
            }
        }

        public VplParser VplParser
        {
            [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations",
                Justification = "TD.SecurityLib can't work without VPL")]
            
            get { if (vplParser==null) throw new SecurityException("VPL parser not set"); return vplParser; }
            set { vplParser = value; }
        }
    }
}
