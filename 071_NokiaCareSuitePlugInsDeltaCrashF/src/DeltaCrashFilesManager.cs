using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Threading;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Generic.Primitives;
using Nokia.CareSuite.PlugIns.CrashFilesWorkflow;
using Nokia.CareSuite.PlugIns.DeltaCrashFilesManager.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Delta.Connectivity;
using Nokia.Delta.ProductInformation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.DeltaCrashFilesManager
{
    [PlugIn]
    [Feature("Crash Files Manager", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    public sealed partial class DeltaCrashFilesManager : ICrashFilesManager
    {
        #region Fields
        private readonly IPreferences preferences;
        private readonly ISystemHelper systemHelper;
        private readonly String crashFilePath;
        private readonly IDeltaIsi deltaIsi;
        private readonly IDeltaFactory factory;
        #endregion

        #region Constructor
        [CLSCompliant(false)]
        [ImportingConstructor]
        public DeltaCrashFilesManager(
            IDeltaIsi deltaIsi,
            IPreferences preferences)
            : this(deltaIsi, preferences, new DeltaFactory(), new SystemHelper())
        {
        }

        internal DeltaCrashFilesManager(
            IDeltaIsi deltaIsi,
            IPreferences preferences,
            IDeltaFactory factory,
            ISystemHelper systemHelper)
        {
            this.deltaIsi = deltaIsi;
            this.factory = factory;
            this.preferences = preferences;
            this.systemHelper = systemHelper;
            crashFilePath = this.preferences.GetApplicationPreferenceAccessor().Read<String>(Resources.CrashFilePathPreferencesName);
            crashFilePath = crashFilePath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }
        #endregion

        #region Methods
        #region Public methods
        public String ReadAndDeleteCrashFiles(CancellationToken cancellationToken)
        {
            // Looser coupling can be achieved if product check is done before hand.
            // However this will require that this plug-in knows about the product that it is handling.
            if (!deltaIsi.IsReady)
                throw new OperationCanceledException(cancellationToken);

            String deviceInfo = GetDeviceInfoAsString(cancellationToken);
            String deviceCrashFilePath = Path.Combine(crashFilePath, deviceInfo);
            cancellationToken.ThrowIfCancellationRequested();

            systemHelper.CreateDirectory(deviceCrashFilePath);
            cancellationToken.ThrowIfCancellationRequested();
            ReadCrashFilesFromProduct(deviceCrashFilePath);
            return deviceInfo;
        }
        #endregion

        #region Private methods
        private IDisposable InitProductInfo(out IProductInformation information)
        {
            ConnectivityProvider provider = deltaIsi.GetIsiConnectivity();
            try
            {
                information = factory.CreateDeltaIsiInformation(provider.Connection);
                information.Initialize();
            }
            catch
            {
                provider.Dispose();
                throw;
            }
            return new Disposable(provider.Dispose);
        }

        private IDisposable InitCrashFiles(out Nokia.Delta.CrashFiles.CrashFiles deltaXFiles)
        {
            ConnectivityProvider provider = deltaIsi.GetIsiConnectivity();
            deltaXFiles = factory.CreateDeltaCrashFiles(provider.Connection);
            return new Disposable(provider.Dispose);
        }

        private void ReadCrashFilesFromProduct(String savePath)
        {
            if (!deltaIsi.IsReady)
                return;
            Nokia.Delta.CrashFiles.CrashFiles deltaXFiles;
            using (InitCrashFiles(out deltaXFiles))
            {
                try
                {
                    Tracer<DeltaCrashFilesManager>.WriteInformation("Reading XFile and saving it to {0}", savePath);
                    deltaXFiles.ReadFiles(savePath);
                }
                catch (Exception err)
                {
                    Tracer<DeltaCrashFilesManager>.WriteWarning(err);
                    systemHelper.RemoveDirectory(savePath);
                    return;
                }
                deltaXFiles.EraseAllFiles();
            }
        }

        private static String GetValue(Func<string> func, String defaultValue, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            try
            {
                return func.Invoke();
            }
            catch (Exception err)
            {
                Tracer<DeltaCrashFilesManager>.WriteWarning(err, "An error occured while executing method: " + func.Method.Name);
                cancellationToken.ThrowIfCancellationRequested();
                return defaultValue;
            }
        }
        #endregion
        #endregion
    }

    #region Help classes (Not to be used by other classes or outside the source)
    #region Helper classes
    internal class DeltaFactory : IDeltaFactory
    {
        public IProductInformation CreateDeltaIsiInformation(Connection deltaIsiConnectivity)
        {
            return ProductInformation.CreateInstance(deltaIsiConnectivity);
        }

        public Nokia.Delta.CrashFiles.CrashFiles CreateDeltaCrashFiles(Connection deltaIsiConnectivity)
        {
            return new Nokia.Delta.CrashFiles.CrashFiles(deltaIsiConnectivity);
        }
    }

    internal sealed class SystemHelper : ISystemHelper
    {
        public void CreateDirectory(String path)
        {
            Directory.CreateDirectory(path);
        }

        public void RemoveDirectory(String path)
        {
            try
            {
                Directory.Delete(path, false);
            }
            catch (Exception error)
            {
                Nokia.Delta.Diagnostics.Tracer<DeltaCrashFilesManager>.WriteWarning(error, "An error occured while deleting directory: " + path);
            }
        }
    }
    #endregion

    #region Interfaces
    internal interface IDeltaFactory
    {
        IProductInformation CreateDeltaIsiInformation(Connection deltaIsiConnectivity);
        Nokia.Delta.CrashFiles.CrashFiles CreateDeltaCrashFiles(Connection deltaIsiConnectivity);
    }

    internal interface ISystemHelper
    {
        void CreateDirectory(String path);
        void RemoveDirectory(String path);
    }
    #endregion
    #endregion
}
