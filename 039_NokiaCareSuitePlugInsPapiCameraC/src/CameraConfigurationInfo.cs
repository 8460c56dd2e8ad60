namespace Nokia.CareSuite.PlugIns.PapiCameraConfiguration
{
    /// <summary>
    /// Holds one camera's configuration details: the configuration id that the phone reports, and
    /// the DCC file versions in the data package and in the phone.
    /// </summary>
    public sealed class CameraConfigurationInfo
    {
        public int CameraId { get; set; }

        public string ConfigurationId { get; set; }

        public string LocalDccFileVersion { get; set; }

        public string PhoneDccFileVersion { get; set; }
    }
}
