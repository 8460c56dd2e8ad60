/*
 * Runs the memory card test and supports activation through IActivatable.
 */
namespace Nokia.CareSuite.PlugIns.DracoMemoryCardTest
{
    public interface IDracoMemoryCardTestModel : IActivatable
    {
        string RunMemoryCardTest();
    }
}
