/*
 * Thrown when an update's installation packet could not be downloaded; the message tells the user
 * what to check and the inner exception holds the cause.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService
{
    using System;

    [Serializable]
    public class PacketDownloadException : Exception
    {
        public PacketDownloadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
