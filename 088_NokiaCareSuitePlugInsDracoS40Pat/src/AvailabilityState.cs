namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    /// <summary>
    /// AvailabilityState enum defines state types in accordance
    /// with Pattern Test availability.
    /// </summary>
    internal enum AvailabilityState
    {
        /// <summary>
        /// Pattern Test feature is available
        /// </summary>
        Ok, 
        
        /// <summary>
        /// Pattern Test feature is not available because of test or local state 
        /// </summary>
        TestOrLocal, 
        
        /// <summary>
        /// Pattern Test feature is not available because of test state 
        /// </summary>
        Test
    }
}
