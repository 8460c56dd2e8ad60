/*
 * Code-behind whose constructor only calls InitializeComponent to load the page's XAML.
 */
namespace FuseUINext.Views.AddConnectionWizard
{
    public partial class FinishPage
    {
        public FinishPage()
        {
            InitializeComponent();
        }
    }
}
