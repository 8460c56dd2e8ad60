namespace Nokia.NtaBlockLibrary.SignalAdaption
{
  /// <summary>
  /// Defines a constant
  /// </summary>
  public static class Constant
  {
    /// <summary>
    ///  DownLink offset attribute
    /// </summary>
    public static double gsmRxOffsetFrequency_Hz = 67710; //in Hz (67.71 kHz)

    /// <summary>
    /// To get the Frame time from frame number, Attribute.
    /// </summary>
    public static double gsmFrameTimeSec = 0.004615384615384616; //in sec

    /// <summary>
    /// GSM slot time, Attribute.
    /// </summary>
    public static double gsmSlotTimeSec = 0.000576923076923077; //in sec

    /// <summary>
    /// GSM symbol time, Attribute.
    /// </summary>
    public static double gsmSymbolTimeSec = 0.0000036923076923076925; //in sec

    /// <summary>
    /// DownLink offset attribute
    /// </summary>
    public static double cdmaRxOffsetFrequency_Hz = 0.0d;

    /// <summary>
    /// To get the Frame time from frame number, Attribute.
    /// </summary>
    public static double cdmaFrameTimeSec_ms = 20; //20ms

    /// <summary>
    /// CDMA chip time, Attribute.
    /// </summary>
    public static double cdmaChipTimeSec = 8.1380208333333336E-07; 

    /// <summary>
    /// DownLink offset attribute
    /// </summary>
    public static double wcdmaRxOffsetFrequency_Hz = 0.0d;

    /// <summary>
    /// T: number of WCDMA chips in one slot 2560 .
    /// </summary>
    public static uint wcdmaTimeSlotInChips = 2560;

    /// <summary>
    /// T_frame: WCDMA frame time = 10 ms.
    /// </summary>
    public static double wcdmaFrameTimeSec = 0.01;

    /// <summary>
    /// T_slot: WCDMA slot time.
    /// T_slot = WCDMA frame time/ 15 = 0.01/15 = 2/3 ms.
    /// </summary>
    public static double wcdmaSlotTimeSec = 0.0006666666666666666;

    /// <summary>
    /// T: WCDMA chip time = WCDMA slot rime / number of chips in one slot = (2/3*10^-3) / 2560 [s]
    /// </summary>
    public static double wcdmaChipTimeSec = 2.6041666666666670E-07; 

    /// <summary>
    /// Initializes frequency of Td-Scdma
    /// </summary>
    public static double tdscdmaRxOffsetFrequency_Hz = 0.0d;

    /// <summary>
    /// Initializes sub frame of tdscdma
    /// </summary>
    public static double tdscdmaSubFrameTimeSec = 0.005d;

    /// <summary>
    /// Initialize frame time of Tdscdma
    /// </summary>
    public static double tdscdmaFrameTimeSec = 0.01d;

    /// <summary>
    /// Initialize slot time of Tdscdma
    /// </summary>
    public static double tdscdmaSlotTimeSec = 0.000675d;

    /// <summary>
    /// Initialize chip time of Tdscdma
    /// </summary>
    public static double tdscdmaChipTimeSec = 7.81250E-07d;

    /// <summary>
    /// Initialize Special slot time of Tdscdma
    /// </summary>
    public static double tdscdma3SpecialSlotsTimeSec = tdscdmaFrameTimeSec - (tdscdmaSlotTimeSec * 7);

    /// <summary>
    /// LTE sample rate attribute.
    /// </summary>
    public static double lteSampleRate_ms = 5.208333333333334E-05;
  }
}
