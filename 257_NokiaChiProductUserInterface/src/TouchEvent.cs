/*
 * Chi copy of the Braretix user interface library's TouchEvent.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
namespace Nokia.Chi.Product.UserInterface
{
    #region Touch Test related API
  /// <summary>
  /// One touch sample; TouchTestResultRead returns an array of these.
  /// </summary>
  public class TouchEvent
  {
      public enum TouchStates
    {
         /// <summary>
        /// Touch is Pressed first time.
        /// </summary>
        TouchPressed,

/// <summary>
        /// Touch is still existing and being moved
        /// </summary>
        TouchMoved,
        /// <summary>
        /// Touch is Released
        /// </summary>
        TouchReleased
    }

    /// <summary>
    /// Reported in the range the phone gives through TouchConf.Xmax and Ymax.
    /// </summary>
    public int Xcordinate;

    public int Ycordinate;

    public int Pressure;

    public TouchStates TouchState;
  }

    #region Get Touch Configuration

  /// <summary>
  /// Xmax and Ymax give the coordinate range that TouchEvent positions use.
  /// </summary>
  public class TouchConf
  {
      public int Xmax;
      public int Ymax;
  }

     #endregion
    #endregion
}
