using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading;

using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.CrashFilesWorkflow;
using Nokia.CareSuite.PlugIns.SirrahCrashFilesManager.Properties;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.ProductAdaptation;

using Nokia.RD.PlugIn.Attributes;
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Info;
using Nokia.Sirrah.Xfiles;
using System.Globalization;
using System.IO;

namespace Nokia.CareSuite.PlugIns.SirrahCrashFilesManager
{
    /// <summary>
    /// MEF plug-in that saves the phone's crash files under a per-device folder and then erases
    /// them from the phone.
    /// </summary>
    [PlugIn]
    [Feature("Crash Files Manager",
        typeof(Resources),
        "Feature_DisplayName",
        "Feature_Icon")]
    public sealed class SirrahCrashFilesManager : ICrashFilesManager
    {
        private readonly IPreferences preferences = null;
        private readonly ISystemHelper systemHelper;
        private readonly string crashFilePath;
        private readonly ISirrahIsi sirrahIsi = null;
        private ISirrahFactory factory;

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahCrashFilesManager"/> class.
        /// </summary>
        [ImportingConstructor]
        [CLSCompliant(false)]
        public SirrahCrashFilesManager(ISirrahIsi sirrahIsi, IPreferences preferences)
            : this(sirrahIsi, preferences, new SirrahFactory(), new SystemHelper())
        {
        }

