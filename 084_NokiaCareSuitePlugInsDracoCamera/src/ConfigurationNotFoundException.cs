using System;

namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration
{
    /// <summary>
    /// No DCC file for the camera's configuration was found or could be read.
    /// </summary>
    [Serializable]
    internal class ConfigurationNotFoundException : Exception
    {
        public ConfigurationNotFoundException(string message)
            : base(message)
        {
        }
    }
}
