namespace Nokia.CareSuite.PlugIns.GammaRefurbish.RefurbishDialog
{
    using System;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.DataPackageAccess;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.FiReReporting;

    /// <summary>
    /// Reads the phone's details and the package's version into the report of a refurbish.
    /// </summary>
    internal class ReportDataProvider
    {
        private readonly IGammaIsi gamma;
        private readonly DataPackageInfo dataPackage;
        private readonly IGammaComponentsFactory gammaComponentsFactory;

        public ReportDataProvider(IGammaIsi gamma, DataPackageInfo dataPackage, IGammaComponentsFactory gammaComponentsFactory)
        {
            this.gamma = gamma;
            this.dataPackage = dataPackage;
            this.gammaComponentsFactory = gammaComponentsFactory;
        }

        /// <summary>
        /// Fills in the phone's details; a value that can't be read stays empty (the IMEI is then
        /// "Unknown"), and the firmware grading compares the phone's version with the package's.
        /// </summary>
        public void FillInReportData(ReportData reportData)
        {
            reportData.NewFirmwareVersion = this.dataPackage.SoftwareVersion;
            reportData.ProductType = this.dataPackage.ProductType;
            try
            {
                var info = this.gammaComponentsFactory.CreateGammaInfo(this.gamma.GetIsiConnectivity());
                info.Initialize();
                reportData.Imei = TryReadValue(info.ReadImei);
                reportData.OldFirmwareVersion = TryReadValue(info.ReadParsedSwVersion);
                reportData.HardwareId = TryReadValue(info.ReadHwId);
                reportData.ProductCode = TryReadValue(info.ReadProductCode);
            }
            catch (Exception exception)
            {
                Tracer<RefurbishDialogModel>.WriteError(exception);
            }

            if (string.IsNullOrEmpty(reportData.Imei))
            {
                reportData.Imei = "Unknown";
            }

            reportData.FirmwareGrading = GetFirmwareGrading(reportData.OldFirmwareVersion, reportData.NewFirmwareVersion);
        }

        private static FirmwareGrading GetFirmwareGrading(string oldSoftwareVersion, string newSoftwareVersion)
        {
            if (string.IsNullOrEmpty(oldSoftwareVersion) || string.IsNullOrEmpty(newSoftwareVersion))
            {
                return FirmwareGrading.Unknown;
            }

            switch (DataPackageUtility.CompareSoftwareVersions(oldSoftwareVersion, newSoftwareVersion))
            {
                case SoftwareVersionCompareResult.FirstVersionIsGreater:
                    return FirmwareGrading.Downgrade;
                case SoftwareVersionCompareResult.SecondVersionIsGreater:
                    return FirmwareGrading.Upgrade;
                case SoftwareVersionCompareResult.VersionsAreEqual:
                    return FirmwareGrading.SameVersion;
                default:
                    return FirmwareGrading.Unknown;
            }
        }

        private static string TryReadValue(Func<string> read)
        {
            try
            {
                return read();
            }
            catch (Exception exception)
            {
                Tracer<RefurbishDialogModel>.WriteWarning(exception);
                return string.Empty;
            }
        }
    }
}
