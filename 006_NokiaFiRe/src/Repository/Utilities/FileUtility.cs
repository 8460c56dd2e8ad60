namespace Nokia.FiRe.Repository.Utilities
{
    using System;
    using System.IO;
    using System.Security;
    using System.Security.AccessControl;
    using System.Security.Principal;

    /// <summary>
    /// The FileUtility class which provides root utility methods which are used
    /// in download flow of software updates.
    /// </summary>
    internal static class FileUtility
    {
        /// <summary>
        /// Applies the specified temporary attributes to the specified file.
        /// Sets the <see cref="FileSystemRights.FullControl"/> access rights for the user represented by the security identifier (SID) <see cref="WellKnownSidType.AuthenticatedUserSid"/>.
        /// </summary>
        /// <param name="file">The file to which temporary attributes will be applied.</param>
        public static void ApplyTemporaryAttributes(FileInfo file)
        {
            if (!IsAccessControlSupported)
            {
                return;
            }

            FileSecurity fileSecurity = file.GetAccessControl();
            FileSystemAccessRule fileTempRule = GetTemporaryFileAccessRule();
            fileSecurity.AddAccessRule(fileTempRule);

            try
            {
                file.SetAccessControl(fileSecurity);
            }
            catch (InvalidOperationException)
            {
                // Cannot apply temporary attributes to folders.
            }
            catch (UnauthorizedAccessException)
            {
                // Attribute could not be applied, doesn't influence the main flow.
            }
        }

        /// <summary>
        /// Changes the owner of the target file to the default identity.
        /// </summary>
        /// <param name="file">The file which ownership will be enforced to current identity.</param>
        public static void TakeOwnership(FileInfo file)
        {
            if (!IsAccessControlSupported)
            {
                return;
            }

            FileSecurity fileSecurity = file.GetAccessControl();
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                fileSecurity.SetOwner(identity.User);
            }

            try
            {
                file.SetAccessControl(fileSecurity);
            }
            catch (InvalidOperationException)
            {
                // Cannot apply takeownership to folders, only to files.
            }
            catch (UnauthorizedAccessException)
            {
                // No need to handle this case, the download flow works fine even if ownership does not change.
            }
        }

        /// <summary>
        /// Removes the specified temporary attributes from the target file.
        /// </summary>
        /// <param name="file">The file on which temporary attributes should be removed.</param>
        public static void RevertTemporaryAttributes(FileInfo file)
        {
            if (!IsAccessControlSupported)
            {
                return;
            }

            FileSecurity fileSecurity = file.GetAccessControl();
            FileSystemAccessRule fileTempRule = GetTemporaryFileAccessRule();
            fileSecurity.RemoveAccessRule(fileTempRule);

            try
            {
                file.SetAccessControl(fileSecurity);
            }
            catch (InvalidOperationException)
            {
                // Cannot apply temporary attributes to folders.
            }
            catch (UnauthorizedAccessException)
            {
                // Attribute could not be removed, doesn't influence the main flow.
            }
        }

        /// <summary>
        /// Gets a value indicating whether files carry Windows access control lists here (not under Mono on other systems).
        /// </summary>
        private static bool IsAccessControlSupported
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        private static FileSystemAccessRule GetTemporaryFileAccessRule()
        {
            var resourceSid = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
            var account = (NTAccount)resourceSid.Translate(typeof(NTAccount));
            string authenticatedUser = account.Value;

            return new FileSystemAccessRule(
                authenticatedUser,
                FileSystemRights.FullControl,
                AccessControlType.Allow);
        }
    }
}
