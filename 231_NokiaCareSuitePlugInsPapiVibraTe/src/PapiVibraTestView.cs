/*
 * Windows Forms view for the vibra test plug-in. The constructor builds the model and presenter,
 * and Activate and Deactivate pass straight to the presenter. Radio button choices send the
 * intensity stored in each button's Tag to the presenter. The presenter drives the view back
 * through SetViewState, the warning dialogs and ResetSelectedVibraIntensity. Every public entry
 * point first moves itself onto the UI thread, so the presenter may call it from any thread.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiVibraTest.Dialogs;
using Nokia.CareSuite.PlugIns.PapiVibraTest.Exceptions;
using Nokia.CareSuite.PlugIns.PapiVibraTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.PapiVibraTest
{
  [PlugIn]
  [ExcludeFromCodeCoverage]
  [Feature("Vibra Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
  [FeatureImplementation("PAPI")]
  public sealed partial class PapiVibraTestView : PlugInArea, IPapiVibraTestView, IActivatable
  {
    /// <summary>
    /// Created once in the constructor; it keeps the model and calls back into this view.
    /// </summary>
    private readonly PapiVibraTestPresenter presenter;

    /// <summary>
    /// Initializes a new instance of the <see cref="PapiVibraTestView"/> class.
    /// </summary>
    /// <param name="papi">Implementation of IPapi</param>
    /// <param name="actionReporting">Implementation of IActionReporting</param>
    /// <param name="productModeManager">Implementation of IPapiProductModeManager</param>
    public PapiVibraTestView(IPapi papi, IActionReporting actionReporting, IPapiProductModeManager productModeManager)
    {
      // Runs while presenter is still null. The Off button is checked before its CheckedChanged
      // handler is attached, so no event reaches the presenter here.
      InitializeComponent();

      PlugInName = Resources.Feature_DisplayName;

      var model = new PapiVibraTestModel(papi, actionReporting, productModeManager);
      presenter = new PapiVibraTestPresenter(this, model);
    }

    /// <summary>
    /// Actives this view.
    /// Part of IActivatable.
    /// </summary>
    void IActivatable.Activate()
    {
      // When called off the UI thread, Invoke re-runs this method synchronously on the UI thread
      // and the early return stops a second run, so the presenter only works on the UI thread.
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(((IActivatable)this).Activate));
        return;
      }

      presenter.Activate();
    }

    /// <summary>
    /// Deactivates this view.
    /// Part of IActivatable.
    /// </summary>
    void IActivatable.Deactivate()
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
        return;
      }

      presenter.Deactivate();
    }

    /// <summary>
    /// Sets the view state views.
    /// </summary>
    /// <param name="viewState">State of the view.</param>
    public void SetViewState(ViewState viewState)
    {
      SetViewState(viewState, null);
    }

    /// <summary>
    /// Sets the state of the view.
    /// </summary>
    /// <param name="viewState">State of the view.</param>
    /// <param name="warningMessage">Warning message view (null if no message should be visible in the warning label)</param>
    public void SetViewState(ViewState viewState, string warningMessage)
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(() => SetViewState(viewState, warningMessage)));
        return;
      }

      // Inactivated and Blank have the same effect. Warning keeps the intensity panel visible but
      // disabled, while WarningWithoutProperties hides it. Any other value leaves the controls
      // unchanged.
      switch (viewState)
      {
        case ViewState.Inactivated:
          plugInOverview.WarningVisible = false;
          panelVibraState.Visible = false;
          break;

        case ViewState.Blank:
          plugInOverview.WarningVisible = false;
          panelVibraState.Visible = false;
          break;
        case ViewState.Normal:
          plugInOverview.WarningVisible = false;
          panelVibraState.Visible = true;
          panelVibraState.Enabled = true;
          break;
        case ViewState.Warning:
          // The single-argument overload passes null, so a Warning state set through it puts a
          // null note text.
          plugInOverview.NoteText = warningMessage;
          plugInOverview.WarningVisible = true;
          panelVibraState.Visible = true;
          panelVibraState.Enabled = false;
          break;
        case ViewState.WarningWithoutProperties:
          plugInOverview.NoteText = warningMessage;
          plugInOverview.WarningVisible = true;
          panelVibraState.Visible = false;
          break;
      }
    }

    /// <summary>
    /// Shows the warning dialog.
    /// </summary>
    /// <param name="papiException">The papi exception.</param>
    public void ShowWarningDialog(PapiException papiException)
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(() => ShowWarningDialog(papiException)));
        return;
      }

      WarningDialog.ShowDialog(papiException);
    }

    /// <summary>
    /// Shows the warning dialog.
    /// </summary>
    /// <param name="warningMessage">The warning message.</param>
    public void ShowWarningDialog(string warningMessage)
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(() => ShowWarningDialog(warningMessage)));
        return;
      }

      WarningDialog.ShowDialog(warningMessage);
    }

    /// <summary>
    /// Resets the selected vibra intensity.
    /// </summary>
    public void ResetSelectedVibraIntensity()
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(ResetSelectedVibraIntensity));
        return;
      }
      
      // If another button was selected, this raises CheckedChanged, which sends Off to the
      // presenter. If Off is already checked, nothing is raised.
      radioButtonOff.Checked = true;
    }

    #region Event handlers

    private void CheckedChanged(object sender, EventArgs e)
    {
      var item = sender as RadioButton;
      // One selection raises two events: one for the button being unchecked and one for the button
      // being checked. For example, going from Low to High, Low fires with Checked false and is
      // ignored. High fires with Checked true, so the presenter gets exactly one High call.
      if (item != null && item.Checked)
      {
        // Tag holds the EVibraIntensity value set in the designer; a button without such a Tag
        // would fail this cast.
        presenter.HandelSetVibraIntensity((EVibraIntensity)((Control)sender).Tag);
      }
    }

    #endregion
  }
}
