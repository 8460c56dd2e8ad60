using FuseLib;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Connectivity.FuseAdaptation;
using Nokia.Pelravik.Uefi.PhoneInfoApp;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery.PelravikFactory
{
    /// <summary>
    /// The refurbish plug-in's Pelravik components, with the connection over a Fuse DTL connection
    /// and the phone info app that the recovery of a phone without a working system needs.
    /// </summary>
    internal interface IPelravikComponentsFactory : PelravikRefurbish.IPelravikComponentsFactory
    {
        IPelravikFuseConnection CreateFuseConnectionComponent(DtlConnection dtlConnection);

        IPelravikPhoneInfoApp CreatePhoneInfoAppComponent(IPelravikConnection pelravikConnection);
    }
}
