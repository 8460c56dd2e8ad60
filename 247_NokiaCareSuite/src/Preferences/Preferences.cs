/*
 * Hands out preference accessors backed by XML files. Application and plugin accessors use one
 * file per name under DirectoryPath, create an empty document when it is missing, and pair it with
 * defaults from an embedded resource named by DefaultPreferencesAttribute. Shared accessors open
 * an existing file at a given path, with no defaults. Each accessor receives delegates that read
 * the current error policies and a callback that raises PreferenceChanged on this service.
 */
namespace Nokia.CareSuite.Preferences
{
    using System;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Security;
    using System.Xml;

    using Nokia.CareSuite.Applications;
    using Nokia.CareSuite.Preferences.FileSystem;
    using Nokia.CareSuite.Preferences.Properties;

    /// <summary>
    /// Provides and denotes an <see cref="IPreferences"/> service.
    /// </summary>
    [Export(typeof(IPreferences))]
    public sealed class Preferences : IPreferences
    {
        /// <summary>
        /// Skeleton written to new preference files; {0} becomes the file's base name, such as a
        /// plugin type's full name.
        /// </summary>
        private const string ContentFormat =
                                            @"<?xml version='1.0' encoding='utf-8' ?>
                                                    <Preferences Name='{0}'>
                                                </Preferences>";

        private readonly IFileSystem fileSystem;
        private readonly Assembly entryAssembly;
        private readonly IApplicationInfo applicationInfo;
        
        [Obsolete("Use constructor with IApplicationInfo parameter.")]
        public Preferences()
            : this(Assembly.GetEntryAssembly(), ApplicationInfo.CurrentApplicationInfo, new FileSystem.FileSystem())
        {
            
        }

        [ImportingConstructor]
        public Preferences(IApplicationInfo applicationInfo)
            : this(Assembly.GetEntryAssembly(), applicationInfo, new FileSystem.FileSystem())
        {
        }

        internal Preferences(Assembly entryAssembly, IApplicationInfo info, IFileSystem fileSystem)
        {
            this.fileSystem = fileSystem;
            this.entryAssembly = entryAssembly;
            this.applicationInfo = info;
            // The common application data folder plus a fixed subfolder and the display name; a
            // null info throws NullReferenceException here. DirectoryPath can be reassigned later,
            // and GetAccessor reads it on every call.
            this.DirectoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine(@"Nokia\Nokia Care Suite", info.ApplicationDisplayName));
        }

        public event EventHandler<PreferenceChangedEventArgs> PreferenceChanged;

