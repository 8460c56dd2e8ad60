/*
 * Turns sign-in settings into a UserCredential by copying the access channel's fields into a
 * ServerConfiguration and pairing it with the stored user name and password.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.SignIn
{
    using System;
    using Nokia.Api.Credentials;
    using Nokia.CareSuite.FiRe;
    using Nokia.FiRe.Repository;

    /// <summary>
    /// Extends <see cref="FiReManagerConfiguration"/>
    /// with ToUserCredential method.
    /// </summary>
    public static class FiReManagerConfigurationExtensions
    {
        /// <summary>
        /// Converts current object to <see cref="UserCredential"/> type.
        /// </summary>
        /// <returns><see cref="UserCredential"/> object.</returns>
        public static UserCredential ToUserCredential(this FiReManagerConfiguration @this)
        {
            var channel = @this.AccessChannel;
            AuthenticationMethod authenticationMethod;
            // Falls back to the enum's default value when authentication is off or when
            // AuthenticationType does not match a member; this overload is case-sensitive, so a
            // name in a different case also falls back.
            if (!channel.IsAuthenticationRequired || !Enum.TryParse(channel.AuthenticationType, out authenticationMethod))
            {
                authenticationMethod = default(AuthenticationMethod);
            }
            // Release notes always get an empty URL, and a null service break URL becomes empty,
            // so neither field is null.
            var configuration = new ServerConfiguration
                                    {
                                        Name = channel.Name,
                                        AuthenticationMethod = authenticationMethod,
                                        AuthenticationRequired = channel.IsAuthenticationRequired,
                                        AuthenticationUrl = channel.AuthenticationUrl,
                                        RepositoryUrl = channel.RepositoryUrl,
                                        ReleaseNotesUrl = string.Empty,
                                        ServiceBreakNotificationUrl = channel.ServiceBreakNotificationUrl ?? string.Empty
                                    };

            return new UserCredential(@this.Credential.UserName, @this.Credential.Password, configuration);
        }
    }
}
