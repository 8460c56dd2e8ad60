namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    /// <summary>
    /// Kinds of user action the model can request during refurbish.
    /// </summary>
    internal enum RefurbishActionRequest
    {
        /// <summary>
        /// The package's hardware can't be checked against the phone (its product code differs):
        /// the user confirms that it fits.
        /// </summary>
        WrongHardwareWarning
    }
}
