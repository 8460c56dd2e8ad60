/*
 * Stand-in for the audio/visual part of the Product API (PAPI) of the Papi phones: the dynamic
 * camera configuration (DCC) of the phone's cameras, the audio tests (loop tests and the tone
 * generator of the audio server), the lights, the display test patterns and the vibra, answered
 * from and kept in the simulated phone of STANDIN_PHONE (stubs/README.md lists the keys). Only the
 * members that the code calls.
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

    public enum EnumAudioTest
    {
        UL1HpAv = 0,
        UL1AvHp = 1,
    }

    public enum EnumAudioToneNumber
    {
        eAudioTone1 = 0,
    }

    public enum EnumAudioToneState
    {
        eAudioToneStateOff = 0,
        eAudioToneStateOn = 1,
    }

    public enum EnumAudioToneVol
    {
        eAudioToneVol0 = 0,
    }

    public enum EnumAudioMixerToneOut
    {
        eMixerToneOutToSpeaker = 0,
        eMixerToneOutToBuzzer = 1,
    }

    public interface IAudioServer
    {
        void AudioRegisterIn();

        void AudioRegisterOut();

        void SetMixerToneOutSelect(EnumAudioMixerToneOut toneOut);

        void SetToneSwitch(EnumAudioToneNumber tone, EnumAudioToneState state);

        void SetToneFrequency(EnumAudioToneNumber tone, int frequency);

        void SetToneVolumeLevel(EnumAudioToneNumber tone, EnumAudioToneVol volume);
    }

    public interface AudioServer : IAudioServer
    {
    }

    public interface IAudioControl8
    {
        void RegisterInToAudioServer();

        void RegisterOutFromAudioServer();

        void StartAudioTest(EnumAudioTest test, int parameter1, int parameter2);

        void StopAudioTest(EnumAudioTest test);
    }

    public interface IAudioTests
    {
        AudioServer AudioServer { get; }
    }

    public interface IAudioTests2 : IAudioTests
    {
        object AudioControl { get; }
    }

    public interface AudioTests : IAudioTests2
    {
    }

    public enum EnumDisplayPatternType
    {
        DisplayPatternTypeUnknown = 0,
        DisplayPatternTypeNokia = 1,
        DisplayPatternTypeSos = 2,
    }

    public interface IDisplayPatterns
    {
        EnumDisplayPatternType TestType { get; set; }

        int DisplayNumber { get; set; }

        void Start();

        void Show(int patternId);

        void Stop();
    }

    public interface ILightControlNames
    {
        int Count { get; }

        string this[int index] { get; }
    }

    public interface ILightControlValues2
    {
        void Clear();

        void Add(string lightName, int intensity);

        void SetRgbForLight(string lightName, byte red, byte green, byte blue);
    }

    public interface ILightControl2
    {
        ILightControlValues2 CreateLightControlValues();

        void SetLights(ILightControlValues2 values);
    }

    public interface ILightControl4 : ILightControl2
    {
        ILightControlNames GetLightNames();
    }

    public interface IVibraControl
    {
        void SetVibra(int intensity);
    }

    public interface IVisualTests
    {
        IDynamicCameraConfiguration3 DynamicCameraConfiguration { get; }
    }

    public interface IVisualTests6 : IVisualTests
    {
        IDisplayPatterns DisplayPatterns { get; }
    }

    public interface IVisualTests7 : IVisualTests6
    {
        ILightControl4 LightControl { get; }
    }

    public interface IVisualTests9 : IVisualTests7
    {
    }

    public interface VisualTests : IVisualTests9
    {
    }

    public interface IAudioVisual
    {
        VisualTests VisualTests { get; }

        AudioTests AudioTests { get; }
    }

    public interface IAudioVisual3 : IAudioVisual
    {
        IVibraControl VibraControl { get; }
    }

    public interface AudioVisual : IAudioVisual3
    {
    }

    internal sealed partial class AudioVisualClass : AudioVisual, VisualTests, IDynamicCameraConfiguration3, AudioTests, AudioServer, IAudioControl8
    {
        /// <summary>HRESULT of the real library for an audio call without a registration at the audio server.</summary>
        private const int NotRegistered = unchecked((int)0x80004005);

        private readonly PapiPhone phone;
        private bool registered;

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

        public AudioTests AudioTests
        {
            get { return this; }
        }

        public AudioServer AudioServer
        {
            get { return this; }
        }

        public object AudioControl
        {
            get { return this; }
        }

        public void AudioRegisterIn()
        {
            this.phone.Read("device");
            this.registered = true;
        }

        public void AudioRegisterOut()
        {
            this.registered = false;
        }

        public void RegisterInToAudioServer()
        {
            this.AudioRegisterIn();
        }

        public void RegisterOutFromAudioServer()
        {
            this.AudioRegisterOut();
        }

        /// <summary>The output of the tone generator: papi.audio.toneout.</summary>
        public void SetMixerToneOutSelect(EnumAudioMixerToneOut toneOut)
        {
            this.WriteAudio("papi.audio.toneout", toneOut.ToString());
        }

        /// <summary>The tone generator on or off: papi.audio.tone.</summary>
        public void SetToneSwitch(EnumAudioToneNumber tone, EnumAudioToneState state)
        {
            this.WriteAudio("papi.audio.tone", state == EnumAudioToneState.eAudioToneStateOn ? "On" : "Off");
        }

        /// <summary>The frequency of the tone in Hz: papi.audio.tonefrequency.</summary>
        public void SetToneFrequency(EnumAudioToneNumber tone, int frequency)
        {
            this.WriteAudio("papi.audio.tonefrequency", frequency.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>The volume level of the tone: papi.audio.tonevolume.</summary>
        public void SetToneVolumeLevel(EnumAudioToneNumber tone, EnumAudioToneVol volume)
        {
            this.WriteAudio("papi.audio.tonevolume", ((int)volume).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Starts an audio loop test: papi.audio.test holds the running test.</summary>
        public void StartAudioTest(EnumAudioTest test, int parameter1, int parameter2)
        {
            this.WriteAudio("papi.audio.test", test.ToString());
        }

        /// <summary>Stops an audio loop test.</summary>
        public void StopAudioTest(EnumAudioTest test)
        {
            this.WriteAudio("papi.audio.test", string.Empty);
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

        private void WriteAudio(string key, string value)
        {
            if (!this.registered)
            {
                throw new COMException("Not registered to the audio server.", NotRegistered);
            }

            this.phone.Write(key, value);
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
