/*
 * Holds one selftest's ID, name and descriptive texts, its latest result text, and whether it is
 * picked for the next run.
 */
namespace Nokia.CareSuite.PlugIns.PapiSelftest
{
    public class SelftestInfo
    {
        /// <summary>
        /// Sets Result and ResultHelp to empty strings and leaves Recommended, TestMethod and
        /// TestPurpose null.
        /// </summary>
        public SelftestInfo(int id, string name)
        {
            Id = id;
            Name = name;
            Result = string.Empty;
            ResultHelp = string.Empty;
        }

        public SelftestInfo(int id, string name, string resultHelp, string recommended, string testMethod
            , string testPurpose)
        {
            Id = id;
            Name = name;
            Result = string.Empty;
            ResultHelp = resultHelp;

            Recommended = recommended;
            TestMethod = testMethod;
            TestPurpose = testPurpose;
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        public string Result { get; set; }

        public string ResultHelp { get; set; }

        public string Recommended { get; set; }

        public string TestMethod { get; set; }

        public string TestPurpose { get; set; }

        /// <summary>
        /// The caller sets this to pick tests for RunTests; the run clears it only for tests that
        /// finish without an exception.
        /// </summary>
        public bool ShouldExecuteNow { get; set; }
    }
}
