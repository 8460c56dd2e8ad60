/*
 * The ambient light sensor calibration view of the Chi plug-ins: the Quattro calibration view's
 * controls (its view interface is the Chi one's base), driven by the Chi presenter and model, which
 * open the phone's test access with the Superdongle before they calibrate.
 */
namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration.Properties;
    using Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// Plug-in view of the ambient light sensor calibration.
    /// </summary>
    [Feature("ALS Calibration", typeof(Resources), "Feature_DisplayName", "FeatureIcon")]
    [FeatureImplementation("CHI")]
    [ExcludeFromCodeCoverage]
    [PlugIn]
    public class ChiAmbientLightSensorCalibrationView : QuattroAmbientLightSensorCalibrationView, IChiAmbientLightSensorCalibrationView
    {
        private readonly ChiAmbientLightSensorCalibrationPresenter presenter;

        [CLSCompliant(false)]
        public ChiAmbientLightSensorCalibrationView(IChiTest chiTest, IPapi papi, IPelravikLabel pelravikLabel, IActionReporting actionReporting)
        {
            presenter = new ChiAmbientLightSensorCalibrationPresenter(this, new ChiAmbientLightSensorCalibrationModel(chiTest, pelravikLabel, papi, actionReporting));
        }

        public override void Activate()
        {
            presenter.Activate();
        }

        public override void Deactivate()
        {
            presenter.Deactivate();
        }

        protected override void StartCalibration(string connectionId)
        {
            presenter.StartCalibration(connectionId);
        }

        protected override void RefreshReferenceDevices()
        {
            presenter.RefreshReferenceDevices();
        }
    }
}
