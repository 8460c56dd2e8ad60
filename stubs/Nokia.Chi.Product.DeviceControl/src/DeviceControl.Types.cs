/*
 * Stands in for the Chi DeviceControl library (Nokia.Chi.Product.DeviceControl), which the Chi plug-ins call and
 * which did not come with the code: the Chi copy of its Braretix twin's DeviceControl.Types.cs (172_NokiaBraretixProductDeviceContro), whose ISI
 * messages go through the Chi messaging to the simulated phone.
 */
using System;

namespace Nokia.Chi.Product.DeviceControl
{
    public struct DeviceState
    {
        //UINT8
        public DeviceMode CurrentState;

        //UINT8
        public DeviceMode TargetState;
    }

    public struct DeviceStatus
    {
        public DeviceMode DeviceMode;
        public int ConnectionStatus;
        public string Psn;
        public string TestServerVersion;
        public DateTime ReleaseDate;
        public string TestServerVersionComment;
    }

    public struct NetworkInfo
    {
        public int ResponseStatus;
        public int ModemId;
        public int InfoMnc;
        public int InfoMcc;
        public NetworkBandInfo NetBandInfo;
        public int SignalStrenght;
        public int SnrsStrenght;
    }

    public struct GyroscopeCalibData
    {
        public Int32 CalibrationStatus;
        public Int32 OffsetSampleX;
        public Int32 OffsetSampleY;
        public Int32 OffsetSampleZ;
        public Int32 OffsetSampleStDevX;
        public Int32 OffsetSampleStDevY;
        public Int32 OffsetSampleStDevZ;
        public Int32 SampleCount;
        public Int32 Temperature;
    }

    public struct LogFile
    {
        public string LogFileName;
        public long LogFileSize;
    }

    public struct BootUpStatus
    {
        public bool ResponseMsgFailed;
        public bool RF;
        public bool WLAN;
        public bool BT;
        public bool FM;
        public bool GPS;
        public bool Res6;
        public bool Res7;
        public bool Res8;
        public bool Res9;
        public bool Res10;
        public bool Res11;
        public bool Res12;
        public bool Res13;
        public bool Res14;
        public bool Res15;
        public bool Res16;
    }

    /// <summary>
    /// Each value is a single bit, so a boot-up status word can carry several of these flags at
    /// once; the values match the named flags in BootUpStatus.
    /// </summary>
    internal enum BootUpIdentifiers
    {
        RF = 0x1,
        WLAN = 0x2,
        BT = 0x4,
        FM = 0x8,
        GPS = 0x10,
    }

    /// <summary>
    /// Values are sent as single bytes, per the UINT8 notes on DeviceState, so every member must
    /// stay within 0 to 255.
    /// </summary>
    public enum DeviceMode
    {
        // Non FINUI modes
        PowerOff = 0,
        Normal = 1,
        Test = 4,
        Local = 5,
        TestServerShutDown = 6,
        //FINUI - Normal MTC1 state
        FinuiReadiness = 7,
        RfInactive = 10,
        Flash = 20,
        /// <summary>
        /// 255 is the largest value a byte can hold.
        /// </summary>
        ModeTransitionOngoing = 255,
    }

    /// <summary>
    /// Shares numbering with DeviceMode for the first values, but 10 to 12 differ in meaning from
    /// DeviceMode 10 and 20; do not cast one enum to the other beyond the shared values.
    /// </summary>
    public enum MTCStateMode
    {
        // Non FINUI modes
        PowerOff = 0,
        Normal = 1,
        Test = 4,
        Local = 5,
        TestServerShutDown = 6,
        // FINUI
        RfInactive = 10,
        ExposeFlashport = 11,
        Reset = 12,
    }

    public enum CallStatus
    {
        TestCallUnknown = 0,
        TestCallInactive = 1,
        TestCallIncoming = 2,
        TestCallConnecting = 3,
        TestCallActive = 4
    }

