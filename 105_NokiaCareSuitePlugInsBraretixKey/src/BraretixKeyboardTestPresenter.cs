/*
 * Connects a keyboard-test model to its view: the constructor puts the view into its idle state,
 * fills its texts from Resources and subscribes view updates to the model's four events. A start
 * shows the keyboard grid and the clear button. A stop or an error hides them, shows the event's
 * message as a warning and empties the grid, and each key event adds or updates a grid row.
 * Activate and Deactivate are passed on to the model, while ClearKeys acts on the view only.
 */
namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
  using System;
  using Nokia.CareSuite.PlugIns.BraretixKeyboardTest.Properties;
  using Nokia.CareSuite.UI;

  public class BraretixKeyboardTestPresenter
  {
    #region Member Variables
    private readonly IBraretixKeyboardTestModel model;
    private readonly IBraretixKeyboardTestView view;
    #endregion

    #region Constructors

    public BraretixKeyboardTestPresenter(IBraretixKeyboardTestView view, IBraretixKeyboardTestModel model)
    {
      if (view == null)
      {
        throw new ArgumentNullException("view");
      }

      if (model == null)
      {
        throw new ArgumentNullException("model");
      }

      // The view is hidden and labelled before the model events are attached, so it is already in
      // its idle state when the first event can arrive.
      InitializeUIControlsState(view);
      LocalizeStrings(view);

      // The handlers capture the view parameter rather than the field, so they do not depend on
      // the field assignments that follow.
      AttachModelEvents(model, view);

      this.model = model;
      this.view = view;
    }
    #endregion

    #region Methods

    private static void InitializeUIControlsState(IBraretixKeyboardTestView view)
    {
      view.SetWarningVisible(false);
      view.SetKeyboardVisible(false);
      view.SetClearButtonVisible(false);
    }

    private static void LocalizeStrings(IBraretixKeyboardTestView view)
    {
      view.SetPlugInName(Resources.Feature_DisplayName);
      view.SetOverviewText(Resources.OverviewText);
      view.SetHeaderText(Resources.OverviewHeaderText);
      view.SetKeyboardHeaderText(Resources.KeyboardHeaderText);
      view.SetClearButtonText(Resources.ClearButtonText);
      view.SetNameColumnHeaderText(Resources.NameColumnHeaderText);
      view.SetStateColumnHeaderText(Resources.StateColumnHeaderText);
    }

    private static void AttachModelEvents(IBraretixKeyboardTestModel model, IBraretixKeyboardTestView view)
    {
      model.PlugInStarted += (sender, args) =>
      {
        view.InvokeIfNeeded(viewElement =>
          {
            viewElement.SetWarningVisible(false);
            viewElement.SetKeyboardVisible(true);
            viewElement.SetWarningText(string.Empty);
            viewElement.SetClearButtonVisible(true);
          });
      };

      model.PlugInStopped += (sender, args) =>
      {
        view.InvokeIfNeeded(viewElement =>
          {
            viewElement.SetKeyboardVisible(false);
            viewElement.SetWarningVisible(true);
            viewElement.SetWarningText(args.Message);
            viewElement.ClearKeyEvents();
            viewElement.SetClearButtonVisible(false);
          });
      };

      // Handled the same way as PlugInStopped: grid and button hidden, rows removed and the
      // event's message shown as the warning.
      model.ErrorOccured += (sender, args) =>
      {
        view.InvokeIfNeeded(viewElement =>
          {
            viewElement.SetKeyboardVisible(false);
            viewElement.SetWarningVisible(true);
            viewElement.SetWarningText(args.Message);
            viewElement.ClearKeyEvents();
            viewElement.SetClearButtonVisible(false);
          });
      };

      model.KeyEventReceived += (sender, args) =>
      {
        view.InvokeIfNeeded(viewElement =>
        {
          // The parsed key code becomes the row key in the view, so repeated events for one key
          // update a single row with the latest state text.
          viewElement.AddKeyEvent(KeyCodeParser.Parse(args.KeyCode), args.State.ToString());
        });
      };
    }

    public void Activate()
    {
      this.model.Activate();
    }

    public void Deactivate()
    {
      this.model.Deactivate();
    }

    public void ClearKeys()
    {
      this.view.ClearKeyEvents();
    }
    #endregion
  }
}
