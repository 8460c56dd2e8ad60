namespace Nokia.CareSuite.PlugIns.DeltaRecovery.DeltaFactory
{
    using Nokia.Delta.Gemini.EmergencyDownload;

    /// <summary>Delta factory.</summary>
    internal class DeltaComponentsFactory : IDeltaComponentsFactory
    {
        /// <summary>Creates the delta flash.</summary>
        /// <returns>Emergency download instance</returns>
        public IEmergencyDownload CreateDeltaFlash()
        {
            // Every call returns a new instance from the library's factory, and the caller owns
            // it.
            return EmergencyDownload.CreateInstance();
        }
    }
}
