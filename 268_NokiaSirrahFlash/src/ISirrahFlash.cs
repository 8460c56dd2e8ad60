using System;
using System.Collections.Generic;

namespace Nokia.Sirrah.Flash
{
    /// <summary>
    /// Flashing member functions
    /// </summary>
    public interface ISirrahFlash
    {
        /// <summary>
        /// Fwd progress event that was received from low-level Brom wrapper.
        /// </summary>
        event EventHandler<SirrahFlashProgressEventArgs> Progress;

        /// <summary>
        /// SLA Challenge event member. 
        /// </summary>
		event EventHandler<SirrahFlashSlaChallengeEventArgs> SlaInfo;

        /// <summary>
        /// Public ComPort property
        /// </summary>
        int ComPort
        {
            get;
        }

        /// <summary>
        /// BromDllLoggingEnabled
        /// </summary>
        bool BromDllLoggingEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Public BromDllLoggingPath
        /// </summary>
        string BromDllLoggingPath
        {
            get;
            set;
        }

        /// <summary>
        /// Connect without battery property
        /// </summary>
        bool ConnectWithoutBattery
        {
            get;
            set;
        }
        /// <summary>
        /// BROM protocol initializer
        /// </summary>
        void Initialize();

        /// <summary>
        /// BROM protocol un-initializer
        /// </summary>
        void UnInitialize();

        /// <summary>
        /// Load file to device
        /// </summary>
        ///<param name="configFilePath"></param>
        void SetConfigFile(string configFilePath, bool bootEC);

        /// <summary>
        /// Set authentication file.
        /// </summary>                
        /// <param name="authFilePath"></param>        
        void SetAuthFile(string authFilePath);

        /// <summary>
        /// function to read hardware id.
        /// </summary>        
        /// <returns>Hardware raw blob.</returns>
        byte[] ReadHrId();

        /// <summary>
        /// Program processor
        /// </summary>        
        void Program();

        /// <summary>
        /// Sets challenge to be sent to brom
        /// </summary>
        /// <param name="slaChallenge"></param>
        void SetSlaChallenge(byte[] slaChallenge);

        /// <summary>
        /// BlowEfuses
        /// <param name="efusesToBlow">A list of efuse names that should be blown to the device.</param>
        /// </summary>
        void BlowEfuses(List<EfuseName> efusesToBlow);


        /// <summary>
        /// Set device mode to be boot rom or flash mode.
        /// </summary>
        /// <param name="mode">Flash mode</param>
        void SetDeviceMode(SirrahFlashDeviceMode mode);

        /// <summary>
        /// Restart device to predefined service mode (local or normal) or default(depends from configuration) mode
        /// </summary>
        /// <param name="mode">Mode to be restarted to</param>
        void RestartDevice(SirrahFlashRestartToMode mode = SirrahFlashRestartToMode.Default);

        /// <summary>
        /// Format target according to given parameters
        /// </summary>
        /// <param name="formatAction">Format mode</param>
        void Format(SirrahFlashFormat formatAction);

        /// <summary>
        /// Format target according to given parameters
        /// </summary>
        /// <param name="formatAction">Format action</param>
        /// <param name="formatMode">Format mode</param>
        void Format(SirrahFlashFormat formatAction, SirrahFlashFormatMode formatMode);

        /// <summary>
        /// BROM protocol initializer for the given product type
        /// </summary>
        /// <param name="hostSwitchingAllowed">Whether the host may switch the device to the needed mode</param>
        /// <param name="productType">Product type to flash</param>
        void Initialize(bool hostSwitchingAllowed, string productType);

        /// <summary>
        /// File name of the BROM DLL log
        /// </summary>
        string BromDllLoggingFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Select given partition files for download. 
        /// </summary>        
        /// <param name="filesForDownload"></param>
        void SelectFilesForDownload(List<string> filesForDownload);
    }
}
