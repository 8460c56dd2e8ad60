namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Loop control of the charging worker: it runs while started and below the number of runs.
    /// </summary>
    public class ThreadController : IThreadControl
    {
        public int TotalAmountOfRuns { get; set; }

        public int Counter { get; set; }

        public bool Started { get; set; }

        public int SleepTime { get; set; }

        public bool Validate()
        {
            return this.Started && this.Counter < this.TotalAmountOfRuns;
        }
    }
}
