/*
 * Stand-in for the Chi NTA2 test sequence library (Nokia.Chi.Product.Nta2, which sends the NTA2
 * test server messages to the phone): a sequence request is accepted when its converter knows its
 * sub blocks, and its results answer from the simulated phone (STANDIN_PHONE, chi.* keys in
 * stubs/README.md) through FuseLib.ChiPhone.
 */
using System;
using System.Collections.Generic;
using FuseLib;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter;
using Nokia.NtaBlockLibrary;

namespace Nokia.Chi.Product.Nta2
{
    /// <summary>
    /// NTA2 test sequences on a Chi product.
    /// </summary>
    public interface IChiNta2 : IInitializable, IReleasable
    {
        void Initialize(IsiConverter converter);

        BlockResponse SendSequenceRequest(BlockSequence seq, TimeSpan timespan);

        BlockResponse WaitForResults(TimeSpan timespan);
    }

    /// <summary>
    /// NTA2 test sequences on a Chi connection.
    /// </summary>
    public class ChiNta2 : IChiNta2
    {
        /// <summary>Status of a request that the test server runs and answers later.</summary>
        private const int AsynchHandling = 95;

        /// <summary>Status of a request that the phone's mode doesn't allow.</summary>
        private const int NotAllowed = 1;

        /// <summary>RF test requests, which the test server takes only in the LOCAL mode (RF off).</summary>
        private static readonly SubBlockType[] RfRequests =
        {
            SubBlockType.RfInitRequest, SubBlockType.RfIcWriteRequest, SubBlockType.GsmTXAlignRequest,
            SubBlockType.RfCalibrationValuesStoreRequest, SubBlockType.RfStopRequest,
        };

        private IsiConverter isiConverter;
        private BlockSequence pending;

        protected ChiNta2(IChiConnection chiConnection)
        {
            if (chiConnection == null)
            {
                throw new ArgumentNullException("chiConnection");
            }
        }

        /// <summary>
        /// Creates the NTA2 test sequences on a Chi connection.
        /// </summary>
        [CLSCompliant(false)]
        public static IChiNta2 CreateInstance(IChiConnection chiConnection)
        {
            return new ChiNta2(chiConnection);
        }

        public void Initialize()
        {
            Initialize(new IsiConverter());
        }

        public void Initialize(IsiConverter converter)
        {
            ChiPhone.CheckConnected();
            isiConverter = converter;
        }

        public void Release()
        {
            isiConverter = null;
            pending = null;
        }

        /// <summary>
        /// Sends a test sequence; the test server takes it when the converter knows each of its
        /// requests (status 95, asynchronous handling).
        /// </summary>
        public BlockResponse SendSequenceRequest(BlockSequence seq, TimeSpan timespan)
        {
            if (isiConverter == null)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            ChiPhone.CheckConnected();
            foreach (BlockItem item in seq.Items)
            {
                if (!isiConverter.CanConvert(item.SubBlock.SubBlockType, ResponseType(item.SubBlock.SubBlockType)))
                {
                    throw new NotSupportedException("No converter for sub block " + item.SubBlock.SubBlockType);
                }
            }

            if (seq.Items.Exists(item => Array.IndexOf(RfRequests, item.SubBlock.SubBlockType) >= 0) && StandInPhone.Get("chi.devicemode") != "Local")
            {
                return new BlockResponse { Status = NotAllowed };
            }

            pending = seq;
            return new BlockResponse { Status = AsynchHandling };
        }

        /// <summary>
        /// Waits for the results of the sequence sent: one response sub block per request, in order.
        /// </summary>
        public BlockResponse WaitForResults(TimeSpan timespan)
        {
            if (pending == null)
            {
                throw new TimeoutException("No test sequence results from the Chi phone.");
            }

            var results = new BlockResponse();
            foreach (BlockItem item in pending.Items)
            {
                results.Items.Add(new BlockItem(item.Name, Measure(item.SubBlock)));
            }

            pending = null;
            return results;
        }

