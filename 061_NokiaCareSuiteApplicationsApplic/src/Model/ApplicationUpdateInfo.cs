/*
 * Holds one installed application's update state: its software info, the installation packet found
 * for it, where the installer runs from, and the current update status.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    using System.Globalization;
    using InstallationPacket = Nokia.Enterprise.Repository.InstallationPackets.InstallationPacket;

    /// <summary>
    /// The constructor rejects a null applicationInfo, so ApplicationInfo is set from then on; the
    /// installation packet is not checked and may be null.
    /// </summary>
    public sealed class ApplicationUpdateInfo
    {
        public ApplicationUpdateInfo(ApplicationSoftwareInfo applicationInfo,
                                     InstallationPacket installationPacket)
        {
            if (applicationInfo == null)
            {
                throw new System.ArgumentNullException("applicationInfo");
            }

            ApplicationInfo = applicationInfo;
            InstallationPacket = installationPacket;
            // Copied once here; with the private setter, later changes to
            // applicationInfo.Updateable are not seen.
            Updateable = applicationInfo.Updateable;
        }

        public int ApplicationId
        {
            get
            {
                int parsed;
                // Parses with invariant culture and NumberStyles.Number, so "1,234" gives 1234,
                // while "abc" or an empty id gives 0.
                if (this.ApplicationInfo != null && int.TryParse(this.ApplicationInfo.ApplicationId, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out parsed))
                {
                    return parsed;
                }
                return 0;
            }
        }

        public string ApplicationName
        {
            get
            {
                return this.ApplicationInfo == null ? string.Empty : this.ApplicationInfo.FriendlyName;
            }
        }

        public ApplicationSoftwareInfo ApplicationInfo { get; private set; }

        public InstallationPacket InstallationPacket { get; set; }

        public string ApplicationNameToRunAfterUpdate { get; set; }

        public string InstallationExecutablePath { get; set; }

        public string InstallationExecutableFolder { get; set; }

        public bool AuthenticationRequired
        {
            get
            {
                // Authentication is decided only by whether a unique id is present: null or empty
                // means none is needed.
                return !string.IsNullOrEmpty(this.ApplicationInfo.ApplicationUniqueId);
            }
        }

        public UpdateStatus UpdateStatus { get; set; }

        public bool Updateable { get; private set; }

        public string ProcessName
        {
            get
            {
                return this.ApplicationInfo == null ? string.Empty : this.ApplicationInfo.ProcessName;
            }
        }
    }
}