        /// <summary>
        /// Lets the factory and file/web helper be replaced; the importing constructor passes the
        /// real implementations.
        /// </summary>
        internal SirrahCrashFilesManager(ISirrahIsi sirrahIsi, IPreferences preferences, ISirrahFactory factory, ISystemHelper systemHelper)
        {
            this.sirrahIsi = sirrahIsi;
            this.factory = factory;
            this.preferences = preferences;
            this.systemHelper = systemHelper;

            // The preference value may contain the $(CommonApplicationData) placeholder; it is
            // expanded once here, so a later change to the preference takes effect only for a new
            // instance.
            this.crashFilePath = this.preferences.GetApplicationPreferenceAccessor().Read<string>(Resources.CrashFilePathPreferencesName);
            this.crashFilePath = this.crashFilePath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Read and delete the crash file from the product.
        /// </summary>
        /// <param name="cancellationToken">The CancellationToken.</param>
        /// <returns>Returns the directory where the crash files were saved.</returns>
        /// <exception cref="OperationCanceledException">
        /// <para>The <see cref="ISirrahIsi.IsReady"/> property is false.</para>
        /// </exception>
        public string ReadAndDeleteCrashFiles(CancellationToken cancellationToken)
        {
            // Stops before any device query or folder creation when the connection is not ready.
            if (!sirrahIsi.IsReady)
            {
                // cancels the remaining work
                throw new OperationCanceledException(cancellationToken);
            }

            // The folder name comes from the device itself, so each device gets its own folder,
            // for example "TYPE_CODE_VER_SERIAL".
            string deviceInfo = this.GetDeviceInfoAsString();
            string saveFilesPath = Path.Combine(this.crashFilePath, deviceInfo);

            // check for pending cancellation requests.
            cancellationToken.ThrowIfCancellationRequested();

            // The folder must exist before the library writes files into it.
            this.systemHelper.CreateDirectory(saveFilesPath);

            ReadOnlyCollection<object> crashFiles = this.ReadXFilesFromProduct(saveFilesPath);
            // The phone is erased only after at least one file was read, so a failed or empty read
            // never erases crash data.
            if (crashFiles.Count > 0)
            {
                this.DeleteXFilesFromProduct();
                return deviceInfo;
            }
            else
            {
                // Non-recursive delete, so this throws if anything was written despite an empty
                // result. The folder may already be gone after a failed read. The device info is
                // returned on both paths.
                this.systemHelper.RemoveDirectory(saveFilesPath);
                return deviceInfo;
            }
        }

        /// <summary>
        /// Retrieves the serial number of the product.
        /// </summary>
        /// <returns>Returns the serial number.</returns>
        public string GetSerialNumber()
        {
            try
            {
                // Opens a fresh info interface on each call and never releases it.
                return this.InitProductInfo().ReadPsn();
            }
            catch (COMException)
            {
                // A COM failure is reported as an empty serial number instead of an exception.
                return string.Empty;
            }
        }

        /// <summary>
        /// Delete the x-files from the product.
        /// </summary>
        internal void DeleteXFilesFromProduct()
        {
            ISirrahXFiles xfilesInterface = null;
            try
            {
                Tracer<SirrahCrashFilesManager>.WriteInformation("Start deleting X-files from the product.");
                xfilesInterface = this.InitSirrahXFiles();
                // A COM failure while erasing is only logged, so the caller still returns as if
                // the erase succeeded.
                xfilesInterface.EraseXFiles();

                Tracer<SirrahCrashFilesManager>.WriteInformation("X-files deleted from the product.");
            }
            catch (COMException ex)
            {
                Tracer<SirrahCrashFilesManager>.WriteWarning(ex);
            }
            finally
            {
                // always release the isi instance
                if (xfilesInterface != null)
                {
                    // Released whether or not the erase succeeded.
                    xfilesInterface.Release();
                }
            }
        }

        /// <summary>
        /// Initializes the product info interface.
        /// </summary>
        private ISirrahInfoIsi InitProductInfo()
        {
            // Each call builds a new info object on the current connectivity, then initializes it
            // before any Read call.
            ISirrahInfoIsi sirrahInfoIsi = this.factory.CreateSirrahIsiInformation(this.sirrahIsi.GetIsiConnectivity());
            sirrahInfoIsi.Initialize();
            return sirrahInfoIsi;
        }

        /// <summary>
        /// Initializes the SirrahXFiles interface.
        /// </summary>
        /// <returns>Returns an instance of SirrahXFiles.</returns>
        private ISirrahXFiles InitSirrahXFiles()
        {
            ISirrahXFiles sirrahXFiles = this.factory.CreateSirrahXFiles(this.sirrahIsi.GetIsiConnectivity());
            sirrahXFiles.Initialize();
            return sirrahXFiles;
        }

        /// <summary>
        /// Read all the x-files from the product.
        /// </summary>
        /// <param name="savePath">The path where the files will be saved.</param>
        /// <returns>Returns a read-only collection of the x-files read.</returns>
        private ReadOnlyCollection<object> ReadXFilesFromProduct(string savePath)
        {
            // A second readiness check, because the connection can drop after the folder was made;
            // the empty result makes the caller remove that folder.
            if (!this.sirrahIsi.IsReady)
            {
                return Array.AsReadOnly<object>(new object[0]);
            }

            ISirrahXFiles xfilesInterface = null;

            try
            {
                xfilesInterface = this.InitSirrahXFiles();

                var crashFiles = new List<object>();

                Tracer<SirrahCrashFilesManager>.WriteInformation("Reading XFile and saving it to {0}", savePath);
                // The library writes the files into savePath and returns one object per file; only
                // the count is used by the caller.
                crashFiles.AddRange(xfilesInterface.ReadXFiles(savePath));

                return crashFiles.AsReadOnly();
            }
            catch (Exception ex)
            {
                Tracer<SirrahCrashFilesManager>.WriteWarning(ex);

                // A folder with no files is deleted recursively, so the caller's own
                // RemoveDirectory on the empty result may then find no folder.
                if (new DirectoryInfo(savePath).GetFiles().Length == 0)
                    new DirectoryInfo(savePath).Delete(true);

                return Array.AsReadOnly<object>(new object[0]);
            }
            finally
            {
                // always release the isi instance
                if (xfilesInterface != null)
                {
                    // Released on success and on failure alike.
                    xfilesInterface.Release();
                }
            }
        }

        /// <summary>
        /// Get device info as string.
        /// </summary>
        /// <returns>Returns device info as string.</returns>
        private string GetDeviceInfoAsString()
        {
            string deviceInfoString;
            ISirrahInfoIsi productInfo = this.InitProductInfo();

            // Invariant culture keeps the folder name the same whatever the machine's locale.
            deviceInfoString = string.Format(
                CultureInfo.InvariantCulture,
                "{0}_{1}_{2}_{3}",
                productInfo.ReadTypeDesignator(),
                productInfo.ReadProductCode(),
                productInfo.ReadParsedSwVersion(),
                productInfo.ReadPsn());
            // Device reads can carry newlines, which are removed to keep the name usable as a path
            // segment. Other characters are kept as they are.
            deviceInfoString = deviceInfoString.Replace("\n", string.Empty);

            return deviceInfoString;
        }
    }
}
