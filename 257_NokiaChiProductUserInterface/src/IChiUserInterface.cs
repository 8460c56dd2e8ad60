/*
 * Chi copy of the Braretix user interface library's IBraretixUserInterface.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
using System;
using Nokia.Chi.Connectivity.Messaging;

namespace Nokia.Chi.Product.UserInterface
{
  /// <summary>
  /// CLSCompliant(false) is needed because LedControlOff and LedControlOn take uint channel masks,
  /// which are not CLS types.
  /// </summary>
  [CLSCompliant(false)]
public   interface IChiUserInterface : IInitializable, IReleasable
  {

    #region definition

    #region Configurable properties

    /// <summary>
    /// Timeout used in sending of 'configure' messages.
    /// </summary>
    long ConfigureTimeout { get; set; }


    /// <summary>
    /// Time to wait response messages after a request has been sent to phone
    /// </summary>
    TimeSpan ResponseTimeout { get; set; }

    #endregion

    #region General

  /// <summary>
  /// This method starts the touch test. Modes are Touchpad base and VGA base touch test
  /// </summary>
  /// <returns>Test Result</returns>
    int TouchTestStart();
   

  /// <summary>
  /// This API will issue request to TS_SB_REQ_TOUCHPAD_RAWDATA_REQ for Getting the 
  /// RAW dataon user request
  /// </summary>
  /// <param name="dataType">Type of Raw data mutual selfRX or selfTX</param>
  /// <returns>Touch Raw data information</returns>
    int TouchpadRawdataReadReq(byte dataType, out TS_SB_TOUCHPAD_SB_RAWDATA returnValue1);




  /// <summary>
  /// This API is  Issuing the request to TS_SB_REQ_TOUCHPAD_ACTION_TYPE with 
  /// TYPE_READ_TOUCHPAD_HWINFO for getting the Touch Panel Vendor,Touch ICVendor/IC ID 
  /// and Touchpanel Firmwareversion.
  /// </summary>
  /// <returns>Touch Panel Vendor,Touch ICVendor/IC ID  and Touchpanel Firmwareversion.</returns>
    int TsTouchpadActionTypeHwInfoRead(out TS_SB_TOUCHPAD_HWINFO ts_sb_touchpad_hwinfo);
   



  /// <summary>
  /// This API is Issuing request to TS_SB_REQ_TOUCHPAD_ACTION_TYPE with 
  /// READ_TOUCHPAD_BIST_LIMIT for getting the BIST limit.
  /// </summary>
  /// <returns>BIST limit</returns>
    int TsTouchpadActionTypeBistLimitRead(out TS_SB_TOUCHPAD_BIST_LIMIT ts_sb_touchpad_bist_limit);
   


  /// <summary>
  /// This API is Issuing request to TS_SB_REQ_TOUCHPAD_ACTION_TYPE with 
  /// WRITE_TOUCHPAD_BIST_LIMIT for writing the BIST limit.
  /// </summary>
  /// <returns>BIST limit</returns>
  int TsTouchpadActionTypeBistLimitWrite(TS_SB_TOUCHPAD_BIST_LIMIT ts_sb_touchpad_bist_limit);

    /// <summary>
    /// Configures the Mode of Coordinates required in the output and the number
    ///of Coordinates that the test should provide. 
    /// </summary>
    /// <returns>Coordinate Modes and Number of Coordinates</returns>
    TouchConf TouchTestConfigurationRead();


    /// <summary>
    /// This method returns results of Touch test. This API will wait for infinite time 
    /// for Touch Event from phone. 
    /// Test should be stopped by user command.
    /// </summary>
    /// <returns>Location Coordinates, Type of Touch(Touch Pressed/Moved/Released)
    /// of Array of Size of Number of Coordinates configured</returns>
    TouchEvent[] TouchTestResultRead(out int responseStatus);
    
    /// <summary>
    /// This method stops the touch test. 
    /// </summary>
    /// <returns>Test Result</returns>
    int TouchTestStop();
    #endregion

    #region Display APIs
    /// <summary>
    /// The DisplayPattern overload covers the named patterns; the int overload lets a caller pass a
    /// pattern code that has no enum member.
    /// </summary>
    int DisplayTestPicture(int dispID,DisplayPattern pattern);
    int DisplayTestPicture(int dispID,int pattern);
    #endregion

    #region Keypad APIs
    /// <summary>
    /// Presses are reported through KeypadResultRead, so start is expected before reading and stop
    /// after.
    /// </summary>
    int KeypadTestStart();

    int KeypadTestStop();

    /// <summary>
    /// ScanCode and State are read as parallel arrays, one entry per key event.
    /// </summary>
    KeypadResult KeypadResultRead();
    #endregion

    #region Led APIs
    int AllLedOff();

    /// <summary>
    /// channels is a bitmask of LedChannelBitmap values OR'ed together, so one call can switch
    /// several LEDs.
    /// </summary>
    int LedControlOff(uint channels);

    /// <summary>
    /// Uses the same OR'ed channel mask as LedControlOff; the given intensity applies to every
    /// channel in the mask.
    /// </summary>
    int LedControlOn(uint channels,int intensity);

    /// <summary>
    /// Reports the phone's channels as LedChannels, giving each channel value with its name.
    /// </summary>
    LedChannels LedConfRead();

    #endregion

    #region Audio APIs
    int AudioTestIhfSelfCalibrate();
    #endregion

    #region Display calibration APIs

    /// <summary>
    /// The picture is a grid of RowCount by ColumnCount boxes, each coloured from
    /// ColorCalibrationPicture.ColorDatas.
    /// </summary>
    int DisplayCalibrationPicture(ColorCalibrationPicture colorCalibPicture);
    int SetDisplayCalibrationMode(ColorCalibrationMode colorCalibMode);
    /// <summary>
    /// Carries the measurements taken while the calibration pictures were shown.
    /// </summary>
    int DisplayWriteCalibrationData(ColorCalibrationData colorCalibData);

    DisplayCalibTargetsData DisplayCalibrationTargetsRead();

    /// <summary>
    /// Returns an int status code, like the other calls here.
    /// </summary>
    int DisplayCalibrationDelete();

    #endregion
    #endregion

}


}
