/*
 * Value types of the NTA sub blocks: bands, time slot and sub frame masks, modulations, signal
 * paths and the audio channels. Where the blocks' descriptions give the numbers, the values
 * follow them.
 */
using System;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>GSM frequency bands.</summary>
    public enum GsmBand
    {
        GSM850 = 0,
        GSM900 = 1,
        GSM1800 = 2,
        GSM1900 = 3,
        GSM450 = 4,
        E_GSM900 = 5,
    }

    /// <summary>WCDMA frequency bands.</summary>
    public enum WcdmaBand
    {
        band_I = 0,
        band_II = 1,
        band_III = 2,
        band_IV = 3,
        band_V = 4,
        band_VI = 5,
        band_VIII = 7,
    }

    /// <summary>LTE frequency bands.</summary>
    public enum LteBand
    {
        band_I = 0,
        band_II = 1,
        band_III = 2,
        band_IV = 3,
        band_V = 4,
        band_VII = 6,
        band_VIII = 7,
        band_XX = 19,
    }

    /// <summary>TD-SCDMA frequency bands.</summary>
    public enum TdScdmaBand
    {
        band_I = 0,
        band_II = 1,
        band_III = 2,
        band_IV = 3,
        band_V = 4,
        band_VI = 5,
    }

    /// <summary>CDMA2000 band classes.</summary>
    public enum Cdma2kBand
    {
        BC0 = 0,
        BC1 = 1,
    }

    /// <summary>WLAN bands with their standards (high byte standard, low byte band).</summary>
    public enum WlanBand
    {
        Band2_4GHz_CW = 0x0000,
        Band2_4GHz_11b = 0x0200,
        Band2_4GHz_11g = 0x0300,
        Band2_4GHz_11n = 0x0400,
        Band2_4GHz_11ad = 0x0700,
        Band4_9GHz_CW = 0x0001,
        Band4_9GHz_11y = 0x0501,
        Band5_0GHz_CW = 0x0002,
        Band5_0GHz_11a = 0x0102,
        Band5_0GHz_11n = 0x0402,
        Band5_0GHz_11ac = 0x0602,
        Band5_0GHz_11ad = 0x0702,
    }

    /// <summary>RF signal path of a measurement.</summary>
    public enum RFSignalPath
    {
        MainPath = 0,
        DiversityPath = 1,
    }

    /// <summary>Active GSM time slots, one bit each.</summary>
    [Flags]
    public enum GsmTimeSlots
    {
        None = 0,
        TS0 = 0x01,
        TS1 = 0x02,
        TS2 = 0x04,
        TS3 = 0x08,
        TS4 = 0x10,
        TS5 = 0x20,
        TS6 = 0x40,
        TS7 = 0x80,
    }

    /// <summary>Active TD-SCDMA time slots, one bit each.</summary>
    [Flags]
    public enum TdScdmaTimeSlots
    {
        None = 0,
        TS0 = 0x01,
        TS1 = 0x02,
        TS2 = 0x04,
        TS3 = 0x08,
        TS4 = 0x10,
        TS5 = 0x20,
        TS6 = 0x40,
    }

    /// <summary>Data that a GSM transmission sends.</summary>
    public enum GsmTxDataTypes
    {
        AllZero = 0,
        AllOnes = 1,
        PseudoData = 2,
        StaticData = 3,
        DummyData = 4,
    }

    /// <summary>LTE modulation types.</summary>
    public enum LteModulation
    {
        QPSK = 0,
        QAM16 = 1,
        QAM64 = 2,
    }

    /// <summary>Active LTE sub frames, one bit each.</summary>
    [Flags]
    public enum LteSubFrames
    {
        None = 0,
        SF0 = 0x001,
        SF1 = 0x002,
        SF2 = 0x004,
        SF3 = 0x008,
        SF4 = 0x010,
        SF5 = 0x020,
        SF6 = 0x040,
        SF7 = 0x080,
        SF8 = 0x100,
        SF9 = 0x200,
    }

    /// <summary>Disabled or enabled setting.</summary>
    public enum EnableMode
    {
        Disable = 0,
        Enable = 1,
    }

    /// <summary>CDMA2000 radio configurations.</summary>
    public enum Cdma2kRadio
    {
        RC1 = 1,
        RC2 = 2,
        RC3 = 3,
        RC4 = 4,
    }

    /// <summary>I or Q samples of an IQ measurement.</summary>
    public enum IQSelect
    {
        IQ_INVALID = 0,
        I = 1,
        Q = 2,
        IQ = 3,
    }

    /// <summary>Audio input channels, one bit each.</summary>
    [Flags]
    public enum AudioInputChannel
    {
        None = 0,
        RefMic = 0x01,
        Headset = 0x02,
        ErrorMic = 0x04,
        AuxMic1 = 0x08,
        AuxMic2 = 0x10,
        HeadsetNahjack = 0x20,
    }

    /// <summary>Audio output channels, one bit each.</summary>
    [Flags]
    public enum AudioOutputChannel
    {
        None = 0,
        Earpiece = 0x01,
        IhfL = 0x02,
        IhfR = 0x04,
        XearL = 0x08,
        XearR = 0x10,
        HearingAidCoil = 0x20,
        HeadsetNahj = 0x40,
        Ihf = IhfL | IhfR,
        Headset = XearL | XearR,
    }

    /// <summary>Audio channels of a recording, one bit each.</summary>
    [Flags]
    public enum AudioChannel
    {
        Left = 0x01,
        Right = 0x02,
        Both = Left | Right,
    }

    /// <summary>Where a recorded audio file is kept.</summary>
    public enum AudioFileLocation
    {
        Ram = 0,
        FileSystem = 1,
    }

    /// <summary>Kind of a proximity calibration point.</summary>
    public enum ProxCalibPointType
    {
        Near = 0,
        Far = 1,
    }

    /// <summary>RF path of the RF initialization.</summary>
    public enum RfPath
    {
        RfPathIn = 0,
        RfPathOut = 1,
    }

    /// <summary>RF system of the RF initialization.</summary>
    public enum RFMode
    {
        GSM = 0,
        UMTS = 1,
        LTE = 2,
        TDSCDMA = 3,
        CDMA2K = 4,
    }

    /// <summary>Logical ADC channel of an energy management measurement (the phone's ADC channel numbers).</summary>
    public enum EmAdcLogicalChannel
    {
        VBAT = 0x1,
        VCHAR = 0x2,
        IBAT = 0xE,
    }

    /// <summary>Charging during an energy management measurement.</summary>
    public enum EmChargeMode
    {
        NoChargingMode = 0,
        UsbCharging = 1,
        WirelessCharging = 2,
    }
}
