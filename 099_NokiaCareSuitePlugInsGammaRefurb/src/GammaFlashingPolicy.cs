namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    /// <summary>
    /// Defines how the Gamma library is used: whether the package's hardware IDs are checked
    /// against the phone, and whether the files are flashed to the partitions that the package
    /// names (else by their file types).
    /// </summary>
    public class GammaFlashingPolicy
    {
        public GammaFlashingPolicy(bool checkHardwareIds, bool usePartitionNames)
        {
            this.CheckHardwareIds = checkHardwareIds;
            this.UsePartitionNames = usePartitionNames;
        }

        public bool CheckHardwareIds { get; private set; }

        public bool UsePartitionNames { get; private set; }
    }
}
