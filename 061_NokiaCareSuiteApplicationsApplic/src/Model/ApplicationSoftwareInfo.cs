namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Xml.Serialization;
    using Nokia.Api.Credentials;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;

    /// <summary>
    /// Stores the Application Software Version Information and methods to set that
    /// information.
    /// </summary>
    public sealed class ApplicationSoftwareInfo : IComparable<ApplicationSoftwareInfo>, IEquatable<ApplicationSoftwareInfo>
    {
        /// <summary>
        /// Contains the Application Key for this application.
        /// </summary>
        private string appKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationSoftwareInfo"/> class.
        /// </summary>
        public ApplicationSoftwareInfo()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationSoftwareInfo"/> class.
        /// </summary>
        /// <param name="fullName">
        /// Contains the Full Name of the Application.
        /// </param>
        public ApplicationSoftwareInfo(string fullName)
        {
            // appKey starts empty so that AppKey builds it lazily on first read.
            this.appKey = string.Empty;            
            this.FullName = fullName;
            this.HasUpdates = false;
            // New instances default to updateable, with no updates and the External family, unless
            // deserialized values override them.
            this.Updateable = true;
            this.ApplicationFamily = ApplicationFamily.External;
        }

        /// <summary>
        /// Gets or sets Installation Packet Icon.
        /// </summary>
        [XmlIgnore]
        public Image InstallationPacketIcon
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Icon.
        /// </summary>
        [XmlIgnore]
        public Image Icon
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Full Name.
        /// </summary>
        [XmlIgnore]
        public string FullName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Friendly Name.
        /// </summary>
        [XmlIgnore]
        public string FriendlyName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the Version.
        /// </summary>
        [XmlIgnore]
        public string Version
        {
            get
            {
                string applicationFileName;
                if (this.DisplayVersionInfo != null)
                {
                    // The [COMMONFILES] token is replaced with the Common Program Files folder,
                    // for example "[COMMONFILES]\x\a.dll" becomes "C:\Program Files\Common
                    // Files\x\a.dll".
                    applicationFileName = this.DisplayVersionInfo.Replace("[COMMONFILES]", Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles));
                }
                else
                {
                    applicationFileName = this.FullName;
                }

                // Version is read from disk each time it is accessed, and it is null when the file
                // is missing.
                return this.GetFileVersion(applicationFileName);
            }
        }

        /// <summary>
        /// Gets or sets the path of the application icon.
        /// </summary>
        [XmlIgnore]
        public string Shortcut
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="Shortcut"/> is valid.
        /// </summary>
        [XmlIgnore]
        public bool IsShortcutValid
        {
            get
            {
                // Validity is checked against FullName after expanding environment variables, not
                // against Shortcut, which is the path that RunApplication starts.
                return File.Exists(Environment.ExpandEnvironmentVariables(this.FullName));
            }
        }

        /// <summary>
        /// Gets the New Version.
        /// </summary>
        [XmlIgnore]
        public string NewVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether the updates are available.
        /// </summary>
        [XmlIgnore]
        public bool HasUpdates
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ApplicationSoftwareInfo"/> is updateable.
        /// </summary>
        public bool Updateable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ApplicationSoftwareInfo"/> has all the updates.
        /// </summary>
        [XmlIgnore]
        public bool HasAllDependencies { get; set; }
        
        /// <summary>
        /// Gets or sets the Application Id.
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// Gets or sets the Application Dependencies Ids.
        /// </summary>
        public string ApplicationDependenciesIds { get; set; }

        /// <summary>
        /// Gets or sets the friendly name for the installation package.
        /// </summary>
        public string InstallationPackageFriendlyName { get; set; }

        /// <summary>
        /// Gets or sets the icon url for the installation package.
        /// </summary>
        public string InstallationPackageIconName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is a native contractor, caresuite or experience application.
        /// </summary>
        public ApplicationFamily ApplicationFamily { get; set; }

        /// <summary>
        /// Gets or sets the description of the software.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the software should be updated or not.
        /// </summary>
        public bool ForceUpdate { get; set; }

        /// <summary>
        /// Gets or sets the DisplayVersionInfo for the installation package.
        /// </summary>
        public string DisplayVersionInfo { get; set; }

        /// <summary>
        /// Gets or sets the Application Unique Id.
        /// </summary>
        public string ApplicationUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the file name of the target assembly that will be run when the application is
        /// invoked.
        /// </summary>
        /// <value>The name of the target assembly file.</value>
        [XmlIgnore]
        internal string TargetAssemblyFile { get; set; }

        /// <summary>
        /// Gets or sets the name of the process to be invoked to start up this application.
        /// </summary>
        /// <value>The name of the process.</value>
        [XmlIgnore]
        internal string ProcessName { get; set; }
      
        /// <summary>
        /// Gets or sets UserCredentials.
        /// </summary>
        [XmlIgnore]
        internal UserCredential UserCredential { get; set; }

        /// <summary>
        /// Gets Application Key.
        /// </summary>
        [XmlIgnore]
        internal string AppKey
        {
            get
            {
                // The key is cached only once it is non-blank. Because Version may be null, a key
                // built before the file exists ends in "_" and stays that way.
                if (string.IsNullOrWhiteSpace(this.appKey))
                {
                    this.appKey = string.Format("{0}_{1}", this.FriendlyName, this.Version).Replace(' ', '_');
                }

                return this.appKey;
            }
        }

        /// <summary>
        /// Sets the update information.
        /// </summary>
        /// <param name="newVersion">
        /// The new  version.
        /// </param>
        public void SetUpdateInformation(string newVersion)
        {
            // A null or empty version leaves the earlier update state unchanged; HasUpdates is
            // never reset to false here.
            if (!string.IsNullOrEmpty(newVersion))
            {
                this.HasUpdates = true;
                this.NewVersion = newVersion;
            }
        }

        /// <summary>
        /// The Compare To method.
        /// </summary>
        /// <param name="other">
        /// Application software information.
        /// </param>
        /// <returns>Result of Comparison.</returns>
        public int CompareTo(ApplicationSoftwareInfo other)
        {
            // This throws when other is null. The ordering is by friendly name only.
            return string.Compare(this.FriendlyName, other.FriendlyName, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// The Equal method.
        /// </summary>
        /// <param name="other">
        /// Application software information.
        /// </param>
        /// <returns>
        /// Whether Equal to other.
        /// </returns>
        public bool Equals(ApplicationSoftwareInfo other)
        {
            if (other == null)
            {
                return false;
            }

            // Equality compares full name, id and the on-disk version, so an instance can stop
            // equalling another after a file changes.
            if ((string.Compare(this.FullName, other.FullName, StringComparison.InvariantCulture) == 0)
               && (string.Compare(this.ApplicationId, other.ApplicationId, StringComparison.InvariantCulture) == 0)
               && (string.Compare(this.Version, other.Version, StringComparison.InvariantCulture) == 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The To String method.
        /// </summary>
        /// <returns>
        /// The String.
        /// </returns>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.FriendlyName) && !string.IsNullOrEmpty(this.Version))
            {
                return string.Format("{0} ({1})", this.FriendlyName, this.Version);
            }

            return string.Empty;
        }

        /// <summary>
        /// Overrides the base class Equals method.
        /// </summary>
        /// <param name="obj">
        /// Application Software Version Information.
        /// </param>
        /// <returns>
        /// Whether Equal to other.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Type comparison mismatch.
        /// </exception>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Comparing with an object of another type throws instead of returning false.
            if (!(obj is ApplicationSoftwareInfo))
            {
                throw new ArgumentException(Resources.TypeComparisonMismatch);
            }

            return this.Equals((ApplicationSoftwareInfo)obj);
        }

        /// <summary>
        /// Overrrides the base class GetHashCode method.
        /// </summary>
        /// <returns>Gets the hash code.</returns>
        public override int GetHashCode()
        {
            // The hash uses full name and id, which Equals also compares, so equal instances share
            // a hash code. Version is left out because it is read from disk.
            int hash = this.FullName == null ? 0 : StringComparer.InvariantCulture.GetHashCode(this.FullName);
            return (hash * 397) ^ (this.ApplicationId == null ? 0 : StringComparer.InvariantCulture.GetHashCode(this.ApplicationId));
        }

        /// <summary>
        /// Get File Version method.
        /// </summary>
        /// <param name="filePath">
        /// full file name given to find the version of the file.
        /// </param>
        /// <returns>
        /// The File Version.
        /// </returns>
        private string GetFileVersion(string filePath)
        {
            // The path is expanded the same way as in IsShortcutValid. This throws for a null
            // path, for example when both DisplayVersionInfo and FullName are null.
            if (File.Exists(Environment.ExpandEnvironmentVariables(filePath)))
            {
                return FileVersionInfo.GetVersionInfo(Environment.ExpandEnvironmentVariables(filePath)).FileVersion;
            }

            return null;
        }
    }
}
