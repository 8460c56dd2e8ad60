using Nokia.FiRe.Repository;

namespace Nokia.CareSuite.FiRe.FiReIntegration
{
    /// <summary>
    /// Converts the application's FiRe configuration into FiRe SDK objects.
    /// </summary>
    public interface IFiReConverter
    {
        /// <summary>
        /// Converts a string into a FiRe SDK AuthenticationMethod.
        /// </summary>
        /// <param name="authenticationType">The string to convert.</param>
        /// <returns>The authentication method.</returns>
        AuthenticationMethod ToAuthenticationMethod(string authenticationType);

        /// <summary>
        /// Converts the given configuration into FiRe SDK server access properties.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns>The server access properties.</returns>
        ServerAccessProperties ToServerAccessProperties(FiReManagerConfiguration configuration);
    }
}
