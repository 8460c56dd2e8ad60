/*
 * Holds a default user group together with the sequence of all user groups, both fixed at
 * construction.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.Internals
{
    using System.Collections.Generic;
    using System.Linq;

    internal class UserGroupsInformation
    {
        /// <summary>
        /// A shared instance with a null default group and an empty sequence, for when no groups
        /// are known.
        /// </summary>
        public static readonly UserGroupsInformation Empty = new UserGroupsInformation(null, Enumerable.Empty<UserGroup>());

        private readonly IEnumerable<UserGroup> userGroups;
        private readonly UserGroup defaultUserGroup;

        public UserGroupsInformation(UserGroup defaultUserGroup, IEnumerable<UserGroup> userGroups)
        {
            this.defaultUserGroup = defaultUserGroup;
            this.userGroups = userGroups;
        }

        public UserGroup DefaultUserGroup { get { return defaultUserGroup; } }

        public IEnumerable<UserGroup> UserGroups { get { return userGroups; } }
    }
}
