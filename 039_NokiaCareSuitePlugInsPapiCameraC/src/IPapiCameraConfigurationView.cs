/*
 * Declares the operations a camera configuration screen offers: enabling the write button, showing
 * progress and the write result with or without an error message, showing the two camera panels
 * and their labels, showing warnings, and initializing.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiCameraConfiguration
{
    internal interface IPapiCameraConfigurationView
    {
        void EnableDisableWriteButton(bool enable);
        void StartProgressAnimation();
        void SetWriteResult();
        void SetWriteResult(string errorMessage);
        void ShowHideResultControl(bool show);
        void SetCamera1PanelVisible(bool visible);
        void SetCamera2PanelVisible(bool visible);
        void ShowWarning(bool show, string text);
        void SetCamera1LabelsText(CameraConfigurationInfo cameraConfigurationInfo);
        void SetCamera2LabelsText(CameraConfigurationInfo cameraConfigurationInfo);
        void InitializeView();
    }
}
