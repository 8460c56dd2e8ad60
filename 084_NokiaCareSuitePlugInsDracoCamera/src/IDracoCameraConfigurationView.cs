namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration
{
    /// <summary>
    /// The view of the camera configuration plug-in.
    /// </summary>
    internal interface IDracoCameraConfigurationView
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
