/*
 * Contract for the calibration screen, made only of setters for texts, visibility, enabled states,
 * images, results and the reference device list. The presenter side drives it entirely through
 * these calls.
 */
namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Inheriting ISynchronizeInvoke lets callers such as Utilities.InvokeIfNeeded move each setter
    /// call onto the thread that owns the view.
    /// </summary>
    public interface IBraretixAmbientLightSensorCalibrationView : ISynchronizeInvoke
    {
        void SetPlugInName(string name);

        void SetOverviewText(string text);

        void SetHeaderText(string text);

        void SetWarningText(string text);

        void SetWarningVisible(bool visible);

        void SetAmbientLightSensorCalibrationVisible(bool visible);

        void SetCalibrateButtonEnabled(bool enabled);

        void SetReferencePhonesListEnabled(bool enabled);

        void SetReferenceValue(string value);

        void SetCalibratedValue(string value);

        void SetResultText(string text);

        void SetResultVisible(bool visible);

        void SetResultIcon(bool result);

        /// <summary>
        /// Takes an untyped data source; SetDisplayMember names the member of each item to show,
        /// and ClearReferenceDevices empties the list.
        /// </summary>
        void SetReferenceDevices(object dataSource);

        void SetDisplayMember(string displayMember);

        void SetRefreshButtonImage(Image image);

        void ClearReferenceDevices();

        void SetResultHeaderText(string text);

        void SetCalibrateButtonText(string text);

        void SetReferenceBrightnessText(string text);

        void SetCalibratedBrightnessText(string text);

        void SetCalibrationPanelVisible(bool panelVisibility);

        void SetRefreshButtonEnabled(bool enabled);
    }
}
