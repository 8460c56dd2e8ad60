/*
 * Pulls crash data off a connected product through the product API, saves it into a per-device
 * folder under a configured root, and then erases it from the device. ReadAndDeleteCrashFiles
 * drives the flow: it gets the product, builds a folder name from product type, product code,
 * software version and serial number, and creates that folder. It tries mobile crash files first
 * and tries X-files only if no mobile files remain; if neither yields files, the folder is
 * removed. COM failures while reading or erasing are logged as warnings and treated as no files,
 * while a failure to get the product becomes an InvalidOperationException. The product field is
 * shared state set by InitProduct, so the helpers that do not call InitProduct themselves rely on
 * an earlier call.
 */
namespace Nokia.CareSuite.PlugIns.PapiCrashFilesManager
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.PlugIns.CrashFilesWorkflow;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.ProductApi.Product;
    using Nokia.ProductApi.ProductInformation;
    using Nokia.RD.PlugIn.Attributes;

    [PlugIn]
    [Feature(
        "Crash Files Manager",
        typeof(Properties.Resources),
        "Feature_DisplayName",
        "Feature_Icon")]

    public sealed class PapiCrashFilesManager : ICrashFilesManager
    {
        private readonly IPapi papi;
        private readonly IPreferences preferences;
        private readonly ISystemHelper systemHelper;
        private readonly string crashFilePath;
        /// <summary>
        /// Null until InitProduct runs, and replaced on every InitProduct call.
        /// </summary>
        private IProduct7 product;

        [ImportingConstructor]
        [CLSCompliant(false)]
        public PapiCrashFilesManager(IPapi papi, IPreferences preferences) :
            this(papi, preferences, new SystemHelper())
        {
        }

        /// <summary>
        /// Lets a different ISystemHelper handle the file system calls; the public constructor
        /// passes a SystemHelper. The crash root is read from application preferences only once,
        /// here.
        /// </summary>
        internal PapiCrashFilesManager(IPapi papi, IPreferences preferences, ISystemHelper systemHelper)
        {
            this.papi = papi;
            this.preferences = preferences;
            this.systemHelper = systemHelper;
            this.crashFilePath = this.preferences.GetApplicationPreferenceAccessor()
                                          .Read<string>(Properties.Resources.CrashFilePathPreferencesName);
            // The stored path may contain the $(CommonApplicationData) token, which is replaced
            // with this machine's common application data folder.
            this.crashFilePath = this.crashFilePath.Replace(
                "$(CommonApplicationData)",
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Returns the device folder name whether or not any files were saved. Cancellation is
        /// checked only before the folder is created and before the X-file attempt, so once mobile
        /// files are read they are erased without another check.
        /// </summary>
        public string ReadAndDeleteCrashFiles(CancellationToken cancellationToken)
        {
            this.InitProduct();

            string deviceInfoAsString = this.GetDeviceInfoAsString();
            // The subfolder is named like type_code_version_serial, built by
            // GetDeviceInfoAsString.
            string crashFileFolderPath = Path.Combine(this.crashFilePath, deviceInfoAsString);

            cancellationToken.ThrowIfCancellationRequested();

            // Create a folder for the files
            this.systemHelper.CreateDirectory(crashFileFolderPath);

            var mobileCrashFiles = this.ReadMobileCrashFilesFromProduct(crashFileFolderPath);

            // This count excludes the first file, which ReadMobileCrashFilesFromProduct deletes
            // locally. If exactly one file was read, the count is zero, the device's mobile crash
            // files are not erased, and the flow falls through to X-files.
            if (mobileCrashFiles.Count > 0)
            {
                this.DeleteMobileCrashFilesFromProduct();
                return deviceInfoAsString;
            }

            cancellationToken.ThrowIfCancellationRequested();

            var xFileObjects = this.ReadXFilesFromProduct(crashFileFolderPath);

            if (xFileObjects.Count > 0)
            {
                this.DeleteXFilesFromProduct();
                return deviceInfoAsString;
            }

            // No files were saved, so the folder is removed
            this.systemHelper.RemoveDirectory(crashFileFolderPath);

            return deviceInfoAsString;
        }
        
        /// <summary>
        /// A COMException from reading the serial gives an empty string. A failure to get the
        /// product surfaces from InitProduct as InvalidOperationException, which is not caught
        /// here.
        /// </summary>
        public string GetSerialNumber()
        {
            try
            {
                this.InitProduct();

                return this.product.ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.SERIAL_NUMBER_FULL);
            }
            catch (COMException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Copies the API's collection into a list so the caller gets a read-only snapshot. A
        /// COMException yields an empty collection, which the caller reads as no X-files.
        /// </summary>
        internal ReadOnlyCollection<XFileObject> ReadXFilesFromProduct(string savePath)
        {
            // XFiles
            try
            {
                this.InitProduct();

                List<XFileObject> fileObjects = new List<XFileObject>();
                Tracer<PapiCrashFilesManager>.WriteInformation("Reading XFile and saving it to " + savePath);
                var mXFiles = this.product.ProductInformation.XFile.ReadXFiles(savePath);

                foreach (XFileObject fileObject in mXFiles)
                {
                    fileObjects.Add(fileObject);
                }

                // If no exception was thrown, we assume that all files were successfully read
                return fileObjects.AsReadOnly();
            }
            catch (COMException coe)
            {
                Tracer<PapiCrashFilesManager>.WriteWarning(coe);
                return Array.AsReadOnly(new XFileObject[0]);
            }
        }

        /// <summary>
        /// Uses the product set by an earlier InitProduct call. Erase errors are only logged, so
        /// the caller still returns the folder name.
        /// </summary>
        internal void DeleteXFilesFromProduct()
        {
            try
            {
                Tracer<PapiCrashFilesManager>.WriteInformation("Start deleting X-files from the product.");
                this.product.ProductInformation.XFile.EraseXFiles();
                Tracer<PapiCrashFilesManager>.WriteInformation("X-files deleted from the product.");
            }
            catch (COMException coe)
            {
                Tracer<PapiCrashFilesManager>.WriteWarning(coe);
            }
        }

        /// <summary>
        /// Wraps a COMException in InvalidOperationException with a resource message, so
        /// ReadAndDeleteCrashFiles fails outright rather than returning when no product can be
        /// obtained.
        /// </summary>
        private void InitProduct()
        {
            try
            {
                this.product = (IProduct7)this.papi.GetProduct();
            }
            catch (COMException coe)
            {
                throw new InvalidOperationException(Properties.Resources.InitProductError, coe);
            }
        }

        private ReadOnlyCollection<MobileCrashFile> ReadMobileCrashFilesFromProduct(string savePath)
        {
            try
            {
                List<MobileCrashFile> crashFiles = new List<MobileCrashFile>();
                var mFiles = this.product.ProductInformation.MobileCrash.ReadMobileCrashFiles(savePath);

                foreach (MobileCrashFile currentFile in mFiles)
                {
                    crashFiles.Add(currentFile);
                    Tracer<PapiCrashFilesManager>.WriteInformation(
                        "Crash file '" + savePath + "\\" + currentFile.Name + "' read and saved successfully.");
                }

                // The first file returned is deleted through the system helper by its FullName and
                // dropped from the result. For example, three files read leave a count of two.
                if (crashFiles.Count > 0)
                {
                    this.systemHelper.DeleteFile(crashFiles[0].FullName);
                    crashFiles.RemoveAt(0);
                }

                // If we get this far, we can assume that the files were successfully read
                return crashFiles.AsReadOnly();
            }
            catch (COMException coe)
            {
                Tracer<PapiCrashFilesManager>.WriteWarning(coe);
                return Array.AsReadOnly(new MobileCrashFile[0]);
            }
        }

        private void DeleteMobileCrashFilesFromProduct()
        {
            try
            {
                Tracer<PapiCrashFilesManager>.WriteInformation("Start deleting crash files from the product.");
                this.product.ProductInformation.MobileCrash.EraseMobileCrashFiles();
                Tracer<PapiCrashFilesManager>.WriteInformation("Mobile crash files deleted from the product.");
            }
            catch (COMException coe)
            {
                Tracer<PapiCrashFilesManager>.WriteWarning(coe);
            }
        }

        /// <summary>
        /// Rpc0 is refreshed before its ProductType is read. The four values are joined with
        /// underscores, and the result serves both as the subfolder name and as the return value of
        /// ReadAndDeleteCrashFiles.
        /// </summary>
        private string GetDeviceInfoAsString()
        {
            this.product.ProductInformation.Rpc0.Refresh();
            const string DeviceInfoFormat = "{0}_{1}_{2}_{3}";

            string deviceInfoAsString = string.Format(
                DeviceInfoFormat,
                this.product.ProductInformation.Rpc0.ProductType,
                this.product.ProductInformation.ProductDetection.ProductDetectionInformation.ProductCode,
                this.product.ProductInformation.ProductDetection.ProductDetectionInformation.SwVersion,
                this.product.ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.SERIAL_NUMBER_FULL));

            return deviceInfoAsString;
        }
    }
}
