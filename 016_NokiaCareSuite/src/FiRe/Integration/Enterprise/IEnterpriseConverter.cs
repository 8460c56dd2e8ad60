using Nokia.Enterprise.Repository;

namespace Nokia.CareSuite.FiRe.Integration.Enterprise
{
    /// <summary>
    /// Converts the application's FiRe configuration into Enterprise SDK objects.
    /// </summary>
    public interface IEnterpriseConverter
    {
        /// <summary>
        /// Converts a string into an Enterprise AuthenticationMethod.
        /// </summary>
        /// <param name="authenticationType">The string to convert.</param>
        /// <returns>The authentication method.</returns>
        AuthenticationMethod ToAuthenticationMethod(string authenticationType);

        /// <summary>
        /// Converts the given configuration into Enterprise SDK server access properties.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns>The server access properties.</returns>
        ServerAccessProperties ToServerAccessProperties(FiReManagerConfiguration configuration);
    }
}