        private static SubBlockType ResponseType(SubBlockType request)
        {
            switch (request)
            {
                case SubBlockType.AccelerometerUnitMeasureRequest:
                    return SubBlockType.AccelerometerUnitMeasureResponse;
                case SubBlockType.ProximityRawMeasureRequest:
                    return SubBlockType.ProximityRawMeasureResponse;
                case SubBlockType.ProximityUnitMeasureRequest:
                    return SubBlockType.ProximityUnitMeasureResponse;
                case SubBlockType.ALSUnitMeasurementRequest:
                    return SubBlockType.ALSUnitMeasurementResponse;
                case SubBlockType.EmAdcRawMeasureRequest:
                    return SubBlockType.EmAdcRawMeasureResponse;
                case SubBlockType.AudioSignalGenerateRequest:
                    return SubBlockType.AudioSignalGenerateResponse;
                case SubBlockType.AudioPlayRequest:
                    return SubBlockType.AudioPlayResponse;
                case SubBlockType.AudioRecordRequest:
                    return SubBlockType.AudioRecordResponse;
                case SubBlockType.RfInitRequest:
                    return SubBlockType.RfInitResponse;
                case SubBlockType.RfIcWriteRequest:
                    return SubBlockType.RfIcWriteResponse;
                case SubBlockType.RfCalibrationValuesStoreRequest:
                    return SubBlockType.RfCalibrationValuesStoreResponse;
                case SubBlockType.RfStopRequest:
                    return SubBlockType.RfStopResponse;
                default:
                    return request;
            }
        }

        /// <summary>
        /// Answers a request sub block: the accelerometer's gravity x,y,z (chi.accelerometer), the
        /// proximity sensor's raw reading (chi.proximity.raw, low byte first) and whether it sees an
        /// object (the raw reading at chi.proximity.threshold or above), the ambient light (chi.als),
        /// the ADC channels of an energy management measurement (chi.adc.{channel}); an audio output
        /// (tone or recording played) or input (recording) is kept in chi.audio.output / chi.audio.input;
        /// an RF IC write is kept in chi.rfic.{id}.{offset}, a calibration store in chi.rf.calibration.stored
        /// (the TX align block has no result of its own).
        /// </summary>
        private static SubBlock Measure(SubBlock request)
        {
            switch (request.SubBlockType)
            {
                case SubBlockType.RfInitRequest:
                    return new RfInitResponse();
                case SubBlockType.RfStopRequest:
                    return new RfStopResponse();
                case SubBlockType.GsmTXAlignRequest:
                    return request;
                case SubBlockType.RfIcWriteRequest:
                    var write = (RfIcWriteRequest)request;
                    ChiPhone.Write("chi.rfic." + write.Identifier + "." + write.Offset, string.Join(",", write.Data));
                    return new RfIcWriteResponse();
                case SubBlockType.RfCalibrationValuesStoreRequest:
                    ChiPhone.Write("chi.rf.calibration.stored", true);
                    return new RfCalibrationValuesStoreResponse();
            }

            var tone = request as AudioSignalGenerateRequest;
            if (tone != null)
            {
                ChiPhone.Write("chi.audio.output", tone.OutputChannel + ":" + tone.Points[0].Frequency);
                return new AudioSignalGenerateResponse();
            }

            var play = request as AudioPlayRequest;
            if (play != null)
            {
                ChiPhone.Write("chi.audio.output", play.OutputChannel + ":recording");
                return new AudioPlayResponse();
            }

            var record = request as AudioRecordRequest;
            if (record != null)
            {
                ChiPhone.Write("chi.audio.input", record.Source);
                return new AudioRecordResponse();
            }

            var em = request as EmAdcRawMeasureRequest;
            if (em != null)
            {
                var adc = new EmAdcRawMeasureResponse();
                foreach (EmAdcChannelReading channel in em.AdcChannelReadings)
                {
                    adc.AdcReadings.Add(new EmAdcReading { ADCLogicalChannel = channel.ADCLogicalChannel, AdcResult = ChiPhone.ReadInt("chi.adc." + (int)channel.ADCLogicalChannel) });
                }

                return adc;
            }

            if (request.SubBlockType == SubBlockType.ALSUnitMeasurementRequest)
            {
                return new ALSUnitMeasurementResponse(0, 0, ChiPhone.ReadInt("chi.als"));
            }

            if (request.SubBlockType == SubBlockType.AccelerometerUnitMeasureRequest)
            {
                double[] axes = ChiPhone.ReadDoubles("chi.accelerometer");
                return new AccelerometerUnitMeasureResponse(0, 0, (int)axes[0], (int)axes[1], (int)axes[2]);
            }

            int raw = ChiPhone.ReadInt("chi.proximity.raw");
            if (request.SubBlockType == SubBlockType.ProximityRawMeasureRequest)
            {
                return new ProximityRawMeasureResponse(0, 0, new List<byte> { (byte)raw, (byte)(raw >> 8) });
            }

            return new ProximityUnitMeasureResponse(0, 0, raw >= ChiPhone.ReadInt("chi.proximity.threshold") ? 1 : 0);
        }
    }
}
