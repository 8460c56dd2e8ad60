/*
 * Handler for a kind of user group: CanHandle tells whether it applies to a group,
 * HandleGroupChanged reacts to a group change, and HandleAuthenticationAsync turns credentials
 * into Fire authentication data.
 */
using System.Net;
using System.Threading.Tasks;
using Nokia.CareSuite.PlugIns.SignIn.Fire;
using Nokia.CareSuite.PlugIns.SignIn.Internals;

namespace Nokia.CareSuite.PlugIns.SignIn.UserGroupHandlers
{
    internal interface IUserGroupHandler
    {
        bool CanHandle(UserGroup userGroup);

        void HandleGroupChanged(UserGroup userGroup);

        Task<FireAuthenticationData> HandleAuthenticationAsync(NetworkCredential credentials, UserGroup userGroup);
    }
}
