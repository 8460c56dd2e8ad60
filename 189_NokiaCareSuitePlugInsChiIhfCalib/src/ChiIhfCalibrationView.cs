/*
 * Windows Forms view for the loudspeaker calibration plug-in. It builds a presenter over a model
 * that wraps the supplied chi test, and passes activation and the button click on to that
 * presenter. The presenter calls back through the setters to update the overview texts, note,
 * status label, progress bar and button. Most setters may be called from any thread: they re-enter
 * themselves through Invoke, so the controls are only touched on the thread that owns them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.ChiIhfCalibration.Properties;
using Nokia.CareSuite.UI;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ChiIhfCalibration
{
    [ExcludeFromCodeCoverage]
    [PlugIn]
    [FeatureImplementation("CHI")]
    [Feature( "IHF Calibration", typeof( Resources ), "Feature_DisplayName", "IhfCalibrationIcon" )]
    public partial class ChiIhfCalibrationView : PlugInArea, IActivatable,IChiIhfCalibrationView
    {
        #region Fields (1)

        /// <summary>
        /// Created once in the constructor with this view and a new model; every activation and
        /// user action goes through it.
        /// </summary>
        private readonly ChiIhfCalibrationPresenter presenter;

        #endregion Fields

        #region Constructors (1)

        [CLSCompliant( false )]public ChiIhfCalibrationView( Nokia.CareSuite.ProductAdaptation.IChiTest chiTest )
        {
            // Controls must exist before AttachEvents subscribes to button1 and before the
            // presenter can call back into the setters.
            InitializeComponent();
            PlugInName = Resources.Feature_DisplayName;
            presenter = new ChiIhfCalibrationPresenter( this, new ChiIhfCalibrationModel(chiTest) );
            AttachEvents();

        }

        #endregion Constructors

        #region Methods (13)

        // Public Methods (11) 

        public void Activate()
        {
            presenter.Activate();
        }

        public void Deactivate()
        {
            presenter.Deactivate();
        }

        public void SetWarningVisible( bool visible )
        {
            if (plugInOverview1.InvokeRequired)
			{
				// Invoke is synchronous: the caller waits while the UI thread runs this same
				// method, where InvokeRequired is false and the else branch applies the value.
				plugInOverview1.Invoke(new MethodInvoker(() => SetWarningVisible(visible)));
			}
			else
			{
				plugInOverview1.WarningVisible = visible;
			}
        }

        public void SetPlugInName( string name )
        {
            PlugInName = name;
        }

        public void SetOverviewText( string text )
        {
            if (plugInOverview1.InvokeRequired)
			{
				plugInOverview1.Invoke(new MethodInvoker(() => SetOverviewText(text)));
			}
			else
			{
				plugInOverview1.OverviewText = text;
			}
        }

        public void SetHeaderText( string text )
        {
            if (plugInOverview1.InvokeRequired)
			{
				plugInOverview1.Invoke(new MethodInvoker(() => SetHeaderText(text)));
			}
			else
			{
				plugInOverview1.Header.Text = text;
			}
        }

        public void SetWarningText( string text )
        {
            if (plugInOverview1.InvokeRequired)
			{
				plugInOverview1.Invoke(new MethodInvoker(() => SetWarningText(text)));
			}
			else
			{
				// Shares NoteText with SetErrorMessage, so whichever of the two runs last decides
				// the note shown.
				plugInOverview1.NoteText = text;
			}
        }

        public void SetErrorMessage( string errorMessage )
        {
            if (plugInOverview1.InvokeRequired)
			{
				plugInOverview1.Invoke(new MethodInvoker(() => SetErrorMessage(errorMessage)));
			}
			else
			{
				plugInOverview1.NoteText = errorMessage;
			}
        }

        public void SetStatusMessage( string message )
        {
            // Checks the view itself rather than plugInOverview1, since both belong to the same UI
            // thread. The return stops the label being set on the calling thread after the
            // marshalled call.
            if (InvokeRequired)
	        {
		        Invoke(new MethodInvoker(() => SetStatusMessage(message))); 
                return;
	        }
            labelStatus.Text = message;
        }

        public void RunProgressBar( bool run )
        {
            if (this.InvokeRequired)
	        {
		        Invoke(new MethodInvoker(() => RunProgressBar(run))); 
                return;
	        }
            // Marquee animates without needing a value while calibration runs; Continuous is the
            // idle style set in the designer.
            progressBar1.Style = run ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
        }

        public void EnableControls( bool enable )
        {
            if (plugInOverview1.InvokeRequired)
	        {
		        plugInOverview1.Invoke(new MethodInvoker(() => EnableControls(enable)));
                    return;
	        }
            button1.Enabled = enable;
        }

        // Private Methods (2) 

        private void AttachEvents()
        {
            button1.Click += ( sender, args ) => presenter.Calibrate();
        }

        #endregion Methods
    }
}
