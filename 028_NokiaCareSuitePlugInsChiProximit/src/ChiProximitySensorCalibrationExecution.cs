/*
 * Runs the two proximity-sensor operations on the device, calibration and raw crosstalk
 * measurement, each as one blocking round trip. Calibrate and Measure share the same setup. Each
 * builds an IsiConverter with the sensor subblock and response converters, authenticates through
 * the papi against the label's connection, then initializes nta2 with that converter. Each then
 * sends a one-item BlockSequence, checks the send status, waits for results, checks that status
 * and returns the byte payload of the first response item. An unexpected status at either check
 * becomes an InvalidOperationException through ThrowError.
 */
namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using ProductAdaptation;
    using global::Nokia.Chi.Product.Nta2;
    using global::Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions;
    using global::Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter;
    using global::Nokia.CareSuite.PlugIns.FornaxCommons;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.SosTest.Tables;

    /// <summary>
    /// Provides edit and read access to NTAs sensor data.
    /// </summary>
    public class ChiProximitySensorCalibrationExecution
    {
        /// <summary>
        /// Supplied by the caller and initialized again with a fresh converter on every Calibrate
        /// or Measure call; this class never releases it.
        /// </summary>
        private IChiNta2 nta2;
        private IPapi papi;
        private IPelravikLabel pelravikLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChiProximitySensorCalibrationExecution"/> class.
        /// </summary>
        /// <param name="chiNta2">Record for the NTA.</param>
        /// <param name="papi">The papi.</param>
        /// <param name="pelravikLabel">The Pelravik label.</param>
        [System.CLSCompliant(false)]
        public ChiProximitySensorCalibrationExecution(
            IChiNta2 chiNta2,
            IPapi papi,
            IPelravikLabel pelravikLabel)
        {
            this.nta2 = chiNta2;
            this.papi = papi;
            this.pelravikLabel = pelravikLabel;
        }

        /// <summary>
        /// Calibrates the sensor.
        /// </summary>
        /// <exception cref="InvalidOperationException">If the operations fails.</exception>
        /// <returns>The calibration data</returns>
        public ReadOnlyCollection<byte> Calibrate()
        {
            var converter = new IsiConverter();
            // Both converter lists are added to the converter before it is passed to
            // nta2.Initialize below.
            converter.AddSubblockConverters(ChiNta2SensorsConversions.INta2SensorsSubblockConverterConverters);
            converter.AddResponseConverters(ChiNta2SensorsConversions.INta2SensorsResponseSubblocConverters);

            SuperdongleAuthenticator authenticator = new SuperdongleAuthenticator(this.papi);
            // Authentication runs before nta2 is initialized and before any request is sent.
            authenticator.Authenticate(this.pelravikLabel.GetConnection());
            this.nta2.Initialize(converter);

            ProximityCalibrateRequest request = CreateProximityCalibrateRequest();

            BlockSequence sequence = new BlockSequence();
            BlockItem item = new BlockItem("ProximityCalibrateRequest", request);
            sequence.Items.Add(item);

            // 50 * TicksPerSecond is 50 * 10,000,000 = 500,000,000 ticks, a 50 second limit, and
            // WaitForResults uses the same limit. The send status must be exactly 95 and the later
            // result status exactly 0. Any other value goes to ThrowError, which always throws, so
            // the method stops there.
            BlockResponse response = this.nta2.SendSequenceRequest(sequence, new TimeSpan(50 * TimeSpan.TicksPerSecond));
            if (response.Status != 95)
            {
                ThrowError(response);
            }

            response = this.nta2.WaitForResults(new TimeSpan(50 * TimeSpan.TicksPerSecond));
            if (response.Status != 0)
            {
                ThrowError(response);
            }

            // The result is read from the first item of the response cast to BlockSequence. If the
            // response is not a BlockSequence, or its sub-block is not a
            // ProximityCalibrateResponse, the cast throws InvalidCastException, which the worker
            // reports with its generic message.
            ProximityCalibrateResponse rawRespond = (ProximityCalibrateResponse)((BlockSequence)response).Items[0].SubBlock;
            return rawRespond.CalibData.AsReadOnly();
        }

        /// <summary>
        /// Measures the crosstalk
        /// </summary>
        /// <exception cref="InvalidOperationException">If the operations fails.</exception>
        /// <returns>The measurement data</returns>
        public ReadOnlyCollection<byte> Measure()
        {
            var converter = new IsiConverter();
            converter.AddSubblockConverters(ChiNta2SensorsConversions.INta2SensorsSubblockConverterConverters);
            converter.AddResponseConverters(ChiNta2SensorsConversions.INta2SensorsResponseSubblocConverters);

            SuperdongleAuthenticator authenticator = new SuperdongleAuthenticator(this.papi);
            authenticator.Authenticate(this.pelravikLabel.GetConnection());
            this.nta2.Initialize(converter);
            ProximityRawMeasureRequest request = new ProximityRawMeasureRequest();
            // Same time value as the calibration point's Time in CreateProximityCalibrateRequest.
            request.Time = 2000;

            BlockSequence sequence = new BlockSequence();
            BlockItem item = new BlockItem("ProximityRawRequest", request);
            sequence.Items.Add(item);

            BlockResponse response = this.nta2.SendSequenceRequest(sequence, new TimeSpan(50 * TimeSpan.TicksPerSecond));
            if (response.Status != 95)
            {
                ThrowError(response);
            }

            response = this.nta2.WaitForResults(new TimeSpan(50 * TimeSpan.TicksPerSecond));
            if (response.Status != 0)
            {
                ThrowError(response);
            }

            // Same extraction as in Calibrate, but the sub-block must be a
            // ProximityRawMeasureResponse and RawData is returned.
            ProximityRawMeasureResponse rawRespond = (ProximityRawMeasureResponse)((BlockSequence)response).Items[0].SubBlock;
            return rawRespond.RawData.AsReadOnly();
        }

        private static void ThrowError(BlockResponse response)
        {
            // Casts the raw status to TsTestStatus so the message carries the enum member name; a
            // status with no defined member prints as plain digits. Every call ends in the throw.
            TsTestStatus status = (TsTestStatus)response.Status;
            string error = status.ToString();
            throw new InvalidOperationException("Operation failed: " + error);
        }

        /// <summary>
        /// Builds a calibration request with a single Near point, Time 2000 and Size 0, and
        /// Calibrate sends exactly this request every time.
        /// </summary>
        private static ProximityCalibrateRequest CreateProximityCalibrateRequest()
        {
            ProximityCalibrateRequest request = new ProximityCalibrateRequest();

            ProximityCalibrationPoint point = new ProximityCalibrationPoint();
            point.PointType = ProxCalibPointType.Near;
            point.Time = 2000;
            point.Size = 0x0000;
            request.SensorCalibPoints.Add(point);

            return request;
        }
    }
}
