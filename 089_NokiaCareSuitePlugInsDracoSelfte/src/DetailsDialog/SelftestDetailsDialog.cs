using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.DracoSelftest.DetailsDialog
{
    /// <summary>
    /// Dialog to view details of a test item
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class SelftestDetailsDialog : UI.Controls.CareSuiteForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SelftestDetailsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor with initialization
        /// </summary>
        /// <param name="testName">Test Name</param>
        /// <param name="testId">Test Id</param>
        /// <param name="result">Result</param>
        /// <param name="resultHelp">Result help</param>
        /// <param name="purpose">Test purpose</param>
        /// <param name="method">Test method</param>
        /// <param name="recommended">Recommended action</param>
        public SelftestDetailsDialog(string testName, string testId, string result, string resultHelp, string purpose, string method, string recommended)
        {
            InitializeComponent();
            // The form's Name is set to the test name, so each dialog instance is named after the
            // test it shows rather than after the designer default.
            Name = testName;
            // All fields go into read-only text boxes; a null argument leaves that box empty.
            this.textTestName.Text = testName;
            this.textTestId.Text = testId;
            this.textResult.Text = result;
            this.textResultHelp.Text = resultHelp;
            this.textPurpose.Text = purpose;
            this.textMethod.Text = method;
            this.textRecommended.Text = recommended;
        }

        /// <summary>
        /// Wired to the Close button's Click event in the designer.
        /// </summary>
        private void ButtonCloseClick(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
