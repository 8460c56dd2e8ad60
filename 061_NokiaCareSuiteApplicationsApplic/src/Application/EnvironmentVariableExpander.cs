using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Application
{
    /// <summary>
    /// An utility class providing methods that expands environment variables and available user interface variables.
    /// </summary>
    /// <remarks>
    /// <para>
    /// All Nokia Care Suite environment variables most be known by this class. 
    /// If you want to support new tokened environment variables, you have to modify this class and recompile the application.
    /// </para>
    /// <para>
    /// All supported environmental variables are displayed in <see cref="Resources.ApplicationLauncherPlugInSettingsViewDescription"/>.
    /// </para>
    /// <para> If a variable is not supported, it is not expanded at all. Supported variables are only expanded if they present. </para>
    /// </remarks>
    public static class EnvironmentVariableExpander
    {
        /// <summary>
        /// The additional data shortcut subfolder.
        /// </summary>
        private const string DefaultApplicationShortcutFolderPath = @"\Nokia\Nokia Care Suite\Application Launcher\Applications";

        /// <summary>
        /// Dictionary initialized with the system "special folders" taken from the system at runtime.
        /// </summary>
        private static readonly Dictionary<string, string> TokenizedSpecialFolders =
            new Dictionary<string, string>();

        /// <summary>
        /// The variable regular expression object.
        /// </summary>
        private static readonly Regex VariableRegExp =
            new Regex(@"\$\([a-zA-Z0-9]+\)");

        /// <summary>
        /// Value used to form the path to common app data folder.
        /// </summary>
        private static string entryAssemblyFolderPrefix = "Nokia Care Suite";

        /// <summary>
        /// Initializes static members of the <see cref="EnvironmentVariableExpander" /> class. 
        /// </summary>
        static EnvironmentVariableExpander()
        {
            // The order matters: special folders are added first, then the Care Suite names.
            // Dictionary.Add throws on a duplicate key, so any clash makes the type initializer
            // fail and the class unusable.
            TokenizeSpecialFolderEnumeration();
            // Every value is computed once here; setting EntryAssemblyFolderPrefix later
            // recomputes the tokens that depend on it.
            IncludeAdditionalCareSuiteVariables();
        }

        /// <summary>
        /// Gets or sets the entry assembly folder prefix.
        /// </summary>
        /// <value>The entry assembly folder prefix.</value>
        /// <remarks>
        /// Used to form path to data in %ApplicationData%/Nokia/xxx and %CommonApplicationData%/Nokia/xxx.
        /// </remarks>
        public static string EntryAssemblyFolderPrefix
        {
            get
            {
                // Setting the prefix recomputes the tokens that depend on it, so Expand results
                // follow the current value.
                return entryAssemblyFolderPrefix;
            }

            set
            {
                entryAssemblyFolderPrefix = value;
                SetEntryAssemblyFolders();
            }
        }

        /// <summary>
        /// Expand input string parameter, all occurences of supported Nokia Care Suite environment variables.
        /// </summary>
        /// <param name="path">Variable placeholders containing string parameter.</param>
        /// <returns> New constructed path string containing expanded environment variables.</returns>
        /// <remarks>
        /// Supported tokenized environment variables can be found by inspecting dictionary <see cref="TokenizedSpecialFolders" />.
        /// </remarks>
        /// <exception cref="ArgumentNullException">If parameter argument is null</exception>
        public static string Expand(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException(
                    "path",
                    Resources.ArgumentExceptionEnvironmentVariableExpanderExpand);
            }

            // Only tokens of the form $(Name) with ASCII letters and digits are matched. For
            // example, "$(ExecutablePath)\x.exe" becomes the folder of the entry assembly followed
            // by "\x.exe", while "$(Bad-Name)" is left untouched.
            return VariableRegExp.Replace(path, Resolver);
        }
        
        /// <summary>
        /// Returns a shallow copy of the <see cref="TokenizedSpecialFolders"/> environmental variable dictionary.
        /// </summary>
        /// <returns>Returns a new shalled copy of the <see cref="TokenizedSpecialFolders"/> dictionary. </returns>
        public static Dictionary<string, string> GetEnvironmentalVariables()
        {
            // A copy is returned, so callers cannot add or remove tokens from the shared table.
            return new Dictionary<string, string>(TokenizedSpecialFolders);
        }

        /// <summary>
        /// Returns the all users applications shortcut location.
        /// </summary>
        /// <returns>The all users applications shortcut folder path.</returns>
        private static string GetAdminApplicationShortcutsLocation()
        {
            return
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                DefaultApplicationShortcutFolderPath;
        }

        /// <summary>
        /// Returns the per user %ApplicationData%/Nokia/entryassemblyname folder path.
        /// </summary>
        /// <returns>The per user %ApplicationData%/Nokia/entryassemblyname folder path.</returns>
        private static string GetApplicationDataEntryAssembly()
        {
            const string NokiaFolder = @"\Nokia\";
            var applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // For example, with the default prefix and an entry assembly named Foo, this yields
            // "<AppData>\Nokia\Nokia Care Suite\Foo".
            return string.Concat(applicationData, NokiaFolder, EntryAssemblyFolderPrefix, @"\", GetEntryAssemblyName());
        }

        /// <summary>
        /// Returns the shared %CommonApplicationData%/Nokia/entryassemblyname folder path.
        /// </summary>
        /// <returns>The shared %CommonApplicationData%/Nokia/entryassemblyname folder path.</returns>
        private static string GetCommonApplicationDataEntryAssembly()
        {
            const string NokiaFolder = @"\Nokia\";
            var commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return string.Concat(
                commonApplicationData,
                NokiaFolder,
                EntryAssemblyFolderPrefix,
                @"\",
                GetEntryAssemblyName());
        }

        /// <summary>
        /// Returns the all users shared %CommonApplicationData%\Nokia\Nokia Care Suite\Common folder.
        /// </summary>
        /// <returns>The all users shared %CommonApplicationData%\Nokia\Nokia Care Suite\Common folder.</returns>
        private static string GetCommonApplicationData()
        {
            return string.Format(
                @"{0}\Nokia\{1}\Common",
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                EntryAssemblyFolderPrefix);
        }

        /// <summary>
        /// Gets the entry assembly name when variable should be replaced with path.
        /// </summary>
        /// <returns>The entry assembly file path when variable should be replaced with path.</returns>
        private static string GetEntryAssemblyName()
        {
            var entryAssembly = Assembly.GetEntryAssembly();

            // GetEntryAssembly is null when the process was started from unmanaged code; the
            // executable file name is used instead.
            if (entryAssembly != null)
            {
                return entryAssembly.GetName().Name;
            }

            string applicationPath = System.Windows.Forms.Application.ExecutablePath;
            return Path.GetFileNameWithoutExtension(applicationPath);
        }

        /// <summary>
        /// Gets the entry assembly folder path when variable should be replaced with path.
        /// </summary>
        /// <returns>The entry assembly folder path when variable should be replaced with path.</returns>
        private static string GetEntryAssemblyPath()
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            if (entryAssembly == null)
            {
                // An empty result makes $(ExecutablePath) expand to nothing, which turns following
                // text such as "\x" into a root-relative path.
                return string.Empty;
            }

            var applicationLocation = entryAssembly.Location;
            if (string.IsNullOrEmpty(applicationLocation))
            {
                return string.Empty;
            }

            return Path.GetDirectoryName(applicationLocation);
        }

        /// <summary>
        /// Returns the per user application shortcut folder path.
        /// </summary>
        /// <returns>The per user application shortcut folder path.</returns>
        private static string GetUserApplicationShortcutsLocation()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                   + DefaultApplicationShortcutFolderPath;
        }

        /// <summary>
        /// Include any variables that are specific to Care Suite and are supported by <see cref="EnvironmentVariableExpander"/>.
        /// </summary>
        private static void IncludeAdditionalCareSuiteVariables()
        {
            TokenizedSpecialFolders.Add("$(ExecutablePath)", GetEntryAssemblyPath());
            TokenizedSpecialFolders.Add(
                "$(AdminApplicationLocation)",
                GetAdminApplicationShortcutsLocation());

            TokenizedSpecialFolders.Add(
                "$(UserApplicationLocation)",
                GetUserApplicationShortcutsLocation());

            SetEntryAssemblyFolders();
        }

        /// <summary>
        /// Sets the variables of the folders named after the entry assembly (and its folder prefix).
        /// </summary>
        private static void SetEntryAssemblyFolders()
        {
            TokenizedSpecialFolders["$(CommonApplicationDataEntryAssembly)"] = GetCommonApplicationDataEntryAssembly();
            TokenizedSpecialFolders["$(ApplicationDataEntryAssembly)"] = GetApplicationDataEntryAssembly();
            TokenizedSpecialFolders["$(NokiaCommonApplicationData)"] = GetCommonApplicationData();
        }

        /// <summary>
        /// Match evaluator function dynamically invoked by regular expression system.
        /// </summary>
        /// <param name="match">Result of a dynamic matching of a pattern to a string.</param>
        /// <returns>Path found assigned to the variable.</returns>
        private static string Resolver(Match match)
        {
            if (match == null)
            {
                return string.Empty;
            }

            // Group 0 is the whole match, including the "$(" and ")" characters, which is the same
            // shape as the dictionary keys.
            string key = match.Groups[0].Value;
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            string value;
            if (TokenizedSpecialFolders.TryGetValue(key, out value))
            {
                return value;
            }

            // Unknown tokens are returned unchanged, so unsupported variables stay visible in the
            // output.
            return key;
        }

        /// <summary>
        /// Adds all the <see cref="Environment.SpecialFolder"/> enumeration elements to <see cref="TokenizedSpecialFolders"/> dictionary.
        /// </summary>
        private static void TokenizeSpecialFolderEnumeration()
        {
            string[] environmentalVariableNames = Enum.GetNames(typeof(Environment.SpecialFolder));
            // GetNames and GetValues are both sorted by the underlying value, so index i refers to
            // the same member in both arrays. Aliased enum names that share a value get their own
            // keys.
            Array enumerationArray = Enum.GetValues(typeof(Environment.SpecialFolder));
            for (int i = 0; i < environmentalVariableNames.Length; i++)
            {
                // GetFolderPath returns an empty string for folders that do not exist on this
                // system; such tokens still expand, just to "".
                TokenizedSpecialFolders.Add(
                    "$(" + environmentalVariableNames[i] + ")",
                    Environment.GetFolderPath((Environment.SpecialFolder)enumerationArray.GetValue(i)));
            }
        }
    }
}
