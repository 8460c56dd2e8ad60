using System;
using FuseLib;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Connectivity.FuseAdaptation;
using Nokia.Chi.Product.Nta2;
using Nokia.Fuse;
using Nokia.NtaBlockLibrary;

namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration
{
    /// <summary>
    /// Calibration against a reference device: after the product's test access is authenticated
    /// with the Superdongle, the reference device's ambient light measurement is taken as the true
    /// light level and the target's measurement under the same light gives the coefficient.
    /// </summary>
    internal partial class AmbientLightSensorCalibration
    {
        /// <summary>
        /// Calibrates the target's ambient light sensor against the reference device.
        /// </summary>
        /// <param name="referenceConnection">The reference device's communication connection.</param>
        /// <param name="referenceAuthenticationConnection">The reference device's authentication connection.</param>
        /// <returns>The reference value, the target's calibrated value and the coefficient.</returns>
        public CalibrationResult Calibrate(Connection referenceConnection, Connection referenceAuthenticationConnection)
        {
            if (referenceAuthenticationConnection == null)
            {
                throw new InvalidOperationException(Properties.Resources.CalibrationFailedDeviceLost);
            }

            try
            {
                this.superdongleAuthentication.Authenticate(this.pelravikLabel.GetConnection());
            }
            catch (ChiDeviceAuthenticationException e)
            {
                throw new InvalidOperationException(e.Message, e);
            }

            IChiFuseConnection reference = ChiFuseConnection.CreateInstance(referenceConnection.Translate<DtlConnection>());
            reference.SetFuseLoader(new FuseLoaderClass());
            reference.Initialize();
            IChiNta2 referenceNta2 = ChiNta2.CreateInstance((IChiConnection)reference);
            try
            {
                InitializeChiNta2(referenceNta2);
                long referenceValue = MeasureAls(referenceNta2);
                long targetValue = MeasureAls(this.targetChiNta2);
                if (targetValue == 0)
                {
                    throw new InvalidOperationException(Properties.Resources.CalibrationFailed);
                }

                decimal coefficient = Convert.ToDecimal(referenceValue) / targetValue;
                return new CalibrationResult
                {
                    ReferenceValue = referenceValue,
                    CalibratedValue = (long)(targetValue * coefficient),
                    CalibrationCoefficient = coefficient,
                };
            }
            finally
            {
                referenceNta2.Release();
                reference.Release();
            }
        }

        private static long MeasureAls(IChiNta2 nta2)
        {
            var sequence = new BlockSequence();
            sequence.Items.Add(new BlockItem("ALSUnitMeasurement", new ALSUnitMeasurementRequest { Time = 700 }));
            if (nta2.SendSequenceRequest(sequence, TimeSpan.FromSeconds(5)).Status != DeviceResponseStatuses.Accepted)
            {
                throw new InvalidOperationException(Properties.Resources.CalibrationFailed);
            }

            BlockResponse response = nta2.WaitForResults(TimeSpan.FromSeconds(5));
            if (response.Status != DeviceResponseStatuses.Success)
            {
                throw new InvalidOperationException(Properties.Resources.CalibrationFailed);
            }

            return ((ALSUnitMeasurementResponse)((BlockSequence)response).Items[0].SubBlock).UnitData;
        }
    }
}
