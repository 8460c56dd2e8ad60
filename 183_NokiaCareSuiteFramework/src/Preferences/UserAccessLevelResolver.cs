using System.Security.Principal;

namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// Resolves the current user's access level.
    /// </summary>
    public sealed class UserAccessLevelResolver
    {
        /// <summary>
        /// Gets the current user's (the one running the process) access level.
        /// </summary>
        /// <returns>Current user access level.</returns>
        public UserAccessLevel GetUserAccessLevel()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                return UserAccessLevel.Administrator;
            }

            if (principal.IsInRole(WindowsBuiltInRole.PowerUser))
            {
                return UserAccessLevel.PowerUser;
            }

            return UserAccessLevel.User;
        }
    }
}
