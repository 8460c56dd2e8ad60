/*
 * Runs one proximity measurement over an IChiNta2 connection. Measure registers the sensor
 * converters and initializes the connection. It then sends a raw-data request and a unit request
 * as one block sequence, waits for the results, and turns the two responses into a
 * ProximitySensorStatus. A status other than started, and then OK, goes through ThrowError as an
 * InvalidOperationException.
 */
#define CODE_ANALYSIS

using System;
using Nokia.Chi.Product.Nta2;
using Nokia.NtaBlockLibrary;
using Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter;
using Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions;
using Nokia.RD.MessageAPI.SosTest.Tables;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorTest
{
    public class ChiProximitySensorTestExecution
    {
        IChiNta2 nta2;

        [System.CLSCompliant(false)]
        public ChiProximitySensorTestExecution(IChiNta2 chiNta2)
        {
            if (chiNta2 == null)
            {
                throw new ArgumentNullException("chiNta2");
            }

            nta2 = chiNta2;
        }


        /// <summary>
        /// A method to perform measure with proximity sensor
        /// </summary>
        public ProximitySensorStatus Measure()
        {
            const ushort OperationTime = 200; // Set the sensor reading ON time to 200mSec    
            // A new converter is built and passed to Initialize on every call, so both converter
            // tables are registered before any request is sent.
            IsiConverter converter = new IsiConverter();
            converter.AddSubblockConverters(ChiNta2SensorsConversions.INta2SensorsSubblockConverterConverters);
            converter.AddResponseConverters(ChiNta2SensorsConversions.INta2SensorsResponseSubblocConverters);

            // Initialize remote server connection
            nta2.Initialize(converter);

            ProximityRawMeasureRequest proximityRawMeasureRequest = new ProximityRawMeasureRequest();
            ProximityUnitMeasureRequest proximityUnitMeasureRequest = new ProximityUnitMeasureRequest();

            proximityRawMeasureRequest.Time = OperationTime;
            proximityUnitMeasureRequest.Time = OperationTime;
            // Item order matters: the results are read back by position, with the raw response at
            // index 0 and the unit response at index 1.
            BlockSequence proximityBlockSequence = new BlockSequence();
            BlockItem proximityRawMeasureBlockItem = new BlockItem("ProximityRawRequest", proximityRawMeasureRequest);
            proximityBlockSequence.Items.Add(proximityRawMeasureBlockItem);
            BlockItem proximityUnitMeasureBlockItem = new BlockItem("ProximityUnitRequest", proximityUnitMeasureRequest);
            proximityBlockSequence.Items.Add(proximityUnitMeasureBlockItem);

            // Send measurement operation request to the test server
            BlockResponse requestResponse = nta2.SendSequenceRequest(proximityBlockSequence, new TimeSpan(5 * 10000000));
            // The timeout of 5 * 10000000 ticks at 100 ns each is five seconds; any status other
            // than TEST_STARTED ends the call with an exception.
            if (requestResponse.Status != (int)TsTestStatus.TEST_STARTED)
            {
                ThrowError(requestResponse);
            }

            // Wait measurements. Note that the timeout must be longer than the operation time!
            BlockResponse measurementResponse = nta2.WaitForResults(new TimeSpan(5 * 10000000));

            // Results must come back as TEST_OK.
            if (measurementResponse.Status != (int)TsTestStatus.TEST_OK)
            {
                ThrowError(measurementResponse);
            }

            // Process results
            var ntaProximityResponseSeq = (BlockSequence)measurementResponse;
            ProximityRawMeasureResponse blockRawMeasurementResult =
                (ProximityRawMeasureResponse)ntaProximityResponseSeq.Items[0].SubBlock;
            ProximityUnitMeasureResponse blockUnitMeasurementResult =
                (ProximityUnitMeasureResponse)ntaProximityResponseSeq.Items[1].SubBlock;


            ProximitySensorStatus status = new ProximitySensorStatus();
            // Only a sensor status of 1 counts as covered.
            status.IsCovered = (blockUnitMeasurementResult.SensorStatus == 1);
            // Crosstalk is built little-endian from the first two raw bytes: with RawData[0] =
            // 0x34 and RawData[1] = 0x12, the shift gives 0x1200, and adding 0x34 gives 0x1234.
            status.Crosstalk = blockRawMeasurementResult.RawData[1];
            status.Crosstalk = (short)(status.Crosstalk << 8);
            status.Crosstalk += blockRawMeasurementResult.RawData[0];

            return status;
        }

        /// <summary>
        /// Converts response status to enum and throws exception 
        /// </summary>
        /// <param name="response">Response from cannon</param>
        private static void ThrowError(BlockResponse response)
        {
            // Casting to TsTestStatus lets the message name the status; a number with no matching
            // member prints as the number itself.
            var tsStatus = (TsTestStatus)response.Status;
            var status = tsStatus.ToString();
            throw new InvalidOperationException("Operation failed: " + status);
        }
    }
}
