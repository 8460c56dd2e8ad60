/*
 * Copies the phone's X-file crash records into a per-device folder under a configured root, then
 * erases them from the phone. ReadAndDeleteCrashFiles drives the flow. It names the folder from
 * product data read over the Draco connection, creates the folder and reads the files into it. It
 * erases the files on the device only when at least one was read, and otherwise removes the folder
 * again. Each device step opens its own crash-file reader from the factory, calls Initialize, does
 * its work and calls Release in a finally block. Read and erase failures are only traced as
 * warnings, so a failed read looks the same as an empty phone.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.CrashFilesWorkflow;
using Nokia.CareSuite.PlugIns.DracoPegasusCrashFilesManager.Properties;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Preferences;
using Nokia.Draco.Pegasus.CrashFiles;
using Nokia.Draco.Pegasus.ProductInformation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.DracoPegasusCrashFilesManager
{
    /// <summary>
    /// Draco Pegasus Crash Files Manager PlugIn
    /// </summary>
    [PlugIn]
    [Feature("Crash Files Manager", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Required for PlugIn.")]
    public sealed class DracoPegasusCrashFilesManager : ICrashFilesManager
    {
        private readonly IDraco draco;
        private readonly IPreferences preferences;
        private readonly ISystemHelper systemHelper;
        private readonly IDracoComponentsFactory dracoComponentsFactory;
        private readonly string crashFilePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoPegasusCrashFilesManager" /> class.
        /// </summary>
        /// <param name="draco">IDraco</param>
        /// <param name="preferences">IPreferences</param>
        [ImportingConstructor]
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Required for plugin manager.")]
        [CLSCompliant(false)]
        public DracoPegasusCrashFilesManager(IDraco draco, IPreferences preferences)
            : this(draco, preferences, new SystemHelper(), new DracoComponentsFactory())
        {
        }

        /// <summary>
        /// Takes the helper and factory as parameters so file and device access can be replaced;
        /// the public constructor passes SystemHelper and DracoComponentsFactory. The crash path
        /// preference must be set, since a null value makes the Replace call below throw.
        /// </summary>
        internal DracoPegasusCrashFilesManager(IDraco draco, IPreferences preferences, ISystemHelper systemHelper, IDracoComponentsFactory dracoComponentsFactory)
        {
            this.draco = draco;
            this.preferences = preferences;
            this.systemHelper = systemHelper;
            this.dracoComponentsFactory = dracoComponentsFactory;
            crashFilePath = this.preferences.GetApplicationPreferenceAccessor().Read<string>(Resources.CrashFilePathPreferencesName);
            // Expands the placeholder token to the machine-wide application data folder, so a
            // stored value such as $(CommonApplicationData)\Crash becomes that folder followed by
            // \Crash; values without the token pass through unchanged.
            crashFilePath = crashFilePath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Read and delete phone's crash Files
        /// </summary>
        ///<param name="cancellationToken">used to stop the method intentionally</param>
        /// <returns>
        /// Relative path of phone's crash files.
        /// </returns>
        public string ReadAndDeleteCrashFiles(CancellationToken cancellationToken)
        {
            var deviceInfo = GetDeviceInfoAsString();
            var savePath = Path.Combine(crashFilePath, deviceInfo);
            // Cancellation is checked only here, after the device query and before anything is
            // written to disk; the read and erase steps below run to completion once started.
            cancellationToken.ThrowIfCancellationRequested();
            systemHelper.CreateDirectory(savePath);

            var files = ReadXFilesFromProduct(savePath);
            if (files.Count > 0)
            {
                // Erasing happens only after at least one file was copied, so a failed or empty
                // read never erases crash data on the phone; an erase failure is only traced and
                // the folder name is still returned.
                DeleteXFilesFromProduct();
                return deviceInfo;
            }

            // The folder name is returned even though the folder is gone. The delete is not
            // recursive, so if the folder already held files from an earlier run it throws an
            // IOException.
            systemHelper.RemoveDirectory(savePath); // empty directory should not be created
            return deviceInfo;
        }

        /// <summary>
        /// Returns an empty collection when the connection is not ready or when any step throws,
        /// after tracing the exception as a warning.
        /// </summary>
        internal ReadOnlyCollection<object> ReadXFilesFromProduct(string savePath)
        {
            if (!draco.IsReady)
            {
                return new ReadOnlyCollection<object>(new object[0]);
            }

            try
            {
                var x = new System.Collections.Generic.List<object>();
                Tracer<DracoPegasusCrashFilesManager>.WriteInformation("Reading XFile and saving it to {0}", savePath);
                ICrashFileReader dracoPart = null;
                try
                {
                    // A fresh reader is built on the current connection for each call; if the
                    // factory throws, dracoPart stays null and the finally block has nothing to
                    // release.
                    dracoPart = dracoComponentsFactory.CreateDracoCrashFilesComponent(draco.GetConnection());
                    dracoPart.Initialize();
                    x.AddRange(dracoPart.ReadXFiles(savePath));
                }
                finally
                {
                    if (dracoPart != null)
                    {
                        dracoPart.Release();
                    }
                }

                return x.AsReadOnly();
            }
            catch (Exception e)
            {
                Tracer<DracoPegasusCrashFilesManager>.WriteWarning(e);
                return new ReadOnlyCollection<object>(new object[0]);
            }
        }

        /// <summary>
        /// Does not check IsReady; any failure, including one from a disconnected device, is traced
        /// as a warning and not rethrown, so callers cannot tell whether the erase succeeded.
        /// </summary>
        internal void DeleteXFilesFromProduct()
        {
            try
            {
                Tracer<DracoPegasusCrashFilesManager>.WriteInformation("Start deleting X-files from the product.");
                ICrashFileReader dracoPart = null;
                try
                {
                    dracoPart = dracoComponentsFactory.CreateDracoCrashFilesComponent(draco.GetConnection());
                    dracoPart.Initialize();
                    dracoPart.EraseXFiles();
                }
                finally
                {
                    if (dracoPart != null)
                    {
                        dracoPart.Release();
                    }
                }

                Tracer<DracoPegasusCrashFilesManager>.WriteInformation("X-files deleted from the product.");
            }
            catch (Exception e)
            {
                Tracer<DracoPegasusCrashFilesManager>.WriteWarning(e);
            }
        }

        private ReadOnlyCollection<object> ReadMobileCrashFilesFromProduct(string savePath)
        {
            if (!draco.IsReady)
            {
                return new ReadOnlyCollection<object>(new object[0]);
            }

            try
            {
                var files = new System.Collections.Generic.List<object>();
                ICrashFileReader dracoPart = null;
                try
                {
                    dracoPart = dracoComponentsFactory.CreateDracoCrashFilesComponent(draco.GetConnection());
                    dracoPart.Initialize();
                    files.AddRange(dracoPart.ReadMobileCrashFiles(savePath));
                }
                finally
                {
                    if (dracoPart != null)
                    {
                        dracoPart.Release();
                    }
                }

                if(files.Count>0)//AND000719: Remove MCUSW_crash file because it has no meaning.
                {
                    systemHelper.DeleteFile(((MobileCrashFile)files[0]).FullName);
                    files.RemoveAt(0);
                }

                return files.AsReadOnly();
            }
            catch (Exception e)
            {
                Tracer<DracoPegasusCrashFilesManager>.WriteWarning(e);
                return new ReadOnlyCollection<object>(new object[0]);
            }
        }

        private void DeleteMobileCrashFilesFromProduct()
        {
            try
            {
                Tracer<DracoPegasusCrashFilesManager>.WriteInformation("Start deleting crash files from the product.");
                ICrashFileReader dracoPart = null;
                try
                {
                    dracoPart = dracoComponentsFactory.CreateDracoCrashFilesComponent(draco.GetConnection());
                    dracoPart.Initialize();
                    dracoPart.EraseMobileCrashFiles();
                }
                finally
                {
                    if (dracoPart != null)
                    {
                        dracoPart.Release();
                    }
                }

                Tracer<DracoPegasusCrashFilesManager>.WriteInformation("Mobile crash files deleted from the product.");
            }
            catch (Exception e)
            {
                Tracer<DracoPegasusCrashFilesManager>.WriteWarning(e);
            }
        }

        private string GetDeviceInfoAsString()
        {
            string deviceInfo;
            // Product data is read through ProductInfo directly, not through the factory; Release
            // runs in the finally block even when a read throws, and the exception then leaves
            // this method uncaught.
            IProductInfo productInfo = ProductInfo.CreateInstance(draco.GetConnection());
            try
            {
                productInfo.Initialize();
                deviceInfo = string.Format("{0}_{1}_{2}_{3}", productInfo.ReadProductType(), productInfo.ReadProductCode(), productInfo.ReadMcuswVersion().Split('\n')[0], productInfo.ReadImei());
            }
            finally
            {
                productInfo.Release();
            }

            return deviceInfo;
        }
    }
}
