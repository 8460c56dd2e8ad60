/*
 * The general error dialog, exported through WindowExport so that it gets the GeneralException
 * view model (the exception of the IApplicationExceptionContext) as its data context.
 */
using System.ComponentModel.Composition;
using System.Windows;

namespace FuseUINext
{
    /// <summary>
    /// Interaction logic for GeneralExceptionDialog.xaml
    /// </summary>
    [WindowExport(typeof(GeneralExceptionDialog), "GeneralException")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class GeneralExceptionDialog : Window
    {
        public GeneralExceptionDialog()
        {
            InitializeComponent();
        }
    }
}
