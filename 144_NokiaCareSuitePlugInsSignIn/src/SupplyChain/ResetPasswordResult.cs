/*
 * Possible outcomes of a password reset, valued by the matching API status codes so a raw code
 * casts directly.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    internal enum ResetPasswordResult
    {
        OK = ApiStatusCodes.OK,
        InvalidUserName = ApiStatusCodes.InvalidUserName,
        UserNotExternal = ApiStatusCodes.UserNotExternal,
    }
}
