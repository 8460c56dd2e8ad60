/*
 * A WinForms plug-in area that builds its controls, creates the model and presenter from the
 * injected IChiTest and IActionReporting, and implements the view interface as thin setters over
 * the controls. Activate and Deactivate calls from the host pass straight to the presenter. A
 * click on the Read button calls presenter.ReadSimStatus.
 */
namespace Nokia.CareSuite.PlugIns.ChiDualSimTest
{
	using System;

	using Nokia.CareSuite.ProductAdaptation;
	using Nokia.CareSuite.Reporting.ActionReporting;
	using Nokia.CareSuite.UI.Controls;
	using Nokia.RD.PlugIn.Attributes;

	[Feature("SIM Test", typeof(Properties.Resources), "Feature_DisplayName", "ChiDualSimTestIcon")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	[PlugIn]
	[FeatureImplementation("CHI")]
	public sealed partial class ChiDualSimTestView : PlugInArea, IActivatable, IChiDualSimTestView
	{
		private readonly ChiDualSimTestPresenter presenter;

		[CLSCompliant(false)]
		public ChiDualSimTestView(IChiTest chiTest, IActionReporting actionReporting)
		{
			InitializeComponent();
			// The click lambda reads the presenter field at click time, so wiring it before the
			// assignment below still reaches the presenter.
			AttachEvents();

			// The presenter's constructor calls back into this view, so InitializeComponent must
			// already have created the controls.
			this.presenter = new ChiDualSimTestPresenter(this, new ChiDualSimTestModel(chiTest, actionReporting));
			
			// Both slots' presence labels and headers are hidden after the presenter's setup, so
			// only the test-status rows appear in the SIM panel.
			this.labelCardPresenceStatus.Hide();
			this.labelCardPresenceStatus2.Hide();
			this.labelCardSwitchStatusHeader.Hide();
			this.labelCardSwitchStatusHeader2.Hide();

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

		public void SetSimTestStatus(string status, int slot)
		{
			// Slot 1 selects the first label. Any other value, not only 2, writes to the second.
			if (slot == 1)
			{
				labelCardTestStatus.Text = status;
			}
			else
			{
				labelCardTestStatus2.Text = status;
			}
		}

		public void SetSimPresenceStatus(string status, int slot)
		{
			if (slot == 1)
			{
				labelCardPresenceStatus.Text = status;
			}
			else
			{
				labelCardPresenceStatus2.Text = status;
			}
		}

		public void SetReadButtonText(string text)
		{
			this.buttonRead.Text = text;
		}

		public void SetReadButtonEnabled(bool enabledStatus)
		{
			this.buttonRead.Enabled = enabledStatus;
		}

		private void AttachEvents()
		{
			this.buttonRead.Click += (sender, args) => presenter.ReadSimStatus();
		}
	}
}
