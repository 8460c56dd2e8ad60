using System;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using Nokia.CareSuite.Framework.Preferences;


namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// Provides show where to save user preferences and administrative preferences
    /// file by constructing path
    /// </summary>
    public sealed class PreferencesLocationPolicy : IPreferencesLocationPolicy
    {
        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="PreferencesLocationPolicy"/> class
        /// with default state.
        /// </summary>
        public PreferencesLocationPolicy()
        {
        }

        #endregion
        /// <summary>
        /// Sets the privilege Everyone -> Full Control on the file
        /// </summary>
        /// <param name="fileName">File name</param>
        public static void SetFullControlForPreferencesFile(string fileName)
        {
            // Get file security
            FileSecurity fileSecurity = File.GetAccessControl(fileName);
            // Convert "Everyone" to NTAccount object.
            SecurityIdentifier worldSid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            NTAccount ntAccount = worldSid.Translate(typeof(NTAccount)) as NTAccount;
            if (ntAccount != null)
            {
                // Add privilege "Everyone -> Full Control" to NTAccount object
                fileSecurity.AddAccessRule(new FileSystemAccessRule(ntAccount, FileSystemRights.FullControl, AccessControlType.Allow));
                // Save it back to system
                File.SetAccessControl(fileName, fileSecurity);
            }
        }

        /// <summary>
        /// Sets the preferences accessibility to the everyone and with FullControl,
        /// all users with different privilege will have FullControl to this folder. 
        /// This including Normal users and Guest user.
        /// </summary>
        /// <param name="path">Folder path</param>
        public static void SetFullControlForPreferencesDirectory(string path)
        {
            // Get file security
            DirectorySecurity fileSecurity = Directory.GetAccessControl(path);
            // Convert "Everyone" to NTAccount object.
            SecurityIdentifier worldSid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            NTAccount ntAccount = worldSid.Translate(typeof(NTAccount)) as NTAccount;
            if (ntAccount != null)
            {
                // Add privilege "Everyone -> Full Control" to NTAccount object
                fileSecurity.AddAccessRule(new FileSystemAccessRule(ntAccount, FileSystemRights.FullControl, AccessControlType.Allow));
                // Save it back to system
                Directory.SetAccessControl(path, fileSecurity);
            }
        }

        /// <summary>
        /// Gets the path of the Administrative preferences file location and maintains
        /// the name with the preferences owner.
        /// </summary>
        /// <param name="preferencesOwner">Owner of the preferences. User different owner
        /// to have individual administrative preferences.</param>
        /// <returns>The preferences file path e.g.
        /// "[Common application data]\[Company]\[Preferences folder]\[Application]\
        /// PreferencesFile_AdminPreferences.xml"</returns>
        public string GetAdminPreferencesFileLocation(string preferencesOwner)
        {
            if (preferencesOwner == null)
            {
                throw new ArgumentNullException("preferencesOwner", Properties.Resources.ArgumentNullException_GetAdminPreferencesFileLocation);
            }

            if (!string.IsNullOrEmpty(preferencesOwner))
            {
                preferencesOwner += "_";
            }

            string wholePath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)
                + @"\Nokia" +
            @"\" + preferencesLocationFolder.Trim() +
            @"\" + GetEntryAssemblyName() +
            @"\" + preferencesOwner +
            @"AdminPreferences.xml";

            return wholePath;
        }

        /// <summary>
        /// Sets a preferences folder to save preferences
        /// </summary>
        /// <param name="folder">folder name</param>
        public static void SetPreferencesLocationFolder(string folder)
        {
            preferencesLocationFolder = folder;
        }

        /// <summary>
        /// Gets the path of the Administrative preferences file location without any
        /// preferences owner name.
        /// </summary>
        /// <returns>The preferences file path e.g.
        /// "[Common application data]\[Company]\[Preferences folder]\[Application]\
        /// AdminPreferences.xml"</returns>
        public string GetAdminPreferencesFileLocation()
        {
            return this.GetAdminPreferencesFileLocation(string.Empty);
        }

        /// <summary>
        /// Gets the path of the User preferences file location and maintains
        /// the name with the preferences owner.
        /// </summary>
        /// <param name="preferencesOwner">Owner of the preferences. User different owner
        /// to have individual user preferences.</param>
        /// <returns>The preferences file path e.g.
        /// "[Application data]\[Company]\[Preferences folder]\[Application]\
        /// PreferencesFile_UserPreferences.xml"</returns>
        public string GetUserPreferencesFileLocation(string preferencesOwner)
        {
            if (preferencesOwner == null)
            {
                throw new ArgumentNullException("preferencesOwner", Properties.Resources.ArgumentNullException_GetUserPreferencesFileLocation);
            }

            if (!string.IsNullOrEmpty(preferencesOwner))
            {
                preferencesOwner += "_";
            }

            return Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Nokia" + @"\" + preferencesLocationFolder + @"\" + GetEntryAssemblyName() + @"\" + preferencesOwner + @"UserPreferences.xml";
        }

        /// <summary>
        /// Gets the path of the User preferences file location and maintains
        /// without any preferences owner.
        /// </summary>
        /// <returns>The preferences file path e.g.
        /// "[Application data]\[Company]\[Preferences folder]\[Application]\
        /// UserPreferences.xml"</returns>
        public string GetUserPreferencesFileLocation()
        {
            return this.GetUserPreferencesFileLocation(string.Empty);
        }

        /// <summary>
        /// Returns the application name currently called by user
        /// </summary>
        /// <returns>Returns the application assembly name</returns>
        private static string GetEntryAssemblyName()
        {
            Assembly asm = Assembly.GetEntryAssembly();
            string retVal = string.Empty;
            if (asm != null)
            {
                retVal = asm.GetName().Name;
            }
            else
            {
                string path = Application.ExecutablePath;
                retVal = Path.GetFileNameWithoutExtension(path);
            }

            return retVal;
        }

        /// <summary>
        /// The private member holds the preferences location folder in the local system
        /// </summary>
        private static string preferencesLocationFolder = string.Empty;
    }
}
