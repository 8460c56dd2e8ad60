    namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    /// <summary>
    /// Application launcher application family type
    /// </summary>
    public enum ApplicationFamily
    {
        /// <summary>
        /// NCS application
        /// </summary>
        NokiaCareSuite = 0,

        /// <summary>
        /// External application
        /// </summary>
        External = 1,
    }
}
