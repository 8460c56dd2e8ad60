/*
 * Reads and writes the logging and repair-data settings through a preferences accessor, and checks
 * whether a folder can hold logs. The path getters expand the "$(CommonApplicationData)" token to
 * the machine-wide application data folder. SavePreferences re-reads each stored value and writes
 * only those that differ. IsValid is static and ignores stored settings: it tests free disk space,
 * then the directory's access rules for the current Windows user and that user's groups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.PreferencesEditor.Properties;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor.LogPreferences
{
    public sealed class LogPreferencesModel
    {
        /// <summary>
        /// The same key is used for both the read and the write of the repair-data flag.
        /// </summary>
        private const string RepairDataProcessingEnabledPreferenceName = "RepairDataProcessingEnabled";

        private readonly IPreferencesAccessor preferencesAccessor;

        public LogPreferencesModel(IPreferencesAccessor preferencesAccessor)
        {
            this.preferencesAccessor = preferencesAccessor;
        }

        public string GetDiagnosticLogPath()
        {
            string logPath = this.preferencesAccessor.Read<string>(Resources.Preferences_LogPath);
            // Example: a stored "$(CommonApplicationData)\Logs" becomes that folder's full path
            // followed by "\Logs"; a value without the token is returned unchanged.
            return logPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        public string GetDefaultRefurbishLogPath()
        {
            string logPath = this.preferencesAccessor.Read<string>(Resources.Preferences_DiagnosticLogPath);
            return logPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Expects the setting to exist: if the read gives null, Replace throws
        /// NullReferenceException. TryGetAttRefurbishLogPath is the form that tolerates null.
        /// </summary>
        public string GetAttRefurbishLogPath()
        {
            string logPath = this.preferencesAccessor.Read<string>(Resources.Preferences_AttRefurbishLogPath);
            return logPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        public bool TryGetAttRefurbishLogPath(out string attRefurbishLogPath)
        {
            // The out value stays null whenever false is returned.
            attRefurbishLogPath = null;

            string logPath = this.preferencesAccessor.Read<string>(Resources.Preferences_AttRefurbishLogPath);
            if (logPath != null)
            {
                attRefurbishLogPath = logPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                return true;
            }

            return false;
        }

        public bool GetDiagnosticLogEnabled()
        {
            return this.preferencesAccessor.Read<bool>(Resources.Preferences_DiagnosticLogEnabled);
        }

        public bool GetRepairDataEnabled()
        {
            bool repairDataEnabled;
            if (TryGetRepairDataEnabled(out repairDataEnabled))
            {
                return repairDataEnabled;
            }

            return false;
        }

        /// <summary>
        /// An ArgumentNullException from the read is taken as the flag being absent. Any other
        /// exception reaches the caller, and GetRepairDataEnabled turns "absent" into false.
        /// </summary>
        private bool TryGetRepairDataEnabled(out bool repairDataEnabled)
        {
            try
            {
                repairDataEnabled = this.preferencesAccessor.Read<bool>(RepairDataProcessingEnabledPreferenceName);
            }
            catch (ArgumentNullException)
            {
                repairDataEnabled = false;
                return false;
            }

            return true;
        }

        public bool GetRefurbishLogEnabled()
        {
            return this.preferencesAccessor.Read<bool>(Resources.Preferences_RefurbishLogEnabled);
        }

        public string GetRefurbishLogFormat()
        {
            return this.preferencesAccessor.Read<string>(Resources.Preferences_RefurbishLogFormat);
        }

        public void SavePreferences(bool diagnosticsEnabled, bool refurbishLogEnabled, string refurbishLogFormat, string attRefurbishLogPath, bool repairDataEnabled)
        {
            if (this.GetDiagnosticLogEnabled() != diagnosticsEnabled)
            {
                this.preferencesAccessor.Write(Resources.Preferences_DiagnosticLogEnabled, diagnosticsEnabled);
            }

            if (this.GetRefurbishLogEnabled() != refurbishLogEnabled)
            {
                this.preferencesAccessor.Write(Resources.Preferences_RefurbishLogEnabled, refurbishLogEnabled);
            }

            // Format and path are compared ignoring case, so "XML" against a stored "Xml" causes
            // no write.
            if (!String.Equals(this.GetRefurbishLogFormat(), refurbishLogFormat, StringComparison.OrdinalIgnoreCase))
            {
                this.preferencesAccessor.Write(Resources.Preferences_RefurbishLogFormat, refurbishLogFormat);
            }

            if (!String.Equals(this.GetAttRefurbishLogPath(), attRefurbishLogPath, StringComparison.OrdinalIgnoreCase))
            {
                this.preferencesAccessor.Write(Resources.Preferences_AttRefurbishLogPath, attRefurbishLogPath);
            }

            bool originalRepairDataEnabled;
            // When the flag cannot be read, it is written even if the new value is false, so a
            // save creates the setting where it was missing.
            if (!TryGetRepairDataEnabled(out originalRepairDataEnabled) || originalRepairDataEnabled != repairDataEnabled)
            {
                this.preferencesAccessor.Write(RepairDataProcessingEnabledPreferenceName, repairDataEnabled);
            }
        }

        internal static bool IsValid(string logPath)
        {
            // DriveInfo needs a drive root, e.g. "C:\" taken from "C:\Logs\Refurb". The free space
            // is counted in bytes.
            var driveInfo = new DriveInfo(new DirectoryInfo(logPath).Root.FullName);
            if (driveInfo.AvailableFreeSpace < 500000)
            {
                return false;
            }

            var accessControl = Directory.GetAccessControl(logPath);

            // Takes both explicit and inherited rules, with identities as SIDs so they compare
            // directly with the SIDs from WindowsIdentity.
            var rules = accessControl.GetAccessRules(true, true, typeof (SecurityIdentifier));

            return FileSystemAccessRightsChecker.RightsAllowed(rules, FileSystemRights.Read)
                   && FileSystemAccessRightsChecker.RightsAllowed(rules, FileSystemRights.Write)
                   && FileSystemAccessRightsChecker.RightsAllowed(rules, FileSystemRights.ReadData);
        }

        private static class FileSystemAccessRightsChecker
        {
            /// <summary>
            /// True only when the user's own SID and every one of the user's group SIDs pass.
            /// </summary>
            public static bool RightsAllowed(AuthorizationRuleCollection rules, FileSystemRights fileSystemAccessRights)
            {
                using (var user = WindowsIdentity.GetCurrent())
                {
                    return RightsAllowedFor(user.User, rules, fileSystemAccessRights)
                           && RightsAllowedFor(user.Groups, rules, fileSystemAccessRights);
                }
            }

            private static bool RightsAllowedFor(IEnumerable<IdentityReference> identities, AuthorizationRuleCollection rules, FileSystemRights fileSystemAccessRights)
            {
                return identities.All(identity => RightsAllowedFor(identity, rules, fileSystemAccessRights));
            }

            /// <summary>
            /// Looks only at rules for this identity whose rights contain every requested bit, and
            /// passes unless one of them is Deny. An identity with no such rules passes, and a Deny
            /// rule holding only part of the requested bits is not counted.
            /// </summary>
            private static bool RightsAllowedFor(IdentityReference identity, AuthorizationRuleCollection rules, FileSystemRights fileSystemAccessRights)
            {
                return rules.Cast<FileSystemAccessRule>()
                    .Where(ar => identity.Equals(ar.IdentityReference))
                    .Where(ar => HaveDefinedRights(ar.FileSystemRights, fileSystemAccessRights))
                    .All(ar => ar.AccessControlType != AccessControlType.Deny);
            }

            private static bool HaveDefinedRights(FileSystemRights rights, FileSystemRights defined)
            {
                // Every requested bit must be set; extra bits do not matter, so FullControl counts
                // as containing Read.
                return (rights & defined) == defined;
            }
        }
    }
}
