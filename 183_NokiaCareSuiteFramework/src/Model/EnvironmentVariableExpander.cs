using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Nokia.CareSuite.Framework.Properties;
using System.Windows.Forms;

namespace Nokia.CareSuite.Framework.Model
{
    /// <summary>
    /// Helper class to expand path with environment variables in it.
    /// </summary>
    public static class EnvironmentVariableExpander
    {
        private const string DefaultApplicationShortcutFolderPath = @"\Nokia\Nokia Care Suite\Application Launcher\Applications";
        private static readonly Dictionary<string, string> TokenizedSpecialFolders = new Dictionary<string, string>();
        private static readonly Regex VariableRegExp = new Regex(@"\$\([a-zA-Z0-9]+\)");
        private static string entryAssemblyFolderPrefix = "Nokia Care Suite";

        static EnvironmentVariableExpander()
        {
          TokenizeSpecialFolderEnumeration();
          IncludeAdditionalCareSuiteVariables();
        }

        #region Public methods

        /// <summary>
        /// Gets or sets the entryassembly prefix, which by default is
        /// 'Nokia Care Suite'.
        /// </summary>
        public static string EntryAssemblyFolderPrefix
        {
            get { return entryAssemblyFolderPrefix; }
            set
            {
              entryAssemblyFolderPrefix = value;
              SetEntryAssemblyFolders();
            }
        }

        /// <summary>
        /// Expands a path with any environment variables contained in it.
        /// </summary>
        /// <param name="path">Path to expand.</param>
        /// <returns>Path with expanded variables.</returns>
        public static string Expand(string path)
        {
            if (path == null)
            {
              throw new ArgumentNullException("path", Resources.ArgumentException_EnvironmentVariableExpander_Expand);
            }

            return VariableRegExp.Replace(path, Resolver);
        }

        /// <summary>
        /// Gets all the envinronmental variables in format: $(env var name) -value pairs.
        /// </summary>
        /// <returns>A copy of Dictionary whose keys and values correspond with environmental variables.</returns>
        public static Dictionary<string, string> GetEnvironmentalVariables()
        {
            return new Dictionary<string, string>(TokenizedSpecialFolders);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Converts all the elements in Environment.SpecialFolder enum into correct format.
        /// Ends up as "$(ELEMENT_NAME)" -key-value-pairs in TokenizedSpecialFolders.
        /// </summary>
        private static void TokenizeSpecialFolderEnumeration()
        {
            var enumNames = Enum.GetNames(typeof(Environment.SpecialFolder));
            var enumValues = Enum.GetValues(typeof(Environment.SpecialFolder));
            for (int index = 0; index < enumNames.Length; ++index)
            {
                TokenizedSpecialFolders.Add(
                  "$(" + enumNames[index] + ")",
                  Environment.GetFolderPath((Environment.SpecialFolder)enumValues.GetValue(index))
                );
            }
        }

        /// <summary>
        /// Adds additional variables for easier access to the Nokia Care Suite Framework.
        /// </summary>
        private static void IncludeAdditionalCareSuiteVariables()
        {
          TokenizedSpecialFolders.Add("$(ExecutablePath)", GetEntryAssemblyPath());
          TokenizedSpecialFolders.Add("$(AdminApplicationLocation)", GetAdminApplicationShortcutsLocation());
          TokenizedSpecialFolders.Add("$(UserApplicationLocation)", GetUserApplicationShortcutsLocation());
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
        /// Gets the Administrator specific shortcut folder.
        /// </summary>
        private static string GetAdminApplicationShortcutsLocation()
        {
          return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + DefaultApplicationShortcutFolderPath;
        }

        /// <summary>
        /// Gets the user specific application data folder.
        /// </summary>
        private static string GetApplicationDataEntryAssembly()
        {
          return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                 @"\Nokia\" +
                 EntryAssemblyFolderPrefix +
                 @"\" +
                 GetEntryAssemblyName();
        }

        /// <summary>
        /// Gets the common specific application data folder.
        /// </summary>
        private static string GetCommonApplicationDataEntryAssembly()
        {
          return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                 @"\Nokia\" +
                 EntryAssemblyFolderPrefix +
                 @"\" +
                 GetEntryAssemblyName();
        }

        private static string GetCommonApplicationData()
        {
          return string.Format(@"{0}\Nokia\{1}\Common",
                                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                EntryAssemblyFolderPrefix);
        }

        private static string GetEntryAssemblyName()
        {
          Assembly entry = Assembly.GetEntryAssembly();
          if (entry != null)
          {
            return entry.GetName().Name;
          }

          string path = Application.ExecutablePath;
          return Path.GetFileNameWithoutExtension(path);
        }

        private static string GetEntryAssemblyPath()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry == null)
            {
              return string.Empty;
            }

            string path = entry.Location;
            if (string.IsNullOrEmpty(path))
            {
              return string.Empty;
            }

            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Gets the user specific application shortcut folder location.
        /// </summary>
        private static string GetUserApplicationShortcutsLocation()
        {
          return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + DefaultApplicationShortcutFolderPath;
        }

        /// <summary>
        /// Replaces the environment variable in the format $(ENV_NAME) with the 
        /// matching enviroment variable value. If such an environment variable cannnot
        /// be found the variable is left unchanged.
        /// </summary>
        /// <param name="match">Expression to resolve against environmental variables.</param>
        /// <returns>String that is used to replace environmental variable in a path.</returns>
        private static string Resolver(Match match)
        {
            if (match != null)
            {
                string variableName = match.Groups[0].Value;

                if (string.IsNullOrEmpty(variableName))
                {
                    return string.Empty;
                }

                string value;

                if (TokenizedSpecialFolders.TryGetValue(variableName, out value))
                {
                    return value;
                }

                return variableName;
            }

            return string.Empty;
        }
        #endregion
    }
}
