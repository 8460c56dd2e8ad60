/*
 * The API status codes a heartbeat can report; any other code cast to this type matches no named
 * member.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    internal enum HeartbeatStatusCode
    {
        OK = ApiStatusCodes.OK,
        PasswordExpiring = ApiStatusCodes.PasswordExpiring,
        InvalidPassword = ApiStatusCodes.InvalidPassword,
        DefaultPassword = ApiStatusCodes.DefaultPassword,
        PasswordExpired = ApiStatusCodes.PasswordExpired,
    }
}
