/*
 * Asks for receive synchronisation on a list of expected GSM points, which are handed to
 * GsmSubBlockPoints, with a timeout counted in GSM frames. The SubBlockType is fixed, and the
 * timeout is stored without checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
  /// <summary>
  /// This class defines an GsmRXSyncRequest.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PropertySorter))]
  public sealed class GsmRXSyncRequest : GsmSubBlockPoints, ISerializable
  {
    /// <summary>
    /// Time out value.
    /// </summary>
    [NonSerialized]
    private UInt16 timeout;

    /// <summary>
    /// Initializes a new instance of the GsmRXSyncRequest class.
    /// </summary>
    public GsmRXSyncRequest()
      : base()
    { 
    }

    /// <summary>
    /// Initializes a new instance of the GsmRXSyncRequest class.
    /// </summary>
    /// <param name="points">Point instance.</param>
    /// <param name="timeout">Time out value.</param>
    public GsmRXSyncRequest(List<GsmRXPoint> points, UInt16 timeout)
      : base(points)
    {
      this.Timeout = timeout;
    }

    /// <summary>
    /// This method globalize and encapsulates the sub block type, GsmRXSyncRequest.
    /// </summary>
    /// <value>The SubBlockType.</value>
    [PropertyOrder(0)]
    public override SubBlockType SubBlockType
    {
      get
      { 
        return SubBlockType.GsmRXSyncRequest; 
      }
    }

    /// <summary>
    /// This method globalize and encapsulates the time out value.
    /// </summary>
    /// <value> The Timeout.</value>
    [Description("Unit of measure : GSM Frame Time\r\nRange: [0;302.47] s\r\nResolution : 48/13.10e6 * 1250 s/bit")]
    [PropertyOrder(10)]
    public UInt16 Timeout
    {
      // One unit is one GSM frame, about 4.615 ms according to Constant.gsmFrameTimeSec. The
      // UInt16 maximum of 65535 therefore gives 65535 × 0.0046154 ≈ 302.47 s.
      get 
      { 
        return this.timeout;
      }
      set 
      { 
        this.timeout = value; 
      }
    }

    #region ISerializable Members

    public new void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);

      info.AddValue("timeout", timeout);
    }

    private GsmRXSyncRequest(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      timeout = info.GetUInt16("timeout");
    }

    #endregion
  }
}
