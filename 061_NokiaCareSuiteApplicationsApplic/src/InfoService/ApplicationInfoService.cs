/*
 * Builds the in-memory list of launchable tools from two shortcut folders, then marks which tools
 * have all their dependencies present. ScanApplications hands each folder's .lnk, .info and .ico
 * listings to HandleDirectory, admin folder first and user folder second. HandleDirectory resolves
 * each shortcut's target, reads an optional same-named XML .info file through the nested
 * ApplicationInfo class, picks an icon and appends the result to applicationInfos. The dependency
 * pass runs only after both folders are loaded, so a tool may depend on one from the other folder.
 * A shortcut that fails at any step is logged and skipped without stopping the scan.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.InfoService
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Shell32;
    using Tracer = Diagnostics.Tracer<ApplicationInfoService>;

    /// <summary>
    /// Class representing a service containing information about various 
    /// applications provided in Applications directory.
    /// </summary>
    public sealed class ApplicationInfoService : IApplicationInfoService
    {
        /// <summary>
        /// Gets a list of ApplicationInfo objects containing information about
        /// available applications.
        /// </summary>
        public ReadOnlyCollection<ApplicationSoftwareInfo> Applications
        {
            get
            {
                // Returns a read-only wrapper over the live list, so entries appended by a later
                // ScanApplications call also appear through a wrapper handed out earlier.
                return this.applicationInfos.AsReadOnly();
            }
        }

        /// <summary>
        /// list of the application infos scanned from the application list
        /// </summary>
        readonly List<ApplicationSoftwareInfo> applicationInfos = new List<ApplicationSoftwareInfo>();

        /// <summary>
        /// Scans the application shortcut location and build the applications list
        /// </summary>
        public void ScanApplications()
        {
            // Take first admin shortcuts.
            if (Directory.Exists(ApplicationShortcutsLocator.AdminApplicationsLocation))
            {
                // Admin shortcuts are added before user ones. The list is never cleared, so every
                // call to ScanApplications appends again. This order decides which entry Find
                // returns below when two entries share an ApplicationId.
                this.HandleDirectory(
                    Directory.GetFiles(
                    ApplicationShortcutsLocator.AdminApplicationsLocation, "*.lnk"),
                    Directory.GetFiles(ApplicationShortcutsLocator.AdminApplicationsLocation, "*.info"),
                    Directory.GetFiles(ApplicationShortcutsLocator.AdminApplicationsLocation, "*.ico"));
            }

            // Then user shortcuts.
            if (Directory.Exists(ApplicationShortcutsLocator.UserApplicationsLocation))
            {
                this.HandleDirectory(
                    Directory.GetFiles(ApplicationShortcutsLocator.UserApplicationsLocation, "*.lnk"),
                    Directory.GetFiles(ApplicationShortcutsLocator.UserApplicationsLocation, "*.info"),
                    Directory.GetFiles(ApplicationShortcutsLocator.UserApplicationsLocation, "*.ico"));
            }

            // Evaluate the dependencies.
            foreach (ApplicationSoftwareInfo info in this.applicationInfos)
            {
                // Reset to true on each pass and cleared only when a listed dependency fails, so
                // an application with no dependency list always counts as complete.
                info.HasAllDependencies = true;
                if (!string.IsNullOrEmpty(info.ApplicationDependenciesIds))
                {
                    // Example: "A,,B" yields the ids A and B. Empty entries are dropped but spaces
                    // are not trimmed, so "A, B" looks for the id " B".
                    string[] dependencies = info.ApplicationDependenciesIds.Split(
                        new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string dependencyId in dependencies)
                    {
                        // Find returns the first entry whose ApplicationId equals the id under an
                        // ordinal, case-sensitive comparison, so an admin entry wins over a user
                        // entry with the same id.
                        ApplicationSoftwareInfo dependentApplication =
                            this.applicationInfos.Find(i => i.ApplicationId == dependencyId);
                        // A dependency counts as missing when no scanned application has that id
                        // and also when the matching application's shortcut is not valid. The loop
                        // carries on, so every missing dependency gets its own log line.
                        if (dependentApplication == null
                            || !dependentApplication.IsShortcutValid)
                        {
                            info.HasAllDependencies = false;
                            Tracer.WriteInformation(
                                "Dependency missing for application '{0}', dependency '{1}'.",
                                info.FriendlyName,
                                dependentApplication != null ? dependentApplication.FriendlyName : dependencyId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles parsing data from the directory and filling data into the internal list of 
        /// ApplicationInfo objects.
        /// </summary>
        /// <param name="appShortcuts">
        /// File collection containing shortcuts to the applications.
        /// </param>
        /// <param name="appInfoFiles">
        /// File collection containing info files for the specified applications.
        /// </param>
        /// <param name="appIcons">
        /// File collection containing icons for the specified applications.
        /// </param>
        private void HandleDirectory(string[] appShortcuts, string[] appInfoFiles, string[] appIcons)
        {
            // The arrays are copied into StringCollections for the Contains lookups below, which
            // compare whole path strings exactly.
            var shortcuts = new System.Collections.Specialized.StringCollection();
            shortcuts.AddRange(appShortcuts);

            var infoFiles = new System.Collections.Specialized.StringCollection();
            infoFiles.AddRange(appInfoFiles);

            var icons = new System.Collections.Specialized.StringCollection();
            icons.AddRange(appIcons);

            // One serializer for the nested ApplicationInfo type is built per directory and reused
            // for every .info file in it.
            var parser = new XmlSerializer(typeof(ApplicationInfo));
            // Path of the running launcher, compared below with each shortcut's target so that the
            // launcher's own shortcut can be left out.
            string executingAssemblyLocation = Assembly.GetExecutingAssembly().Location;
            foreach (string appPackagePath in shortcuts)
            {
                // Any exception for one shortcut lands in the catch at the end of this loop body,
                // including the ApplicationException from FindInstallationPacketIcon. That
                // shortcut is skipped and the remaining ones are still processed.
                try
                {
                    // Build paths to related files.
                    string fileNameWithoutExtension = Path.ChangeExtension(appPackagePath, null);
                    // Example: C:\Apps\Tool.lnk gives C:\Apps\Tool.info and C:\Apps\Tool.ico.
                    // Matching against the folder listings is an exact string comparison, so the
                    // companion files must carry the shortcut's base name with these lower-case
                    // extensions.
                    string infoFileName = fileNameWithoutExtension + ".info";
                    string iconFileName = fileNameWithoutExtension + ".ico";

                    // Create shortcut instance to parse the file.
                    var packShortcut = new Shell32.ShellLinkCreator.ShellLink();
                    try
                    {
                        // Load resolves the shortcut. Its target, packShortcut.Path, then serves
                        // as the full name, the self check, the target assembly file and the
                        // source of the process name.
                        packShortcut.Load(appPackagePath);

                        ApplicationInfo appInfo;
                        // Without an .info file the entry gets the ApplicationInfo constructor
                        // defaults: updateable, External family, and no id or dependencies.
                        if (infoFiles.Contains(infoFileName))
                        {
                            using (var streamReader = new StreamReader(infoFileName))
                            using (var reader = XmlReader.Create(streamReader))
                            {
                                appInfo = (ApplicationInfo)parser.Deserialize(reader);
                            }
                            // FullName is marked XmlIgnore, so it always comes from the shortcut's
                            // target and never from the .info file.
                            appInfo.FullName = packShortcut.Path;
                        }
                        else
                        {
                            appInfo = new ApplicationInfo(packShortcut.Path);
                        }

                        ApplicationSoftwareInfo info = ApplicationInfo.AdaptToApplicationSoftwareInfo(appInfo);
                        // The friendly name comes from the shortcut's file name, never from the
                        // .info file; for Tool.lnk it is Tool.
                        info.FriendlyName = Path.GetFileNameWithoutExtension(appPackagePath);
                        info.Shortcut = appPackagePath;

                        // if the shortcut is of itself, we don't need to create icon or process name
                        if (packShortcut.Path.Equals(executingAssemblyLocation))
                        {
                            // The launcher's own shortcut is never added to the list; the finally
                            // block below still disposes the shortcut on this continue.
                            continue;
                        }

                        // A 36 by 36 icon from the matching .ico file is used only for entries
                        // whose ApplicationFamily is Caresuite. All others, and Caresuite entries
                        // without a matching .ico, take the shortcut file's icon through
                        // IconExtractUtility.
                        if (appInfo.ApplicationFamily == ApplicationFamily.NokiaCareSuite && icons.Contains(iconFileName))
                        {
                            // The older way to assign the icons is used on Caresuite
                            using (var icon = new Icon(iconFileName, new Size(36, 36)))
                            {
                                info.Icon = icon.ToBitmap();
                            }
                        }
                        else
                        {
                            info.Icon =
                                IconExtractUtility.GetFileIcon(appPackagePath, IconSize.Large).ToBitmap();
                        }

                        // Called after Shortcut is set, because the package icon is looked up in
                        // the shortcut's folder.
                        FindInstallationPacketIcon(info);
                        info.TargetAssemblyFile = packShortcut.Path;
                        // Example: a target of C:\Apps\Tool.exe gives the process name Tool.
                        info.ProcessName = GetProcessName(packShortcut.Path);

                        // Reached only when every step above succeeded, so a failing shortcut
                        // leaves no partial entry in the list.
                        this.applicationInfos.Add(info);
                    }
                    finally
                    {
                        if (packShortcut != null)
                        {
                            packShortcut.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged as information only and is not rethrown; the loop
                    // continues with the next shortcut.
                    Tracer.WriteInformation(
                        "An error occured while creating Application info structures. "
                        + "Continuing to next application. (Reason = " + ex);
                }
            }
        }

        /// <summary>
        /// Queries the application installation packet icon from the icon file named in the
        /// application's info, located in the same folder as the application's shortcut.
        /// </summary>
        /// <param name="appInfo">
        /// The application info which is to be assigned the value of the installation packets'
        /// icon image resource
        /// </param>
        private void FindInstallationPacketIcon(ApplicationSoftwareInfo appInfo)
        {
            try
            {
                // With no icon name in the info file there is nothing to look up, and
                // InstallationPacketIcon is left unset.
                if (string.IsNullOrEmpty(appInfo.InstallationPackageIconName))
                {
                    return;
                }

                string installationPackageIconName = appInfo.InstallationPackageIconName;

                // Get Installation packet icon.
                if (!string.IsNullOrEmpty(appInfo.Shortcut))
                {
                    string folder = Path.GetDirectoryName(appInfo.Shortcut);
                    // Example: a shortcut in C:\Apps with icon name Pkg looks for C:\Apps\Pkg.ico.
                    // A missing file is silently ignored.
                    string iconFullPath = folder + "\\" + installationPackageIconName + ".ico";
                    if (File.Exists(iconFullPath))
                    {
                        using (var icon = new Icon(iconFullPath, new Size(36, 36)))
                        {
                            appInfo.InstallationPacketIcon = icon.ToBitmap();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while loading the icon is wrapped with a resource message. The catch
                // in HandleDirectory then skips the whole application, not just its icon.
                throw new ApplicationException(Resources.UnableToDefineInstallationPacketIcon, ex);
            }
        }

        /// <summary>
        /// Gets the process name from the target assembly name file.
        /// </summary>
        /// <param name="targetAssemblyFile">
        /// Target setup assembly file.
        /// </param>
        /// <returns>
        /// A string representation of the process name.
        /// </returns>
        private string GetProcessName(string targetAssemblyFile)
        {
            // Takes the text after the last backslash. When there is no backslash, LastIndexOf
            // gives -1, the start becomes 0 and the whole string is kept.
            string rawProcessName = targetAssemblyFile.Substring(
                targetAssemblyFile.LastIndexOf("\\", StringComparison.Ordinal) + 1);
            // Drops the last four characters, which assumes an extension such as .exe.
            rawProcessName = rawProcessName.Substring(0, rawProcessName.Length - 4);
            return rawProcessName;
        }

        /// <summary>
        /// Class used for serializing application info objects from and to XML format.
        /// </summary>
        public class ApplicationInfo
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ApplicationInfo"/> class.
            /// </summary>
            public ApplicationInfo()
                : this(null)
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="ApplicationInfo"/> class.
            /// </summary>
            /// <param name="fullName">
            /// Full name of the application defined as a path to the application's shortcut.
            /// </param>
            public ApplicationInfo(string fullName)
            {
                // The parameterless constructor, which XmlSerializer uses, passes null here.
                // Deserialized objects therefore start with these same defaults before values from
                // the XML are applied over them.
                this.FullName = fullName;
                this.Updateable = true;
                // External stays the family unless an .info file names another one.
                this.ApplicationFamily = ApplicationFamily.External;
            }

            #region Properties

            /// <summary>
            /// Gets or sets the full name of the application defined as a path to the application's shortcut.
            /// </summary>
            [XmlIgnore]
            public string FullName
            {
                get;
                set;
            }

            /// <summary>
            /// Flag indicating if update via Launcher mechanism is possible.
            /// </summary>
            public bool Updateable { get; set; }

            /// <summary>
            /// Application unique id.
            /// </summary>
            public string ApplicationId { get; set; }

            /// <summary>
            /// Dependencies between certain applications defined as dependency ids.
            /// </summary>
            public string ApplicationDependenciesIds { get; set; }

            /// <summary>
            /// Friendly name of the installation package resulting in this application installation
            /// </summary>
            public string InstallationPackageFriendlyName { get; set; }

            /// <summary>
            /// Name of the icon in the same folder as the shortcut indicating the same application as this application's installation packet
            /// </summary>
            public string InstallationPackageIconName
            {
                get;
                set;
            }

            /// <summary>
            /// The application's family; External is the default
            /// </summary>
            public ApplicationFamily ApplicationFamily
            {
                get;
                set;
            }

            /// <summary>
            /// Description to display in the label above version information.
            /// </summary>
            public string Description
            {
                get;
                set;
            }

            /// <summary>
            /// Property indicating whether update must be forced
            /// </summary>
            public bool ForceUpdate
            {
                get;
                set;
            }

            /// <summary>
            /// Property indicating the value to be shown in ApplicationPackageVersion label, if not set the available version will be taken
            /// </summary>
            public string DisplayVersionInfo
            {
                get;
                set;
            }

            #endregion

            /// <summary>
            /// Stores the unique id of the application in the application info
            /// </summary>
            public string ApplicationUniqueId { get; set; }

            /// <summary>
            /// Converts an application info definition to ApplicationLauncher's ApplicationInfo format.
            /// </summary>
            /// <param name="appInfo">
            /// Application info object to be adapted to ApplicationLauncher's object.
            /// </param>
            /// <returns>
            /// An ApplicationLauncher ApplicationInfo object.
            /// </returns>
            public static ApplicationSoftwareInfo AdaptToApplicationSoftwareInfo(ApplicationInfo appInfo)
            {
                // Copies every serialized setting one to one into the launcher's model. Icon,
                // Shortcut, FriendlyName, TargetAssemblyFile and ProcessName are filled in
                // afterwards by HandleDirectory.
                return new ApplicationSoftwareInfo(appInfo.FullName)
                           {
                               Updateable = appInfo.Updateable,
                               ApplicationId = appInfo.ApplicationId,
                               ApplicationDependenciesIds = appInfo.ApplicationDependenciesIds,
                               InstallationPackageFriendlyName = appInfo.InstallationPackageFriendlyName,
                               InstallationPackageIconName = appInfo.InstallationPackageIconName,
                               ApplicationFamily = appInfo.ApplicationFamily,
                               Description = appInfo.Description,
                               ForceUpdate = appInfo.ForceUpdate,
                               DisplayVersionInfo = appInfo.DisplayVersionInfo,
                               ApplicationUniqueId = appInfo.ApplicationUniqueId
                           };
            }
        }
    }
}
