/*
 * Holds the two flashing options a product code change view chooses at construction; both are set
 * only by the constructor and cannot be changed from outside afterwards.
 */
namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange
{
    public class GammaFlashingPolicy
    {
        public GammaFlashingPolicy(bool checkHardwareIds, bool usePartitionNames)
        {
            CheckHardwareIds = checkHardwareIds;
            UsePartitionNames = usePartitionNames;
        }

        public bool CheckHardwareIds { get; private set; }

        public bool UsePartitionNames { get; private set; }
    }
}