    public enum Operator
    {
        ProductionTester = 0x01,
        NokiaTestNetwork = 0x02,
        SimCardSelection = 0x0F,
    }

    public enum NetworkRfMode
    {
        Gsm = 0x01,
        Wcdman = 0x02,
        Tdscdma = 0x03,
        Lte = 0x04,
        Cdma2K = 0x05,
    }

    /// <summary>
    /// The high byte names the radio technology and matches NetworkRfMode (Gsm 0x01 gives 0x01xx,
    /// Lte 0x04 gives 0x04xx); the low byte is the band, with 0xFF meaning undefined.
    /// </summary>
    public enum NetworkBandInfo
    {
        Gsm850 = 0x0100,
        Gsm900,
        Gsm1800,
        Gsm1900,
        GsmUndefined = 0x01FF,

        Wcdma1 = 0x0200,
        Wcdma2,
        Wcdma3,
        Wcdma4,
        Wcdma5,
        Wcdma6,
        Wcdma7,
        Wcdma8,
        Wcdma9,
        Wcdma10,
        Wcdma11,
        Wcdma12,
        Wcdma13,
        Wcdma14,
        Wcdma15,
        Wcdma16,
        Wcdma17,
        Wcdma18,
        Wcdma19,
        Wcdma20,
        Wcdma21,
        Wcdma22,
        /// <summary>
        /// Explicit value breaks the implicit run: Wcdma22 is 0x0215, and 0x0216 and 0x0217 have no
        /// member.
        /// </summary>
        Wcdma25 = 0x0218,
        WcdmaUndefined = 0x02FF,

        Tdscdma1 = 0x0300,
        Tdscdma2,
        Tdscdma3,
        Tdscdma4,
        Tdscdma5,
        Tdscdma6,
        TdscdmaUndefined = 0x03FF,

        Lte1 = 0x0400,
        Lte2,
        Lte3,
        Lte4,
        Lte5,
        Lte6,
        Lte7,
        Lte8,
        Lte9,
        Lte10,
        Lte11,
        Lte12,
        Lte13,
        Lte14,
        /// <summary>
        /// Lte14 is 0x040D; the explicit 0x0410 leaves 0x040E and 0x040F without a member.
        /// </summary>
        Lte17 = 0x0410,
        Lte18,
        Lte19,
        Lte20,
        Lte21,
        /// <summary>
        /// Lte21 is 0x0414; numbering restarts at 0x0420, so inserting a member in the run above
        /// would shift no later value.
        /// </summary>
        Lte33 = 0x0420,
        Lte34,
        Lte35,
        Lte36,
        Lte37,
        Lte38,
        Lte39,
        Lte40,
        LteUndefined = 0x04FF,

        Cdma2K0 = 0x0500,
        Cdma2K1,
        Cdma2K2,
        Cdma2K3,
        Cdma2K4,
        Cdma2K5,
        Cdma2K6,
        Cdma2K7,
        Cdma2K8,
        Cdma2K9,
        Cdma2K10,
        /// <summary>
        /// Hex 0x0511 follows Cdma2K10 at 0x050A, so 0x050B to 0x0510 are unnamed.
        /// </summary>
        Cdma2K11 = 0x0511,
        Cdma2K12,
        Cdma2K13,
        Cdma2K14,
        Cdma2K15,
        Cdma2K16,
        Cdma2K17,
        Cdma2K18,
        Cdma2K19,
        /// <summary>
        /// Cdma2K19 is 0x0519; 0x051A to 0x051F are unnamed.
        /// </summary>
        Cdma2K20 = 0x0520,
        Cdma2K21,
        Cdma2KUndefined = 0x05ff,
    }

    public enum TraceLogType
    {
        TestServer = 0x00,
        Label = 0x01,
        Oat = 0x02,
        SecDriver = 0x03
    }
    public enum TraceLogRevision
    {
        Current = 0x00,
        Previous = 0x01
    }
}
