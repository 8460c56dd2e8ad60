/*
 * Stand-in for the ISI adaptation of the Chi NTA2 library (Nokia.Chi.Product.Nta2): the converter
 * and its conversion tables name the sub block types that a test sequence may carry; the stand-in
 * ChiNta2 answers only those.
 */
using System.Collections.Generic;
using Nokia.NtaBlockLibrary;

namespace Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter
{
    /// <summary>
    /// Converts the sub blocks of a test sequence; knows the request and response sub block types
    /// of the conversion tables added to it.
    /// </summary>
    public class IsiConverter
    {
        private readonly HashSet<SubBlockType> subblockTypes = new HashSet<SubBlockType>();
        private readonly HashSet<SubBlockType> responseTypes = new HashSet<SubBlockType>();

        public void AddSubblockConverters(IEnumerable<SubBlockType> converters)
        {
            subblockTypes.UnionWith(converters);
        }

        public void AddResponseConverters(IEnumerable<SubBlockType> converters)
        {
            responseTypes.UnionWith(converters);
        }

        /// <summary>
        /// Tells whether a request sub block and its response can be converted.
        /// </summary>
        public bool CanConvert(SubBlockType request, SubBlockType response)
        {
            return subblockTypes.Contains(request) && responseTypes.Contains(response);
        }
    }
}

namespace Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    /// <summary>
    /// Conversion table of the sensor test sub blocks.
    /// </summary>
    public static class ChiNta2SensorsConversions
    {
        public static readonly SubBlockType[] INta2SensorsSubblockConverterConverters =
        {
            SubBlockType.AccelerometerUnitMeasureRequest, SubBlockType.ProximityRawMeasureRequest, SubBlockType.ProximityUnitMeasureRequest, SubBlockType.ALSUnitMeasurementRequest,
        };

        public static readonly SubBlockType[] INta2SensorsResponseSubblocConverters =
        {
            SubBlockType.AccelerometerUnitMeasureResponse, SubBlockType.ProximityRawMeasureResponse, SubBlockType.ProximityUnitMeasureResponse, SubBlockType.ALSUnitMeasurementResponse,
        };
    }

    /// <summary>
    /// Conversion table of the energy management test sub blocks.
    /// </summary>
    public static class ChiNta2EMConversions
    {
        public static readonly SubBlockType[] INta2EMSubblockConverterConverters = { SubBlockType.EmAdcRawMeasureRequest };

        public static readonly SubBlockType[] INta2EMResponseSubblocConverters = { SubBlockType.EmAdcRawMeasureResponse };
    }

    /// <summary>
    /// Conversion table of the audio test sub blocks.
    /// </summary>
    public static class ChiNta2AudioConversions
    {
        public static readonly SubBlockType[] INta2AudioSubblockConverterConverters =
        {
            SubBlockType.AudioSignalGenerateRequest, SubBlockType.AudioPlayRequest, SubBlockType.AudioRecordRequest,
        };

        public static readonly SubBlockType[] INta2AudioResponseSubblocConverters =
        {
            SubBlockType.AudioSignalGenerateResponse, SubBlockType.AudioPlayResponse, SubBlockType.AudioRecordResponse,
        };
    }

    /// <summary>
    /// Conversion table of the RF test sub blocks.
    /// </summary>
    public static class ChiNta2RfConversions
    {
        public static readonly SubBlockType[] s_INta2RfSubblockConverterConverters =
        {
            SubBlockType.RfInitRequest, SubBlockType.RfIcWriteRequest, SubBlockType.GsmTXAlignRequest,
            SubBlockType.RfCalibrationValuesStoreRequest, SubBlockType.RfStopRequest,
        };

        public static readonly SubBlockType[] s_INta2RfResponseSubblocConverters =
        {
            SubBlockType.RfInitResponse, SubBlockType.RfIcWriteResponse, SubBlockType.GsmTXAlignRequest,
            SubBlockType.RfCalibrationValuesStoreResponse, SubBlockType.RfStopResponse,
        };
    }
}
