/*
 * Stores run settings as plain properties; Validate allows another run only while Started is true
 * and Counter is below TotalAmountOfRuns (4 of 5: yes; 5 of 5: no).
 */
namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public class ThreadController : IThreadControl
    {
        public int TotalAmountOfRuns { get; set; }
        public int Counter { get; set; }
        public bool Started { get; set; }
        public int SleepTime { get; set; }

        public bool Validate()
        {
            if (Started && Counter < TotalAmountOfRuns)
            {
                return true;
            }
            return false;
        }
    }
}
