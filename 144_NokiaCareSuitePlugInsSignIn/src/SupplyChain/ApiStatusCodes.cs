/*
 * Numeric status codes returned by the supply-chain API, running in steps of ten from 10 to 120.
 * The result enums in this namespace take their member values from these constants, so a raw code
 * can be cast straight to them.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    internal static class ApiStatusCodes
    {
        public const int OK = 10;
        public const int PasswordExpiring = 20;
        public const int InvalidUserName = 30;
        public const int InvalidPassword = 40;
        public const int UserNotExternal = 50;
        public const int InvalidParameters = 60;
        public const int PasswordLocked = 70;
        public const int PasswordTooWeak = 80;
        public const int DefaultPassword = 90;
        public const int PasswordExpired = 100;
        public const int PasswordNotAllowed = 110;
        public const int OnOfThreeLastPasswords = 120;
    }
}
