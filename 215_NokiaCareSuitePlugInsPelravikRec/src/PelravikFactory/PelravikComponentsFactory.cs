using FuseLib;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Connectivity.FuseAdaptation;
using Nokia.Pelravik.Uefi.PhoneInfoApp;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery.PelravikFactory
{
    /// <summary>
    /// Creates the Pelravik components of the recovery: those of the refurbish plug-in and the two
    /// of its own.
    /// </summary>
    internal sealed class PelravikComponentsFactory : PelravikRefurbish.PelravikComponentsFactory, IPelravikComponentsFactory
    {
        public IPelravikFuseConnection CreateFuseConnectionComponent(DtlConnection dtlConnection)
        {
            return PelravikFuseConnection.CreateInstance(dtlConnection);
        }

        public IPelravikPhoneInfoApp CreatePhoneInfoAppComponent(IPelravikConnection pelravikConnection)
        {
            return PelravikPhoneInfoApp.CreateInstance(pelravikConnection);
        }
    }
}
