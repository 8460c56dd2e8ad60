/*
 * Base classes of the NTA sub blocks: a request or response block that knows its own type and
 * serializes its fields, the response block with the phone's status and info words, and the
 * response block that also carries a list of data words.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Kinds of sub blocks that the library defines.
    /// </summary>
    public enum SubBlockType
    {
        Cdma2kRXAlignRequest,
        Cdma2kRXAlignResponse,
        Cdma2kRXFerRequest,
        Cdma2kRXFerResponse,
        Cdma2kRXGainCalibRequest,
        Cdma2kRXGainCalibResponse,
        Cdma2kRXIQRequest,
        Cdma2kRXIQResponse,
        Cdma2kRXRssiRequest,
        Cdma2kRXRssiResponse,
        Cdma2kRXSnrRequest,
        Cdma2kRXSnrResponse,
        Cdma2kRXWaitRequest,
        Cdma2kRXWaitV2Request,
        Cdma2kRXWaitV2Response,
        Cdma2kTXAlignRequest,
        Cdma2kTXAlignResponse,
        GsmRXAlignRequest,
        GsmRXAlignResponse,
        GsmRXBerRequest,
        GsmRXIqRequest,
        GsmRXIqResponse,
        GsmRXRssiRequest,
        GsmRXRssiResponse,
        GsmRXSnrRequest,
        GsmRXSnrResponse,
        GsmRXWaitRequest,
        GsmTXDacResponse,
        GsmTXPclResponse,
        LteRXAlignResponse,
        LteRXGainCalibRequest,
        LteRXGainCalibResponse,
        LteRXIqRequest,
        LteRXIqResponse,
        LteRXRssiRequest,
        LteRXSnrRequest,
        LteRXSyncRequest,
        LteRXWaitRequest,
        LteRXWaitResponse,
        LteTXAlignRequest,
        LteTXDbmResponse,
        LtefddRXAlignRequest,
        LtefddRXAlignResponse,
        LtefddRXIqResponse,
        LtefddTXAlignRequest,
        LtefddTXAlignResponse,
        LtefddTXDacRequest,
        LtefddTXDacResponse,
        LtefddTXDbmResponse,
        LtetddRXAlignRequest,
        LtetddRXAlignResponse,
        LtetddRXIqRequest,
        LtetddRXIqResponse,
        LtetddRXRssiRequest,
        LtetddRXRssiResponse,
        LtetddRXWaitRequest,
        LtetddRXWaitResponse,
        LtetddTXAlignRequest,
        LtetddTXAlignResponse,
        LtetddTXDacRequest,
        LtetddTXDacResponse,
        LtetddTXDbmRequest,
        LtetddTXDbmResponse,
        RfCalibrationValuesLoadRequest,
        RfCalibrationValuesStoreRequest,
        RfCalibrationValuesStoreResponse,
        RfIcReadResponse,
        RfIcWriteRequest,
        RfIcWriteResponse,
        RfInformResponse,
        RfStopRequest,
        RfStopResponse,
        TdScdmaRXAfcCalibRequest,
        TdScdmaRXAfcCalibResponse,
        TdScdmaRXAlignRequest,
        TdScdmaRXAlignResponse,
        TdScdmaRXFreqCompCalibRequest,
        TdScdmaRXFreqCompCalibResponse,
        TdScdmaRXGainCalibRequest,
        TdScdmaRXGainCalibResponse,
        TdScdmaRXIqRequest,
        TdScdmaRXRssiRequest,
        TdScdmaRXRssiResponse,
        TdScdmaRXSyncRequest,
        TdScdmaRXWaitV2Request,
        TdScdmaRXWaitV2Response,
        TdScdmaTXDacRequest,
        TdScdmaTXDacResponse,
        TdScdmaTXDbmRequest,
        TdScdmaTXDbmResponse,
        TdscdmaTXAlignResponse,
        WcdmaRXAfcCalibRequest,
        WcdmaRXAfcCalibResponse,
        WcdmaRXAlignRequest,
        WcdmaRXAlignResponse,
        WcdmaRXBerRequest,
        WcdmaRXBerResponse,
        WcdmaRXFreqCompCalibRequest,
        WcdmaRXFreqCompCalibResponse,
        WcdmaRXGainCalibRequest,
        WcdmaRXGainCalibResponse,
        WcdmaRXIqRequest,
        WcdmaRXIqResponse,
        WcdmaRXRssiRequest,
        WcdmaRXRssiResponse,
        WcdmaRXSyncRequest,
        WcdmaRXWaitRequest,
        WcdmaRXWaitV2Request,
        WcdmaRXWaitV2Response,
        WcdmaTXAlignRequest,
        WcdmaTXAlignResponse,
        WcdmaTXDacRequest,
        WcdmaTXDbmRequest,
        WcdmaTXDbmResponse,
        ALSRawMeasurementResponse,
        ALSUnitMeasurementRequest,
        ALSUnitMeasurementResponse,
        AccelerometerRawMeasureRequest,
        AccelerometerUnitMeasureRequest,
        AccelerometerUnitMeasureResponse,
        AudioRXTriggerResponse,
        AudioPlayRequest,
        AudioPlayResponse,
        AudioRecordRequest,
        AudioRecordResponse,
        AudioSignalGenerateRequest,
        AudioSignalGenerateResponse,
        AudioSignalLoopRequest,
        BTTXDacResponse,
        Cdma2kRXSyncRequest,
        Cdma2kRXSyncResponse,
        Cdma2kRXWaitResponse,
        Cdma2kTXDacRequest,
        Cdma2kTXDacResponse,
        Cdma2kTXDbmRequest,
        Cdma2kTXDbmResponse,
        EmAdcRawMeasureRequest,
        EmAdcRawMeasureResponse,
        GpsRXTriggerRequest,
        GsmCallInitRequest,
        GsmRXAfcCalibResponse,
        GsmRXFreqCompCalibRequest,
        GsmRXFreqCompCalibResponse,
        GsmRXGainCalibRequest,
        GsmRXGainCalibResponse,
        GsmRXSyncRequest,
        GsmRXSyncResponse,
        GsmRXWaitResponse,
        GsmTXAlignRequest,
        GsmTXDacRequest,
        GsmTXPclRequest,
        InformationSubBlock,
        LteRXAlignRequest,
        LteRXRssiResponse,
        LteRXSnrResponse,
        LteRXSyncResponse,
        LteTXAlignResponse,
        LteTXDacRequest,
        LteTXDacResponse,
        LteTXDbmRequest,
        LtefddRXRssiResponse,
        LtefddRXSnrResponse,
        LtefddTXDbmRequest,
        MobileTVRXBERResponse,
        ProximityCalibrateRequest,
        ProximityCalibrateResponse,
        ProximityRawMeasureRequest,
        ProximityRawMeasureResponse,
        ProximityUnitMeasureRequest,
        ProximityUnitMeasureResponse,
        RfCalibrationValuesLoadResponse,
        RfIcReadRequest,
        RfInformRequest,
        RfInitRequest,
        RfInitResponse,
        TdScdmaCallResponse,
        TdScdmaRXIqResponse,
        TdScdmaRXSyncResponse,
        TdScdmaRXWaitRequest,
        TdScdmaRXWaitResponse,
        TdScdmaTXAlignRequest,
        WcdmaCallInitRequest,
        WcdmaRXSnrRequest,
        WcdmaRXSnrResponse,
        WcdmaRXSyncResponse,
        WcdmaRXWaitResponse,
        WcdmaTXDacResponse,
        WlanRXRssiRequest,
        WlanRXTriggerRequest,
        WlanRXTriggerResponse,
        WlanTXPowerResponse,
    }

    /// <summary>
    /// A request or response sub block of an NTA test sequence.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public abstract class SubBlock : ISerializable
    {
        /// <summary>
        /// Initializes a new instance of the SubBlock class.
        /// </summary>
        protected SubBlock()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SubBlock class from serialized data.
        /// </summary>
        /// <param name="info">The serialized data.</param>
        /// <param name="context">The serialization context.</param>
        protected SubBlock(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// Gets the type of the sub block.
        /// </summary>
        [PropertyOrder(0)]
        public abstract SubBlockType SubBlockType { get; }

        /// <summary>
        /// Writes the sub block's type; the derived blocks add their own fields.
        /// </summary>
        /// <param name="info">The serialized data.</param>
        /// <param name="context">The serialization context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("subBlockType", this.SubBlockType);
        }

        /// <summary>
        /// Returns the name of the sub block type.
        /// </summary>
        /// <returns>The sub block type.</returns>
        public override string ToString()
        {
            return this.SubBlockType.ToString();
        }
    }

    /// <summary>
    /// A response sub block with the status and info words that the phone returns.
    /// </summary>
    [Serializable]
    public abstract class ResponseSubBlock : SubBlock, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the ResponseSubBlock class.
        /// </summary>
        protected ResponseSubBlock()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ResponseSubBlock class with status and info.
        /// </summary>
        /// <param name="status">The status of the response.</param>
        /// <param name="info">The info of the response.</param>
        protected ResponseSubBlock(int status, int info)
        {
            this.Status = status;
            this.Info = info;
        }

        /// <summary>
        /// Gets or sets the status of the response.
        /// </summary>
        [PropertyOrder(1)]
        public int Status { get; set; }

        /// <summary>
        /// Gets or sets the info of the response.
        /// </summary>
        [PropertyOrder(2)]
        public int Info { get; set; }

        /// <summary>
        /// Creates a copy of the response.
        /// </summary>
        /// <returns>The copy.</returns>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// A response sub block that also carries a list of data words.
    /// </summary>
    [Serializable]
    public abstract class ResponseSubBlockData : ResponseSubBlock
    {
        /// <summary>
        /// Initializes a new instance of the ResponseSubBlockData class.
        /// </summary>
        protected ResponseSubBlockData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ResponseSubBlockData class with data.
        /// </summary>
        /// <param name="data">The data words.</param>
        protected ResponseSubBlockData(List<ushort> data)
        {
            this.Data = data;
        }

        /// <summary>
        /// Initializes a new instance of the ResponseSubBlockData class with status and info.
        /// </summary>
        /// <param name="status">The status of the response.</param>
        /// <param name="info">The info of the response.</param>
        protected ResponseSubBlockData(int status, int info)
            : base(status, info)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ResponseSubBlockData class with status, info and data.
        /// </summary>
        /// <param name="status">The status of the response.</param>
        /// <param name="info">The info of the response.</param>
        /// <param name="data">The data words.</param>
        protected ResponseSubBlockData(int status, int info, List<ushort> data)
            : base(status, info)
        {
            this.Data = data;
        }

        /// <summary>
        /// Gets or sets the data words of the response.
        /// </summary>
        [PropertyOrder(3)]
        public List<ushort> Data { get; set; }
    }
}
