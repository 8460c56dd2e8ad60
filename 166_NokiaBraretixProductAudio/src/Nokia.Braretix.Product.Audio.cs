using System;
using System.Linq;
using DEV = Nokia.Braretix.Devices;
using Nokia.Braretix.Accuracies;
using Nokia.Braretix.Connectivity;
using Nokia.RD.MessageAPI;
using Nokia.RD.MessageAPI.Audio;
using System.Runtime.InteropServices;
using Nokia.Braretix.Connectivity.Messaging;

namespace Nokia.Braretix.Product.Audio
{
    public interface IBraretixAudio : IInitializable, IReleasable
    {
        #region Test Service messages(AUDIO_TEST_SRV)

        /// <summary>
        /// This message from the client indicates to audio that it wishes to start the service for audio testing purposes(from Spec).
        /// </summary>
        int aud_test_start_req(TestType testType);

        /// <summary>
        /// This message from the client indicates to audio that it wishes to close the service (from Spec).
        /// </summary>
        int aud_test_stop_req(TestType testType);

        #endregion

        #region  Layer Service messages(AUDIO_LAYER_SRV)
        /// <summary>
        /// This message from the client indicates to audio that it wishes to start the service for audio layer service (from Spec).
        /// </summary>
        /// <returns>AUD_REGISTER_IN_RESP</returns>
        int aud_register_in_req(ClientType clientType, out byte? clientId);

        /// <summary>
        /// This message from the client indicates to audio that it wishes to update audio layer (from Spec).
        /// </summary>
        /// <returns>AUD_LAYER_UPDATE_RESP</returns>
        int aud_layer_update_req(st_aud_layer_update_req request, out object respData, Type type);
        #endregion

        #region loopback functions
        int aud_loopback_req<INPUT, OUTPUT>(INPUT inputData, OUTPUT outputData, out short[] frequencyDetected);
        int AudioLoopbackReq(LoopbackInputChannel inChannel, LoopbackOutputChannel outChannel, byte outVolume);
        /// <summary>
        /// The default is TimeSpan.Zero, because an optional parameter needs a compile-time
        /// constant.
        /// </summary>
        int WaitAudioLoopbackClosedInd(TimeSpan timeout = new TimeSpan());
        #endregion
    }

    /// <summary>
    /// Pack = 1 removes padding, so this layout is 4 bytes: attributeId at offset 0, operation at
    /// 1, value at 2.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct st_aud_layer_setting
    {
        public byte attributeId;
        public byte operation;
        public short value;
    }

    /// <summary>
    /// The setting array starts right after serviceId with no alignment gap, because Pack = 1 is
    /// set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct st_aud_layer_update_req
    {
        public byte clientId;
        public ServiceId serviceId;

        /// <summary>
        /// SizeConst = 1 marshals exactly one setting, so only subblock[0] goes into the packed
        /// message.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public st_aud_layer_setting[] subblock;
    }

    /// <summary>
    /// The implicit values start at AUDIO_LOOPBACK_OFF = 0 and go up to AUDIO_LOOPBACK_IN_TONE_GEN
    /// = 4. The subblocks carry them as bytes, so reordering members changes what is sent.
    /// </summary>
    [Serializable]
    public enum LoopbackInputChannel
    {
        AUDIO_LOOPBACK_OFF,
        AUDIO_LOOPBACK_IN_HP_MIC,
        AUDIO_LOOPBACK_IN_HS_MIC,
        AUDIO_LOOPBACK_IN_FM,
        AUDIO_LOOPBACK_IN_TONE_GEN
    }

    /// <summary>
    /// Values run 0 to 4 in declaration order and are stored in the byte outputSelect, so keep the
    /// member order.
    /// </summary>
    [Serializable]
    public enum LoopbackOutputChannel
    {
        AUDIO_LOOPBACK_OFF,
        AUDIO_LOOPBACK_OUT_HP,
        AUDIO_LOOPBACK_OUT_IHF,
        AUDIO_LOOPBACK_OUT_HS,
        AUDIO_LOOPBACK_OUT_MFD_VIBRA
    }

    /// <summary>
    /// This holds a single byte, so the OFF member of either channel enum (0) must be cast to byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct st_aud_loopback_off
    {
        /// <summary>
        /// LoopbackInputChannel/LoopbackOutputChannel
        /// </summary>
        public byte offValule;
    }

    /// <summary>
    /// subblock data
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct st_aud_loopback_in_params_sb_data
    {
        /// <summary>
        /// as same as LoopbackInputChannel
        /// </summary>
        public byte inputSelect;
        /// <summary>
        /// 0 to 32767
        /// </summary>
        public short gain;
        /// <summary>
        /// default
        /// </summary>
        public byte mode;
        /// <summary>
        /// With Pack = 1 this struct is 5 bytes: offsets 0, 1, 3 and 4, including this filler.
        /// </summary>
        public byte filler;
    }

    /// <summary>
    /// subblock data
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct st_aud_loopback_in_params_sb_data_generator
    {
        /// <summary>
        /// Packed size is 9 bytes: the three shorts sit at offsets 1, 3 and 5, and the filler at 7.
        /// </summary>
        public byte outputSelect;
        public short toneGain;
        public short frequency1;
        public short frequency2;
        public short filler;
    }

    /// <summary>
    /// This has the same 5-byte packed layout as the input-parameters subblock.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct st_aud_loopback_out_params_sb_data
    {
        /// <summary>
        /// as same as LoopbackOutputChannel
        /// </summary>
        public byte outputSelect;
        /// <summary>
        /// 0 to 32767
        /// </summary>
        public short gain;
        /// <summary>
        /// default
        /// </summary>
        public byte mode;
        public byte filler;
    }

    /// <summary>
    /// Packed size is 9 bytes, and analysisTime starts at the unaligned offset 5.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct st_aud_loopback_out_params_sb_data_analysis
    {
        /// <summary>
        /// as same as LoopbackOutputChannel.ANALYSIS
        /// </summary>
        public byte outputSelect;
        public short frequency1;
        public short frequency2;
        public Int32 analysisTime;
    }
}
