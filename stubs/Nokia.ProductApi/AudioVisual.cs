/*
 * Stand-in for the audio/visual part of the Product API (PAPI) of the Papi phones: the dynamic
 * camera configuration (DCC) of the phone's cameras, answered from the simulated phone of
 * STANDIN_PHONE (stubs/README.md lists the keys). Only the members that the code calls.
 */
namespace Nokia.ProductApi.AudioVisual
{
    using System.Globalization;
    using System.Runtime.InteropServices;

    public interface IDynamicCameraConfiguration3
    {
        string ReadCameraConfigurationId(int cameraId);

        string GetConfigurationVersion(string configurationId);

        string ReadConfigurationVersionFromProduct(int cameraId);

        void WriteCameraConfigurationData(int cameraId, string configurationId);
    }

    public interface IVisualTests
    {
        IDynamicCameraConfiguration3 DynamicCameraConfiguration { get; }
    }

    public interface VisualTests : IVisualTests
    {
    }

    public interface IAudioVisual
    {
        VisualTests VisualTests { get; }
    }

    public interface AudioVisual : IAudioVisual
    {
    }

    internal sealed class AudioVisualClass : AudioVisual, VisualTests, IDynamicCameraConfiguration3
    {
        private readonly PapiPhone phone;

        public AudioVisualClass(PapiPhone phone)
        {
            this.phone = phone;
        }

        public VisualTests VisualTests
        {
            get { return this; }
        }

        public IDynamicCameraConfiguration3 DynamicCameraConfiguration
        {
            get { return this; }
        }

        /// <summary>The configuration id of a camera: papi.camera&lt;n&gt;.configurationid.</summary>
        public string ReadCameraConfigurationId(int cameraId)
        {
            return this.ReadRequired(CameraKey(cameraId, "configurationid"));
        }

        /// <summary>The version of a configuration's DCC file in the data package: papi.dcc.&lt;id&gt;.version.</summary>
        public string GetConfigurationVersion(string configurationId)
        {
            return this.ReadRequired("papi.dcc." + configurationId + ".version");
        }

        /// <summary>The version of the DCC data in a camera of the phone: papi.camera&lt;n&gt;.dccversion.</summary>
        public string ReadConfigurationVersionFromProduct(int cameraId)
        {
            return this.ReadRequired(CameraKey(cameraId, "dccversion"));
        }

        /// <summary>Writes a configuration's DCC data to a camera: its version becomes the camera's.</summary>
        public void WriteCameraConfigurationData(int cameraId, string configurationId)
        {
            this.phone.Write(CameraKey(cameraId, "dccversion"), this.GetConfigurationVersion(configurationId));
        }

        private static string CameraKey(int cameraId, string name)
        {
            return "papi.camera" + cameraId.ToString(CultureInfo.InvariantCulture) + "." + name;
        }

        private string ReadRequired(string key)
        {
            var value = this.phone.Read(key);
            if (string.IsNullOrEmpty(value))
            {
                throw new COMException("The camera configuration is not available: " + key, unchecked((int)0x80004005));
            }

            return value;
        }
    }
}
