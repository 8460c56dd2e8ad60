using Nokia.RD;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiSelftest
{
    /// <summary>
    /// Class for holding selftest information.
    /// </summary>
    public class SelfTestInfo
    {
        /// <summary>
        /// Id. Can only be set at creation.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Name. Can only be set at creation.
        /// </summary>
        public string Name { get; private set; }
        
        /// <summary>
        /// Result. Pass, Fail, etc.
        /// </summary>
        public string Result { get; set; }
        
        /// <summary>
        /// Short description of the selftest result. E.g. passing wasn't achieved because ... ".
        /// </summary>
        public string ResultHelp { get; set; }
        
        /// <summary>
        /// Is it recommended to run this test? Can later be used to suggest tests to run which are not.
        /// </summary>
        public string Recommended { get; set; }
        
        /// <summary>
        /// Method how this test is done. E.g. ISI Ping with 10 sec timeout
        /// </summary>
        public string TestMethod { get; set; }
        
        /// <summary>
        /// Purpose. Can be used for tooltip as well.
        /// </summary>
        public string TestPurpose { get; set; }

        /// <summary>
        /// Should this test be executed at this time or later?
        /// </summary>
        public bool ShouldExecuteNow { get; set; }

        /// <summary>
        /// Constructor when less info is available than normal.
        /// </summary>
        /// <param name="id">Unique id.</param>
        /// <param name="name">Name of the test.</param>
        public SelfTestInfo(int id, string name)
        {
            Id = id;
            Name = name;
            Result = string.Empty;
            ResultHelp = string.Empty;
        }
        
        /// <summary>
        /// Constructor for when all (or nearly all) information is available. Can still set the rest if needed later.
        /// </summary>
        /// <param name="id">Unique id.</param>
        /// <param name="name">Name of the test.</param>
        /// <param name="resultHelp">Result help. Provides hints and descriptions on the test result. E.g. Why didn't it pass",</param>
        /// <param name="recommended">Recommended. E.g. "Yes - it's important to gather information about messaging reliability.</param>
        /// <param name="testMethod">Test method of the test. E.g. "Test is done with ISI Ping. Timeout is 10 secs.</param>
        /// <param name="testPurpose">Test purpose. E.g. "Observes the transmission bandwidth of the messaging service."</param>
        public SelfTestInfo(int id, string name, string resultHelp, string recommended, string testMethod, string testPurpose)
        {
            Id = id;
            Name = name;
            Result = string.Empty;
            ResultHelp = resultHelp;
            Recommended = recommended;
            TestMethod = testMethod;
            TestPurpose = testPurpose;
        }
        
    }
}
