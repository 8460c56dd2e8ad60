namespace Nokia.Marvin.Utilities.Exceptions
{
    /// <summary>
    /// This namespace holds the exceptions of the Marvin utilities. The device exceptions that
    /// its users throw (BraretixDeviceException, BraretixDeviceAuthenticationException) belong to
    /// Nokia.Braretix.Connectivity.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
