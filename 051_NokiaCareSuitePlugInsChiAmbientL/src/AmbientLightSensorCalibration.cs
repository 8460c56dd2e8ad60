using System;
using System.Collections.Generic;
using Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration.Properties;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi.Product.Nta2;
using Nokia.Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions;
using Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter;

namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration
{
    /// <summary>
    /// Calibrates ambient light sensor
    /// </summary>
    internal partial class AmbientLightSensorCalibration
    {
        /// <summary>
        /// Superdongle authentication needed for communication via TVRA.
        /// </summary>
        private readonly SuperdongleAuthenticator superdongleAuthentication;

        /// <summary>
        /// Pelravik label testing data provider.
        /// </summary>
        private readonly IPelravikLabel pelravikLabel;

        /// <summary>
        /// Connection to target phone.
        /// </summary>
        private IChiNta2 targetChiNta2;

        /// <summary>
        /// Initializes a new instance of the <see cref="AmbientLightSensorCalibration" /> class.
        /// </summary>
        /// <param name="targetPhoneChi">The target phone chi.</param>
        /// <param name="pelravikLabel">The pelravik label.</param>
        /// <param name="smartcardAuthentication">The smartcard authentication</param>
        public AmbientLightSensorCalibration(
                            IChiTest targetPhoneChi, 
                            IPelravikLabel pelravikLabel,
                            SuperdongleAuthenticator smartcardAuthentication)
        {
            if (pelravikLabel == null)
            {
                throw new ArgumentNullException("pelravikLabel");
            }

            this.pelravikLabel = pelravikLabel;
            this.superdongleAuthentication = smartcardAuthentication;
            var chiConnection = targetPhoneChi.GetConnection();
            this.targetChiNta2 = ChiNta2.CreateInstance(chiConnection);

            if (this.targetChiNta2 == null)
            {
                throw new InvalidOperationException(Resources.CouldNotInitialize);
            }

            InitializeChiNta2(this.targetChiNta2);
            this.ConnectionId = chiConnection.GetConnectionId();
        }

        /// <summary>
        /// Gets the connection id.
        /// </summary>
        /// <value>The connection id.</value>
        public string ConnectionId { get; private set; }
        
        /// <summary>
        /// Releases this instance.
        /// </summary>
        public void Release()
        {
            if (this.targetChiNta2 != null)
            {
                this.targetChiNta2.Release();
                this.targetChiNta2 = null;
            }
        }

        /// <summary>
        /// Initializes the chi NTA2 instance.
        /// </summary>
        /// <param name="nta2">The NTA2 instance.</param>
        private static void InitializeChiNta2(IChiNta2 nta2)
        {
            var nta2SensorsIsiConverter = new IsiConverter();
            nta2SensorsIsiConverter.AddSubblockConverters(ChiNta2SensorsConversions.INta2SensorsSubblockConverterConverters);
            nta2SensorsIsiConverter.AddResponseConverters(ChiNta2SensorsConversions.INta2SensorsResponseSubblocConverters);

            nta2.Initialize(nta2SensorsIsiConverter);
        }

        /// <summary>
        /// Converts to raw format.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Value in raw format</returns>
        private static List<byte> ConvertToRaw(long value)
        {
            var rawData = new List<byte>(BitConverter.GetBytes(value));
            if (!MscorlibWrapper.BitConverterIsLittleEndian())
            {
                rawData.Reverse();
            }

            rawData.RemoveRange(4, 4);
            
            return rawData;
        }

        /// <summary>
        /// Converts the raw data into calibration coefficient.
        /// </summary>
        /// <param name="rawData">The raw data.</param>
        /// <returns>Calibration coefficient value</returns>
        private static decimal ConvertToCalibrationCoefficient(List<byte> rawData)
        {
            return Convert.ToDecimal(BitConverter.ToSingle(rawData.ToArray(), 36));
        }
    }
}
