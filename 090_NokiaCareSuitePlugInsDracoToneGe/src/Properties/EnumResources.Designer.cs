namespace Nokia.CareSuite.PlugIns.DracoToneGenerator.Properties {
    

    /// <summary>
    ///   Strongly-typed string resources for audio enum related UI.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class EnumResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EnumResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.DracoToneGenerator.Properties.EnumResources", typeof(EnumResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AudioAvInHpOut {
            get {
                return ResourceManager.GetString("AudioAvInHpOut", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryId25mmUniversalHs {
            get {
                return ResourceManager.GetString("AudioControlAccessoryId25mmUniversalHs", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdActiveCover {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdActiveCover", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdAd15 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdAd15", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdAd5bBluetoothHs {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdAd5bBluetoothHs", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdAvGeneric {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdAvGeneric", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdAvHeadphones {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdAvHeadphones", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdAvHeadset {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdAvHeadset", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdBasicCarkit {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdBasicCarkit", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdBluetoothGeneralHandsfree {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdBluetoothGeneralHandsfree", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdBluetoothUnknown {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdBluetoothUnknown", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdCarHfHfu2 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdCarHfHfu2", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdCarHfu4 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdCarHfu4", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdCarHfu4withHsu4 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdCarHfu4withHsu4", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdCarHfWithHsu1Handset {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdCarHfWithHsu1Handset", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdCarKitCk10 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdCarKitCk10", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdGeneralHeadset {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdGeneralHeadset", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdGenericAci {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdGenericAci", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHandportableSlideOpen {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHandportableSlideOpen", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHandsfreeHfw1 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHandsfreeHfw1", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHdb4 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHdb4", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHeadsetHdc5 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHeadsetHdc5", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHeadsetHdc9 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHeadsetHdc9", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHeadsetHdw1 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHeadsetHdw1", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHearingAid {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHearingAid", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHf2 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHf2", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHiFiHs16 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHiFiHs16", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHp {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHp", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHs20 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHs20", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHs23 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHs23", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHs28 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHs28", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHs29 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHs29", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdHs8 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdHs8", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdInfoHs6 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdInfoHs6", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdIntegratedHandsfree {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdIntegratedHandsfree", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdIntegratedHandsfreeWithRingingTone {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdIntegratedHandsfreeWithRingingTone", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdLoopsetLps1 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdLoopsetLps1", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdLoopsetLps3 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdLoopsetLps3", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdLoopsetLps4 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdLoopsetLps4", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdMosCable {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdMosCable", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdNokiaTtyDevice {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdNokiaTtyDevice", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdPlugAndPlayHf {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdPlugAndPlayHf", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdPlugAndPlayHfExternalMicrophone {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdPlugAndPlayHfExternalMicrophone", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdPocIhf {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdPocIhf", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdStandDt1 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdStandDt1", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdStereoHeadsetForFmRadio {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdStereoHeadsetForFmRadio", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdTestHf {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdTestHf", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdTestHp {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdTestHp", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdTestModeForJba4 {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdTestModeForJba4", resourceCulture);
            }
        }
        
        internal static string AudioControlAccessoryIdTvOut {
            get {
                return ResourceManager.GetString("AudioControlAccessoryIdTvOut", resourceCulture);
            }
        }
        
        internal static string AudioDspAccessoryModeFmRadio {
            get {
                return ResourceManager.GetString("AudioDspAccessoryModeFmRadio", resourceCulture);
            }
        }
        
        internal static string AudioDspAccessoryModeHandportable {
            get {
                return ResourceManager.GetString("AudioDspAccessoryModeHandportable", resourceCulture);
            }
        }
        
        internal static string AudioDspAccessoryModeHandsfree {
            get {
                return ResourceManager.GetString("AudioDspAccessoryModeHandsfree", resourceCulture);
            }
        }
        
        internal static string AudioDspAccessoryModeHeadset {
            get {
                return ResourceManager.GetString("AudioDspAccessoryModeHeadset", resourceCulture);
            }
        }
        
        internal static string AudioDspAccessoryModeUnknown {
            get {
                return ResourceManager.GetString("AudioDspAccessoryModeUnknown", resourceCulture);
            }
        }
        
        internal static string AudioDspControlOperatingModeFullyDifferential {
            get {
                return ResourceManager.GetString("AudioDspControlOperatingModeFullyDifferential", resourceCulture);
            }
        }
        
        internal static string AudioDspControlOperatingModeSingleEnded {
            get {
                return ResourceManager.GetString("AudioDspControlOperatingModeSingleEnded", resourceCulture);
            }
        }
        
        internal static string AudioDspInputModeMono {
            get {
                return ResourceManager.GetString("AudioDspInputModeMono", resourceCulture);
            }
        }
        
        internal static string AudioDspInputModeStereo {
            get {
                return ResourceManager.GetString("AudioDspInputModeStereo", resourceCulture);
            }
        }
        
        internal static string AudioDspInputModeStereoLeft {
            get {
                return ResourceManager.GetString("AudioDspInputModeStereoLeft", resourceCulture);
            }
        }
        
        internal static string AudioDspInputModeStereoRight {
            get {
                return ResourceManager.GetString("AudioDspInputModeStereoRight", resourceCulture);
            }
        }
        
        internal static string AudioDspInputSubmode3rdMicInLeft {
            get {
                return ResourceManager.GetString("AudioDspInputSubmode3rdMicInLeft", resourceCulture);
            }
        }
        
        internal static string AudioDspInputSubmode3rdMicInRight {
            get {
                return ResourceManager.GetString("AudioDspInputSubmode3rdMicInRight", resourceCulture);
            }
        }
        
        internal static string AudioDspInputSubmodeDefault {
            get {
                return ResourceManager.GetString("AudioDspInputSubmodeDefault", resourceCulture);
            }
        }
        
        internal static string AudioDspInputSubmodeTulppa {
            get {
                return ResourceManager.GetString("AudioDspInputSubmodeTulppa", resourceCulture);
            }
        }
        
        internal static string AudioDspUniversalI2sAic33 {
            get {
                return ResourceManager.GetString("AudioDspUniversalI2sAic33", resourceCulture);
            }
        }
        
        internal static string AudioDspUniversalI2sDac33 {
            get {
                return ResourceManager.GetString("AudioDspUniversalI2sDac33", resourceCulture);
            }
        }
        
        internal static string AudioDspUniversalI2sNone {
            get {
                return ResourceManager.GetString("AudioDspUniversalI2sNone", resourceCulture);
            }
        }
        
        internal static string AudioDspUniversalI2sTulppa {
            get {
                return ResourceManager.GetString("AudioDspUniversalI2sTulppa", resourceCulture);
            }
        }
        
        internal static string AudioDspXearBypassNormal {
            get {
                return ResourceManager.GetString("AudioDspXearBypassNormal", resourceCulture);
            }
        }
        
        internal static string AudioDspXearBypassOverride {
            get {
                return ResourceManager.GetString("AudioDspXearBypassOverride", resourceCulture);
            }
        }
        
        internal static string AudioExtInHpOut {
            get {
                return ResourceManager.GetString("AudioExtInHpOut", resourceCulture);
            }
        }
        
        internal static string AudioHpInAvOut {
            get {
                return ResourceManager.GetString("AudioHpInAvOut", resourceCulture);
            }
        }
        
        internal static string AudioHpInExtOut {
            get {
                return ResourceManager.GetString("AudioHpInExtOut", resourceCulture);
            }
        }
        
        internal static string AudioLoopAnalogMic3Ihf {
            get {
                return ResourceManager.GetString("AudioLoopAnalogMic3Ihf", resourceCulture);
            }
        }
        
        internal static string AudioLoopAnalogMicEar {
            get {
                return ResourceManager.GetString("AudioLoopAnalogMicEar", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackInputAvMic {
            get {
                return ResourceManager.GetString("AudioLoopbackInputAvMic", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackInputEancMic1 {
            get {
                return ResourceManager.GetString("AudioLoopbackInputEancMic1", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackInputEancMic2 {
            get {
                return ResourceManager.GetString("AudioLoopbackInputEancMic2", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackInputFmMic {
            get {
                return ResourceManager.GetString("AudioLoopbackInputFmMic", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackInputHpMic {
            get {
                return ResourceManager.GetString("AudioLoopbackInputHpMic", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackInputHpMic2 {
            get {
                return ResourceManager.GetString("AudioLoopbackInputHpMic2", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackInputMute {
            get {
                return ResourceManager.GetString("AudioLoopbackInputMute", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackInputUsbMic {
            get {
                return ResourceManager.GetString("AudioLoopbackInputUsbMic", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackModeLeft {
            get {
                return ResourceManager.GetString("AudioLoopbackModeLeft", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackModeMono {
            get {
                return ResourceManager.GetString("AudioLoopbackModeMono", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackModeRight {
            get {
                return ResourceManager.GetString("AudioLoopbackModeRight", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackModeStereo {
            get {
                return ResourceManager.GetString("AudioLoopbackModeStereo", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackOutputAv {
            get {
                return ResourceManager.GetString("AudioLoopbackOutputAv", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackOutputHac {
            get {
                return ResourceManager.GetString("AudioLoopbackOutputHac", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackOutputHpEar {
            get {
                return ResourceManager.GetString("AudioLoopbackOutputHpEar", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackOutputIhf {
            get {
                return ResourceManager.GetString("AudioLoopbackOutputIhf", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackOutputMute {
            get {
                return ResourceManager.GetString("AudioLoopbackOutputMute", resourceCulture);
            }
        }
        
        internal static string AudioLoopbackOutputUsb {
            get {
                return ResourceManager.GetString("AudioLoopbackOutputUsb", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigital16MicequSpi {
            get {
                return ResourceManager.GetString("AudioLoopDigital16MicequSpi", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigital48MicequSpi {
            get {
                return ResourceManager.GetString("AudioLoopDigital48MicequSpi", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigitalEarCodec {
            get {
                return ResourceManager.GetString("AudioLoopDigitalEarCodec", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigitalEarMicCodec {
            get {
                return ResourceManager.GetString("AudioLoopDigitalEarMicCodec", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigitalMic3EarCodec {
            get {
                return ResourceManager.GetString("AudioLoopDigitalMic3EarCodec", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigitalMicEarDsp {
            get {
                return ResourceManager.GetString("AudioLoopDigitalMicEarDsp", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigitalMicSpi {
            get {
                return ResourceManager.GetString("AudioLoopDigitalMicSpi", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigitalNbulaepSpi {
            get {
                return ResourceManager.GetString("AudioLoopDigitalNbulaepSpi", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigitalSpi16Earequ {
            get {
                return ResourceManager.GetString("AudioLoopDigitalSpi16Earequ", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigitalSpi48Earequ {
            get {
                return ResourceManager.GetString("AudioLoopDigitalSpi48Earequ", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigitalSpiEap {
            get {
                return ResourceManager.GetString("AudioLoopDigitalSpiEap", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigitalSpiEar {
            get {
                return ResourceManager.GetString("AudioLoopDigitalSpiEar", resourceCulture);
            }
        }
        
        internal static string AudioLoopDigitalSpiNbdlaep {
            get {
                return ResourceManager.GetString("AudioLoopDigitalSpiNbdlaep", resourceCulture);
            }
        }
        
        internal static string AudioLoopNone {
            get {
                return ResourceManager.GetString("AudioLoopNone", resourceCulture);
            }
        }
        
        internal static string AudioMicrophoneBiasSettingBufferEna {
            get {
                return ResourceManager.GetString("AudioMicrophoneBiasSettingBufferEna", resourceCulture);
            }
        }
        
        internal static string AudioMicrophoneBiasSettingClear {
            get {
                return ResourceManager.GetString("AudioMicrophoneBiasSettingClear", resourceCulture);
            }
        }
        
        internal static string AudioMicrophoneBiasSettingHfBiasLeft {
            get {
                return ResourceManager.GetString("AudioMicrophoneBiasSettingHfBiasLeft", resourceCulture);
            }
        }
        
        internal static string AudioMicrophoneBiasSettingHfBiasRight {
            get {
                return ResourceManager.GetString("AudioMicrophoneBiasSettingHfBiasRight", resourceCulture);
            }
        }
        
        internal static string AudioMicrophoneBiasSettingMicBias1 {
            get {
                return ResourceManager.GetString("AudioMicrophoneBiasSettingMicBias1", resourceCulture);
            }
        }
        
        internal static string AudioMicrophoneBiasSettingMicBias2 {
            get {
                return ResourceManager.GetString("AudioMicrophoneBiasSettingMicBias2", resourceCulture);
            }
        }
        
        internal static string AudioMicrophoneBiasSettingMicBias2Ctrl {
            get {
                return ResourceManager.GetString("AudioMicrophoneBiasSettingMicBias2Ctrl", resourceCulture);
            }
        }
        
        internal static string AudioMicrophoneBiasSettingRefCtrl {
            get {
                return ResourceManager.GetString("AudioMicrophoneBiasSettingRefCtrl", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingApeAudioRecordingDigital {
            get {
                return ResourceManager.GetString("AudioMuteSettingApeAudioRecordingDigital", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingApeSpeechRecordingDigital {
            get {
                return ResourceManager.GetString("AudioMuteSettingApeSpeechRecordingDigital", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingBeforeWritePrimaryEarDigital {
            get {
                return ResourceManager.GetString("AudioMuteSettingBeforeWritePrimaryEarDigital", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingBeforeWriteSecondaryEarDigital {
            get {
                return ResourceManager.GetString("AudioMuteSettingBeforeWriteSecondaryEarDigital", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingClear {
            get {
                return ResourceManager.GetString("AudioMuteSettingClear", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingCmtDownlinkDigital {
            get {
                return ResourceManager.GetString("AudioMuteSettingCmtDownlinkDigital", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingCmtUplinkDigital {
            get {
                return ResourceManager.GetString("AudioMuteSettingCmtUplinkDigital", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingDigitalMicrophone {
            get {
                return ResourceManager.GetString("AudioMuteSettingDigitalMicrophone", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingEarPrimary {
            get {
                return ResourceManager.GetString("AudioMuteSettingEarPrimary", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingEarSecondary {
            get {
                return ResourceManager.GetString("AudioMuteSettingEarSecondary", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingMicrophone {
            get {
                return ResourceManager.GetString("AudioMuteSettingMicrophone", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingMicrophoneAnalog {
            get {
                return ResourceManager.GetString("AudioMuteSettingMicrophoneAnalog", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingPrimaryEarAnalog {
            get {
                return ResourceManager.GetString("AudioMuteSettingPrimaryEarAnalog", resourceCulture);
            }
        }
        
        internal static string AudioMuteSettingSecondaryEarAnalog {
            get {
                return ResourceManager.GetString("AudioMuteSettingSecondaryEarAnalog", resourceCulture);
            }
        }
        
        internal static string DspAudioToneTxOutputOff {
            get {
                return ResourceManager.GetString("DspAudioToneTxOutputOff", resourceCulture);
            }
        }
        
        internal static string DspAudioToneTxOutputOn {
            get {
                return ResourceManager.GetString("DspAudioToneTxOutputOn", resourceCulture);
            }
        }
        
        internal static string DspAudioToneWaveformPseudoNoise {
            get {
                return ResourceManager.GetString("DspAudioToneWaveformPseudoNoise", resourceCulture);
            }
        }
        
        internal static string DspAudioToneWaveformSine {
            get {
                return ResourceManager.GetString("DspAudioToneWaveformSine", resourceCulture);
            }
        }
        
        internal static string DspAudioToneWaveformSquare {
            get {
                return ResourceManager.GetString("DspAudioToneWaveformSquare", resourceCulture);
            }
        }
        
        internal static string DspAudioToneWaveformTriangular {
            get {
                return ResourceManager.GetString("DspAudioToneWaveformTriangular", resourceCulture);
            }
        }
        
        internal static string DspOutputModeMono {
            get {
                return ResourceManager.GetString("DspOutputModeMono", resourceCulture);
            }
        }
        
        internal static string DspOutputModeStereo {
            get {
                return ResourceManager.GetString("DspOutputModeStereo", resourceCulture);
            }
        }
        
        internal static string DspOutputQualityHigh {
            get {
                return ResourceManager.GetString("DspOutputQualityHigh", resourceCulture);
            }
        }
        
        internal static string DspOutputQualityNarrowband {
            get {
                return ResourceManager.GetString("DspOutputQualityNarrowband", resourceCulture);
            }
        }
        
        internal static string DspOutputQualityWideband {
            get {
                return ResourceManager.GetString("DspOutputQualityWideband", resourceCulture);
            }
        }
        
        internal static string EarChannelBtDoubleMono {
            get {
                return ResourceManager.GetString("EarChannelBtDoubleMono", resourceCulture);
            }
        }
        
        internal static string EarChannelBtLeftChannel {
            get {
                return ResourceManager.GetString("EarChannelBtLeftChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelBtRightChannel {
            get {
                return ResourceManager.GetString("EarChannelBtRightChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelExtAmpDoubleMono {
            get {
                return ResourceManager.GetString("EarChannelExtAmpDoubleMono", resourceCulture);
            }
        }
        
        internal static string EarChannelExtAmpLeftChannel {
            get {
                return ResourceManager.GetString("EarChannelExtAmpLeftChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelExtAmpRightChannel {
            get {
                return ResourceManager.GetString("EarChannelExtAmpRightChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelExtDoubleMono {
            get {
                return ResourceManager.GetString("EarChannelExtDoubleMono", resourceCulture);
            }
        }
        
        internal static string EarChannelExtHfBiasDualMono {
            get {
                return ResourceManager.GetString("EarChannelExtHfBiasDualMono", resourceCulture);
            }
        }
        
        internal static string EarChannelExtHfBiasLeftChannel {
            get {
                return ResourceManager.GetString("EarChannelExtHfBiasLeftChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelExtHfBiasRightChannel {
            get {
                return ResourceManager.GetString("EarChannelExtHfBiasRightChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelExtIhfDoubleMono {
            get {
                return ResourceManager.GetString("EarChannelExtIhfDoubleMono", resourceCulture);
            }
        }
        
        internal static string EarChannelExtIhfLeftChannel {
            get {
                return ResourceManager.GetString("EarChannelExtIhfLeftChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelExtIhfRightChannel {
            get {
                return ResourceManager.GetString("EarChannelExtIhfRightChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelExtLeftChannel {
            get {
                return ResourceManager.GetString("EarChannelExtLeftChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelExtRightChannel {
            get {
                return ResourceManager.GetString("EarChannelExtRightChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelFciDoubleMono {
            get {
                return ResourceManager.GetString("EarChannelFciDoubleMono", resourceCulture);
            }
        }
        
        internal static string EarChannelFciLeftChannel {
            get {
                return ResourceManager.GetString("EarChannelFciLeftChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelFciRightChannel {
            get {
                return ResourceManager.GetString("EarChannelFciRightChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelFmTxDoubleMono {
            get {
                return ResourceManager.GetString("EarChannelFmTxDoubleMono", resourceCulture);
            }
        }
        
        internal static string EarChannelFmTxLeftChannel {
            get {
                return ResourceManager.GetString("EarChannelFmTxLeftChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelFmTxRightChannel {
            get {
                return ResourceManager.GetString("EarChannelFmTxRightChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelHac {
            get {
                return ResourceManager.GetString("EarChannelHac", resourceCulture);
            }
        }
        
        internal static string EarChannelHp {
            get {
                return ResourceManager.GetString("EarChannelHp", resourceCulture);
            }
        }
        
        internal static string EarChannelI2sDoubleMono {
            get {
                return ResourceManager.GetString("EarChannelI2sDoubleMono", resourceCulture);
            }
        }
        
        internal static string EarChannelI2sLeftChannel {
            get {
                return ResourceManager.GetString("EarChannelI2sLeftChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelI2sRightChannel {
            get {
                return ResourceManager.GetString("EarChannelI2sRightChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelIhfDoubleMono {
            get {
                return ResourceManager.GetString("EarChannelIhfDoubleMono", resourceCulture);
            }
        }
        
        internal static string EarChannelIhfRightChannel {
            get {
                return ResourceManager.GetString("EarChannelIhfRightChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelIhftLeftChannel {
            get {
                return ResourceManager.GetString("EarChannelIhftLeftChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelNone {
            get {
                return ResourceManager.GetString("EarChannelNone", resourceCulture);
            }
        }
        
        internal static string EarChannelUsbDoubleMono {
            get {
                return ResourceManager.GetString("EarChannelUsbDoubleMono", resourceCulture);
            }
        }
        
        internal static string EarChannelUsbLeftChannel {
            get {
                return ResourceManager.GetString("EarChannelUsbLeftChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelUsbRightChannel {
            get {
                return ResourceManager.GetString("EarChannelUsbRightChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelWbBtLeftChannel {
            get {
                return ResourceManager.GetString("EarChannelWbBtLeftChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelWbBtRightChannel {
            get {
                return ResourceManager.GetString("EarChannelWbBtRightChannel", resourceCulture);
            }
        }
        
        internal static string EarChannelWbBtStereo {
            get {
                return ResourceManager.GetString("EarChannelWbBtStereo", resourceCulture);
            }
        }
        
        internal static string EarpiecePrimary {
            get {
                return ResourceManager.GetString("EarpiecePrimary", resourceCulture);
            }
        }
        
        internal static string EarpieceSecondary {
            get {
                return ResourceManager.GetString("EarpieceSecondary", resourceCulture);
            }
        }
        
        internal static string MicrohponeGazoo0PregainMic1 {
            get {
                return ResourceManager.GetString("MicrohponeGazoo0PregainMic1", resourceCulture);
            }
        }
        
        internal static string MicrophoneBluetooth {
            get {
                return ResourceManager.GetString("MicrophoneBluetooth", resourceCulture);
            }
        }
        
        internal static string MicrophoneDigital {
            get {
                return ResourceManager.GetString("MicrophoneDigital", resourceCulture);
            }
        }
        
        internal static string MicrophoneExt {
            get {
                return ResourceManager.GetString("MicrophoneExt", resourceCulture);
            }
        }
        
        internal static string MicrophoneFmRadio {
            get {
                return ResourceManager.GetString("MicrophoneFmRadio", resourceCulture);
            }
        }
        
        internal static string MicrophoneFunctionalCover {
            get {
                return ResourceManager.GetString("MicrophoneFunctionalCover", resourceCulture);
            }
        }
        
        internal static string MicrophoneGazoo0LineIn {
            get {
                return ResourceManager.GetString("MicrophoneGazoo0LineIn", resourceCulture);
            }
        }
        
        internal static string MicrophoneGazoo20LineIn {
            get {
                return ResourceManager.GetString("MicrophoneGazoo20LineIn", resourceCulture);
            }
        }
        
        internal static string MicrophoneHd {
            get {
                return ResourceManager.GetString("MicrophoneHd", resourceCulture);
            }
        }
        
        internal static string MicrophoneHf {
            get {
                return ResourceManager.GetString("MicrophoneHf", resourceCulture);
            }
        }
        
        internal static string MicrophoneHp {
            get {
                return ResourceManager.GetString("MicrophoneHp", resourceCulture);
            }
        }
        
        internal static string MicrophoneI2s {
            get {
                return ResourceManager.GetString("MicrophoneI2s", resourceCulture);
            }
        }
        
        internal static string MicrophoneNone {
            get {
                return ResourceManager.GetString("MicrophoneNone", resourceCulture);
            }
        }
        
        internal static string MicrophoneUsb {
            get {
                return ResourceManager.GetString("MicrophoneUsb", resourceCulture);
            }
        }
    }
}
