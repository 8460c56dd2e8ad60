using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.PlugIns.DataPackageDownload;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    /// <summary>
    /// What the online data packages dialog takes from the recovery plug-in.
    /// </summary>
    internal interface IPelravikRecoveryOnlineDialogProvider
    {
        IDataPackageDownload GetDataPackageDownload();

        IFiReManager GetFiReManager();

        string GetCurrentProductType();
    }
}
