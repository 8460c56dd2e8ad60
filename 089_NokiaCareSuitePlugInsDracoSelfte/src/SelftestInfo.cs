using System;

namespace Nokia.CareSuite.PlugIns.DracoSelftest
{
    /// <summary>
    /// Holds one device self-test as listed, selected and run; the same instance carries its result
    /// back to the view.
    /// </summary>
    public class SelftestInfo
    {
        /// <summary>
        /// Leaves FriendlyName, Recommended, TestMethod and TestPurpose null; only Result and
        /// ResultHelp start as empty strings.
        /// </summary>
        public SelftestInfo(int id, string name)
        {
            this.Id = id;
            this.Name = name;
            this.Result = String.Empty;
            this.ResultHelp = String.Empty;
        }

        /// <summary>
        /// Result always starts empty here, since a freshly read test has not been run yet.
        /// </summary>
        public SelftestInfo(int id, string name, string friendlyName, string resultHelp, string recommended, string testMethod, string testPurpose)
        {
            this.Id = id;
            this.Name = name;
            this.FriendlyName = friendlyName;
            this.Result = String.Empty;
            this.ResultHelp = resultHelp;
            this.Recommended = recommended;
            this.TestMethod = testMethod;
            this.TestPurpose = testPurpose;
        }

        /// <summary>
        /// Id of Test
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Name of test 
        /// </summary>
        public String Name { get; internal set; }

        /// <summary>
        /// Friendly to user name of the test
        /// </summary>
        public String FriendlyName { get; internal set; }

        /// <summary>
        /// Result string of test. Help column shows the string 
        /// when test does not pass.
        /// </summary>
        public String Result { get; set; }

        /// <summary>
        /// Result Help Info for this test
        /// </summary>
        public String ResultHelp { get; set; }

        /// <summary>
        /// Additional recommended action for user to take when this
        /// test fails
        /// </summary>
        public String Recommended { get; set; }

        /// <summary>
        /// Description of how exaclty the test is performer
        /// </summary>
        public String TestMethod { get; set; }

        /// <summary>
        /// Description of test.
        /// </summary>
        public String TestPurpose { get; set; }

        /// <summary>
        /// Set per test to mark it for the next run; the constructors leave it false.
        /// </summary>
        public Boolean ShouldExecuteNow { get; set; }
    }
}
