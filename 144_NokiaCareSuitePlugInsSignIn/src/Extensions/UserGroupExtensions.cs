/*
 * Maps a UserGroup and its property collection onto the two repository connection types,
 * ServerConfiguration and FiReAccessChannel. Both read the repository and service-break URLs from
 * the same properties, but they choose the authentication method by different rules.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.Extensions
{
    using System;

    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.PlugIns.SignIn.Internals;
    using Nokia.FiRe.Repository;

    internal static class UserGroupExtensions
    {
        public static ServerConfiguration ToServerConfiguration(this UserGroup userGroup)
        {
            string releaseNotesUrl = userGroup.PropertyCollection[UserGroupProperty.ReleaseNotesUrl];
            string redirectUrl = userGroup.PropertyCollection[UserGroupProperty.RedirectUrl];

            // Only the exact text "1" enables this; values such as "true" or "yes" leave it false.
            bool nolAccessEnabled = userGroup.PropertyCollection[UserGroupProperty.NolAccessEnabled].Equals("1", StringComparison.InvariantCultureIgnoreCase);

            // Examples: no authentication required gives None. Required with NolAccessEnabled set
            // to "1" gives Certificate. Required otherwise gives CaseActivation.
            var authenticationMethod =
                !userGroup.AuthenticationRequired
                ? AuthenticationMethod.None
                : (nolAccessEnabled ? AuthenticationMethod.Nol : AuthenticationMethod.WebSso);

            // An empty release-notes property is stored as null, while the other URL properties
            // are copied as they are.
            ServerConfiguration serverConfiguration = new ServerConfiguration
            {
                Name = userGroup.Name,
                AuthenticationUrl = userGroup.AuthenticationUrl,
                AuthenticationRequired = userGroup.AuthenticationRequired,
                ReleaseNotesUrl = string.IsNullOrEmpty(releaseNotesUrl) ? null : releaseNotesUrl,
                RepositoryUrl = userGroup.PropertyCollection[UserGroupProperty.RepositoryUrl],
                ServiceBreakNotificationUrl = userGroup.PropertyCollection[UserGroupProperty.ServiceBreakNotificationUrl],
                AuthenticationMethod = authenticationMethod
            };

            // RedirectUrl is added to Properties only when it has text, so its absence means no
            // redirect.
            if (!string.IsNullOrEmpty(redirectUrl))
            {
                serverConfiguration.Properties.Add("RedirectUrl", redirectUrl);
            }

            return serverConfiguration;
        }

        public static FiReAccessChannel ToFiReAccessChannel(this UserGroup userGroup)
        {
            // This channel never uses CaseActivation: it is Certificate when authentication is
            // required and an empty method string otherwise.
            var authenticationMethod = userGroup.AuthenticationRequired ? AuthenticationMethod.Nol.ToString() : string.Empty;

            return new FiReAccessChannel(
                userGroup.Name,
                userGroup.AuthenticationUrl,
               string.Empty,
                userGroup.PropertyCollection[UserGroupProperty.RepositoryUrl],
                userGroup.PropertyCollection[UserGroupProperty.ServiceBreakNotificationUrl],
                authenticationMethod,
                userGroup.AuthenticationRequired);
        }
    }
}
