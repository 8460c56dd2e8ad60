/*
 * Possible outcomes of a password change, valued by API status codes so a raw code casts directly;
 * InvalidOldPassword uses the API's invalid-password code.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    internal enum SetPasswordResult
    {
        OK = ApiStatusCodes.OK,
        InvalidUserName = ApiStatusCodes.InvalidUserName,
        UserNotExternal = ApiStatusCodes.UserNotExternal,
        InvalidOldPassword = ApiStatusCodes.InvalidPassword,
        PasswordLocked = ApiStatusCodes.PasswordLocked,
        PasswordTooWeak = ApiStatusCodes.PasswordTooWeak,
        OnOfThreeLastPasswords = ApiStatusCodes.OnOfThreeLastPasswords,
        PasswordNotAllowed = ApiStatusCodes.PasswordNotAllowed,
    }
}
