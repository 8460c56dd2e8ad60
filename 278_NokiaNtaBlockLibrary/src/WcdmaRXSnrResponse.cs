/*
 * Carries the SNR and IQ difference values returned for a WCDMA receive SNR measurement, on top of
 * the status and info held by ResponseSubBlockData. It can be built empty, from the two values, or
 * from a status and info pair passed to the base class, and it reports a fixed SubBlockType.
 */
using System;

namespace Nokia.NtaBlockLibrary
{
  /// <summary>
  /// Represents a wcdmaRX Snr Response.
  /// </summary>
  public sealed class WcdmaRXSnrResponse : ResponseSubBlockData
  {
    /// <summary>
    /// SNR [dB] Q(2,5) datatype Uint16.
    /// </summary>
    private Int16 snr;

    /// <summary>
    /// IQ Difference [dB] Q(2,5) datatype Uint16.
    /// </summary>
    private Int16 iqDifference;

    /// <summary>
    /// Represents the WcdmaRXSnrResponse class.
    /// </summary>
    public WcdmaRXSnrResponse()
    {
    }

    /// <summary>
    /// Initializes a new instance of the WcdmaRXSnrResponse class.
    /// </summary>
    /// <param name="snr">The Signal-To-Noise ratio value.</param>
    /// <param name="iqDifference">The IQ Difference value.</param>
    public WcdmaRXSnrResponse(Int16 snr, Int16 iqDifference)
    {
      // This constructor passes nothing to the base class, so status and info are left to the
      // parameterless ResponseSubBlockData constructor.
      this.SNR = snr;
      this.IqDifference = iqDifference;
    }

    /// <summary>
    /// Initializes a new instance of the WcdmaRXSnrResponse class.
    /// </summary>
    /// <param name="status">Status for response.</param>
    /// <param name="info">Information.</param>
    public WcdmaRXSnrResponse(int status, int info)
      : base(status, info)
    {
    }

    /// <summary>
    /// Defines SubBlockType of SubBlock.
    /// This is used to get the sub block type of the WCDMA RX SNR response sub block.
    /// </summary>
    /// <value>SubBlockType.</value>
    public override SubBlockType SubBlockType
    {
      get { return SubBlockType.WcdmaRXSnrResponse; }
    }

    /// <summary>
    ///  Clone implementation.
    /// </summary>
    /// <returns>Reurns clone object.</returns>
    public override object Clone()
    {
      // MemberwiseClone makes a shallow copy. The two Int16 fields here are value types, so the
      // copy's SNR and IqDifference are independent of the original.
      return this.MemberwiseClone();
    }

    /// <summary>
    /// This method globalizes and encapsulates the Signal-To-Noise value.
    /// </summary>
    /// <value>Property that Encapsulate The S/N Ratio Value.</value>
    public Int16 SNR
    {
      // Raw fixed-point value as received; no scaling is applied here.
      get 
      { 
        return snr; 
      }
      set 
      { 
        snr = value; 
      }
    }

    /// <summary>
    /// This method globalizes and encapsulates the IQ Difference.
    /// </summary>
    /// <value>Property that Encapsulate The vIQDifference Value.</value>
    public Int16 IqDifference
    {
      get 
      { 
        return iqDifference; 
      }
      set 
      { 
        iqDifference = value; 
      }
    }
  }
}