        /// <summary>
        /// Gets or sets the <see cref="ReadErrorPolicy"/>.
        /// </summary>
        [Import(AllowDefault = true)]
        public ReadErrorPolicy ReadErrorPolicy
        {
            // AllowDefault leaves the type's default value when nothing exports a ReadErrorPolicy.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the <see cref="WriteErrorPolicy"/>.
        /// </summary>
        [Import(AllowDefault = true)]
        public WriteErrorPolicy WriteErrorPolicy
        {
            // Likewise left at its default when no WriteErrorPolicy is exported.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the directory path.
        /// </summary>
        public string DirectoryPath
        {
            get;
            set;
        }

        /// <summary>
        /// Gets an instance of a <see cref="IPreferencesAccessor"/> for the entry assembly.
        /// </summary>
        /// <returns>
        /// <see cref="IPreferencesAccessor"/>
        /// </returns>
        public IPreferencesAccessor GetApplicationPreferenceAccessor()
        {
            // The file is named after ApplicationName, not the display name used in the folder,
            // giving DirectoryPath\ApplicationName.xml.
            return this.GetAccessor(this.GetApplicationPreferences(this.entryAssembly), this.applicationInfo.ApplicationName);
        }

        /// <summary>
        /// Gets an instance of a <see cref="IPreferencesAccessor"/> for the specified plugin.
        /// </summary>
        /// <returns>
        /// <see cref="IPreferencesAccessor"/>
        /// </returns>
        public IPreferencesAccessor GetPreferenceAccessor(Type type)
        {
            // A plugin file is named after the type's full name, including its namespace; its
            // defaults come from the attribute on that type, resolved in the type's own assembly.
            return this.GetAccessor(this.GetPluginPreferences(type), type.FullName);
        }

        public IPreferencesAccessor GetSharedPreferencesAccessor(string preferencesPath)
        {
            // Unlike GetAccessor, which creates a missing file, a missing shared file is an error.
            if (!this.fileSystem.FileExists(preferencesPath))
                throw new InvalidOperationException(string.Format(Resources.SharedPreferencesFileNotFound, preferencesPath));

            var helper = new StreamHelper(preferencesPath);
            // The lambdas read the properties when invoked, so policies changed after this
            // accessor is made are seen on the next call.
            PreferencesAccessor.ReadPolicyProvider readPolicyProvider = () => this.ReadErrorPolicy;
            PreferencesAccessor.WritePolicyProvider writePolicyProvider = () => this.WriteErrorPolicy;

            // This accessor overload receives no default document.
            return new PreferencesAccessor(helper, readPolicyProvider, writePolicyProvider, this.RaisePreferenceChangedEvent);
        }

        internal void RaisePreferenceChangedEvent(PreferenceChangedEventArgs e)
        {
            EventHandler<PreferenceChangedEventArgs> changedEvent = this.PreferenceChanged;
            if (changedEvent != null)
                changedEvent(this, e);
        }

        private XmlDocument GetPluginPreferences(Type type)
        {
            // GetCustomAttribute returns null when the type has no such attribute; LoadXmlDocument
            // then returns null instead of throwing.
            var preferencesAttribute = (DefaultPreferencesAttribute)Attribute.GetCustomAttribute(type, typeof(DefaultPreferencesAttribute));
            return this.LoadXmlDocument(preferencesAttribute, type.Assembly);
        }

        private XmlDocument GetApplicationPreferences(Assembly assembly)
        {
            var preferencesAttribute = (DefaultPreferencesAttribute)Attribute.GetCustomAttribute(assembly, typeof(DefaultPreferencesAttribute));
            return this.LoadXmlDocument(preferencesAttribute, assembly);
        }

        private XmlDocument LoadXmlDocument(DefaultPreferencesAttribute preferencesAttribute, Assembly assembly)
        {
            try
            {
                XmlDocument xmldoc = null;
                // Without the attribute the result is null, and the accessor works with no
                // defaults.
                if (preferencesAttribute != null)
                {
                    var resMan = new ResourceManager(preferencesAttribute.BaseName, assembly);
                    
                    // A missing resource base name or entry, or malformed XML, ends in an
                    // exception that the catch below wraps.
                    var defaultPreferencesXml = resMan.GetString(preferencesAttribute.ResourceName);
                    xmldoc = new XmlDocument();
                    // Clearing the resolver stops the loader from fetching external DTDs or
                    // entities referenced in the resource XML.
                    xmldoc.XmlResolver = null;
                    xmldoc.LoadXml(defaultPreferencesXml);
                }

                return xmldoc;
            }
            catch (Exception ex)
            {
                // Any failure becomes InvalidOperationException, with the original exception as
                // InnerException.
                throw new InvalidOperationException("Unable to load default preferences for application.", ex);
            }
        }

        private IPreferencesAccessor GetAccessor(XmlDocument defaultPreferences, string fileName)
        {
            var directoryPath = this.DirectoryPath;
            if (directoryPath == null)
                throw new InvalidOperationException(Resources.PreferencesDirectoryNotSet);

            // For example, a fileName of "My.Plugin.Type" gives "My.Plugin.Type.xml" inside the
            // directory.
            var filePath = Path.Combine(directoryPath, fileName + ".xml");

            // Only a missing file triggers creation; an existing file is kept as is, whatever it
            // contains.
            if (!this.fileSystem.FileExists(filePath))
            {
                var content = string.Format(CultureInfo.InvariantCulture, ContentFormat, fileName);
                var directoryInfo = new DirectoryInfo(directoryPath);

                // The directory comes first because writing the file fails when its folder does
                // not exist.
                this.fileSystem.CreateDirectory(directoryInfo);
                this.fileSystem.CreateFile(filePath, content);
            }

            // The helper opens the file afresh on each reader or writer request; no stream is held
            // here.
            var helper = new StreamHelper(filePath);
            PreferencesAccessor.ReadPolicyProvider readPolicyProvider = () => this.ReadErrorPolicy;
            PreferencesAccessor.WritePolicyProvider writePolicyProvider = () => this.WriteErrorPolicy;

            return new PreferencesAccessor(helper, defaultPreferences, readPolicyProvider, writePolicyProvider, this.RaisePreferenceChangedEvent);
        }
    }
}
