/*
 * The Windows Installer calls the update installer makes (msi.dll): switching the installer's own
 * UI off, receiving its messages through an external UI handler, and installing a package; and the
 * texts of the installer's result codes.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    internal static class MsiInstaller
    {
        public const uint INSTALLMESSAGE_FATALEXIT = 0x00000000;
        public const uint INSTALLMESSAGE_ERROR = 0x01000000;
        public const uint INSTALLMESSAGE_WARNING = 0x02000000;
        public const uint INSTALLMESSAGE_FILESINUSE = 0x05000000;
        public const uint INSTALLMESSAGE_OUTOFDISKSPACE = 0x07000000;
        public const uint INSTALLMESSAGE_ACTIONSTART = 0x08000000;
        public const uint INSTALLMESSAGE_ACTIONDATA = 0x09000000;
        public const uint INSTALLMESSAGE_PROGRESS = 0x0A000000;
        public const uint INSTALLMESSAGE_COMMONDATA = 0x0B000000;

        public delegate int MsiInstallUiHandler(IntPtr context, uint messageType, [MarshalAs(UnmanagedType.LPWStr)] string message);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiSetInternalUI(int dwUILevel, ref IntPtr phWnd);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern MsiInstallUiHandler MsiSetExternalUI(MsiInstallUiHandler puiHandler, uint dwMessageFilter, IntPtr pvContext);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern uint MsiInstallProduct(string szPackagePath, string szCommandLine);

        /// <summary>
        /// Texts of the Windows Installer result codes.
        /// </summary>
        public static class MsiInstallerErrors
        {
            private static readonly Dictionary<int, string> Messages = new Dictionary<int, string>
                {
                    { 1601, "The Windows Installer service could not be accessed." },
                    { 1602, "The installation was cancelled by the user." },
                    { 1603, "A fatal error occurred during installation." },
                    { 1618, "Another installation is already in progress." },
                    { 1619, "The installation package could not be opened." },
                    { 1620, "The installation package is not valid." },
                    { 1625, "The installation is forbidden by system policy." },
                    { 1638, "Another version of this product is already installed." },
                    { 1641, "The installation succeeded and the system is being restarted." },
                    { 3010, "The installation succeeded; a restart is required to complete it." }
                };

            public static string FindMessage(int errorCode)
            {
                string message;
                return Messages.TryGetValue(errorCode, out message) ? message : string.Empty;
            }
        }
    }
}
