namespace Nokia.CareSuite.PlugIns.GammaRecovery
{
    /// <summary>
    /// Defines how we should use Gamma library.
    /// </summary>
    public class GammaFlashingPolicy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GammaFlashingPolicy"/> class.
        /// </summary>
        /// <param name="checkHardwareIds">Use hardware IDs to verify the software.</param>
        /// <param name="usePartitionNames">Specify partitions that need to be flashed.</param>
        public GammaFlashingPolicy(bool checkHardwareIds, bool usePartitionNames)
        {
            // The two flags are independent, so four combinations are possible, but the views only
            // ever construct three of them. Both values are fixed at construction and cannot be
            // changed later.
            this.CheckHardwareIds = checkHardwareIds;
            this.UsePartitionNames = usePartitionNames;
        }

        /// <summary>
        /// Gets a value indicating whether hardware IDs should be used to verify the software.
        /// </summary>
        public bool CheckHardwareIds
        {
            // The setter is private, so after construction a policy never changes. To switch
            // behaviour, a caller has to assign a new instance.
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether partitions that should be flashed are set.
        /// </summary>
        public bool UsePartitionNames
        {
            get;
            private set;
        }
    }
}
