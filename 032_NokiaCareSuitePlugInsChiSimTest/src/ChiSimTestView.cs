/*
 * Hosts the SIM test panel inside the plug-in area. The constructor builds the controls, wires the
 * read button, and then creates the presenter over a model built from the given test connection.
 * Activation and deactivation pass straight to the presenter. The presenter changes the screen
 * only through the setters here, and each setter writes one control property.
 */
namespace Nokia.CareSuite.PlugIns.ChiSimTest
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Forms;
	using Fuse;
	using Nokia.CareSuite.ProductAdaptation;
	using Nokia.CareSuite.Reporting.ActionReporting;
	using Nokia.CareSuite.UI.Controls;
	using Nokia.RD.PlugIn.Attributes;
	using Chi.Product.Sim;

	[PlugIn]
	[Feature("SIM Test", typeof(Properties.Resources), "Feature_DisplayName", "ChiSimTestIcon")]
	[ExcludeFromCodeCoverage]
	[FeatureImplementation("CHI")]
	public sealed partial class ChiSimTestView : PlugInArea, IActivatable, IChiSimTestView
	{
		private readonly ChiSimTestPresenter presenter;

		[CLSCompliant(false)]
		public ChiSimTestView(IChiTest chiTest, IActionReporting actionReporting)
		{
			InitializeComponent();
			AttachEvents();
			// The presenter's constructor already calls the setters below to clear and localize
			// the controls, so InitializeComponent must run before this line.
			this.presenter = new ChiSimTestPresenter(this, new ChiSimTestModel(chiTest, actionReporting));
		}

		void IActivatable.Activate()
		{
			this.presenter.Activate();
		}

		void IActivatable.Deactivate()
		{
			this.presenter.Deactivate();
		}

		public void SetSimVisible(bool visible)
		{
			this.panelSim.Visible = visible;
		}

		public void SetWarningVisible(bool visible)
		{
			this.plugInOverview1.WarningVisible = visible;
		}

		public void SetWarningText(string text)
		{
			this.plugInOverview1.NoteText = text;
		}

		public void SetPlugInName(string name)
		{
			this.PlugInName = name;
		}

		public void SetOverviewText(string text)
		{
			this.plugInOverview1.OverviewText = text;
		}

		public void SetHeaderText(string text)
		{
			this.plugInOverview1.Header.Text = text;
		}

		public void SetSimTestStatus(string status)
		{
			this.labelCardTestStatus.Text = status;
		}

		public void SetSimPresenceStatus(string status)
		{
			this.labelCardPresenceStatus.Text = status;
		}

		public void SetReadButtonText(string text)
		{
			this.buttonRead.Text = text;
		}

		private void AttachEvents()
		{
			// The handler reads the presenter field only when the button is clicked, after
			// construction has finished, so attaching it before the field is set causes no
			// problem.
			this.buttonRead.Click += (sender, args) =>
				{
					this.presenter.ReadSimStatus();
				};
		}

		protected override void Dispose(bool disposing)
		{
			// Owned components are disposed only on an explicit dispose and only if the container
			// was created.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
