/*
 * Reads one accelerometer sample per call over an injected NTA2 channel. Each call registers the
 * sensor converters, re-initializes the channel with them, sends a single measure request, waits
 * for the reply and copies its three gravity values into a new coordinates object. Unexpected send
 * or wait statuses surface as InvalidOperationException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.Chi.Product.Nta2;
using Nokia.NtaBlockLibrary;
using Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter;
using Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions;


namespace Nokia.CareSuite.PlugIns.ChiAccelerometerTest
{
    /// <summary>
    /// This is a concrete class for Chi Accelerometer Test Execution. This class is responsible for
    /// reading coordinates of accelerometer.
    /// </summary>
    public class ChiAccelerometerTestExecution : IChiAccelerometerTestExecution
    {
        #region Private members

        private IChiNta2 nta2;

        #endregion

        /// <summary>
        /// Constructor. Accepts other required objects via dependency injection.
        /// </summary>
        /// <param name="chiNta2">Chi NTA2 object to use for communication.</param>
        
        [CLSCompliant(false)]
        public ChiAccelerometerTestExecution(IChiNta2 chiNta2)
        {
            // A null channel is rejected at construction, so later calls can use the field without
            // checking it.
            if (chiNta2 == null)
            {
                throw new ArgumentNullException("chiNta2");
            }

            nta2 = chiNta2;
        }
  
        /// <summary>
        /// Reads accelerometer coordinates.
        /// </summary>
        /// <returns>accelerometer coordinates object with updated information.</returns>
        public AccelerometerCoordinates ReadGravityCoordinates()
        {
            // A new converter is built on every read and must be filled before Initialize receives
            // it at the next step.
            IsiConverter isiConverter = new IsiConverter();
            isiConverter.AddSubblockConverters(ChiNta2SensorsConversions.INta2SensorsSubblockConverterConverters);

            isiConverter.AddResponseConverters(ChiNta2SensorsConversions.INta2SensorsResponseSubblocConverters);

            nta2.Initialize(isiConverter);

            // The request is wrapped as the single item, named "request", of a block sequence.
            AccelerometerUnitMeasureRequest tempDataRequest = 
                new AccelerometerUnitMeasureRequest { Time = 100};
            
            BlockSequence blockSequence = new BlockSequence();
            BlockItem item = new BlockItem("request", tempDataRequest);
            blockSequence.Items.Add(item);

            BlockResponse blockResponse = nta2.SendSequenceRequest(blockSequence, TimeSpan.FromSeconds(5));
            // Any send status other than 95 stops the read here, with the status in the message.
            if (blockResponse.Status != 95L)
            {
                throw new InvalidOperationException("Invalid sending response: " + blockResponse.Status);
            }

           // The wait has its own five-second limit, separate from the send's.
           BlockResponse result = nta2.WaitForResults(TimeSpan.FromSeconds(5));

            if (result.Status != 0)
            {
                throw new InvalidOperationException("Invalid waiting response: " + result.Status);
            }

            // Only the first item of the result sequence is read, cast to the measure response.
            AccelerometerUnitMeasureResponse accResponse =
                (AccelerometerUnitMeasureResponse)((BlockSequence)result).Items[0].SubBlock;
            
            return new AccelerometerCoordinates { GravityX = accResponse.GravityX, GravityY = accResponse.GravityY, GravityZ = accResponse.GravityZ };
        }
    }
}
