/*
 * Keys naming the properties a user group can carry, mostly URLs plus one access setting.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.Internals
{
    internal enum UserGroupProperty
    {
        ReleaseNotesUrl,
        ServiceBreakNotificationUrl,
        NolAccessEnabled,
        RedirectUrl,
        RepositoryUrl,
        SupplyChainUrl,
    }
}
