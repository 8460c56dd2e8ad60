/*
 * Wraps a single UInt16 of data for an RF inform sub block, editable in the property grid and
 * identified by a fixed SubBlockType. The value is stored as given.
 */
using System;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
  /// <summary>
  /// Defines a Rf Inform request.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PropertySorter))]
  public sealed class RfInformRequest : SubBlock
  {
    /// <summary>
    /// Information to be written.
    /// </summary>
    [NonSerialized]
    private UInt16 information;
    
    /// <summary>
    /// Initializes a new instance of the RfInformRequest class.
    /// </summary>
    public RfInformRequest()
      : base()
    { 
    }
    
    /// <summary>
    /// Initializes a new instance of the RfInformRequest class.
    /// </summary>
    /// <param name="information">Information.</param>
    public RfInformRequest(UInt16 information)
    {
      // There is no explicit base call, so the parameterless SubBlock constructor runs before the
      // value is stored.
      this.Information = information;
    }

    /// <summary>
    /// This method globalize and encapsulates the sub block type as RfInformRequest.
    /// </summary>
    /// <value>The SubBlockType.</value>
    [PropertyOrder(0)]
    public override SubBlockType SubBlockType
    {
      get { return SubBlockType.RfInformRequest; }
    }
    /// <summary>
    /// gets or sets the Information.
    /// </summary>
    /// <value>The Information.</value>
    [PropertyOrder(1)]
    [Description("Data to write")] 
    public UInt16 Information
    {
      get { return information; }
      set { information = value; }
    }
  }
}
