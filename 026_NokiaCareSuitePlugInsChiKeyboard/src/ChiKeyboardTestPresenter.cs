/*
 * Connects a keyboard-test model to its view and keeps the view in step with the model's state.
 * The constructor checks both arguments, hides the warning, keyboard and clear button, pushes the
 * localized texts, and subscribes to four model events. Each event handler sends its view changes
 * through InvokeIfNeeded. PlugInStarted shows the keyboard and clear button. PlugInStopped and
 * ErrorOccured hide them, clear the key list and show the event's message. Activate and Deactivate
 * only forward to the model, and ClearKeys only empties the view's key list.
 */
namespace Nokia.CareSuite.PlugIns.ChiKeyboardTest
{
    using System;
    using System.Globalization;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.ChiKeyboardTest.Properties;
    using ErrorEventArgs = ChiKeyboardTest.ErrorEventArgs;

    /// <summary>
    /// Keyboard test presenter class.
    /// </summary>
    public class ChiKeyboardTestPresenter
    {
        /// <summary>
        /// Used only by Activate and Deactivate; the event handlers capture the constructor
        /// argument instead.
        /// </summary>
        private readonly IChiKeyboardTestModel model;

        /// <summary>
        /// The keyboard test view.
        /// </summary>
        private readonly IChiKeyboardTestView view;

        /// <summary>
        /// Initializes a new instance of the ChiKeyboardTestPresenter class.
        /// </summary>
        /// <param name="view">View</param>
        /// <param name="model">Model</param>
        public ChiKeyboardTestPresenter(IChiKeyboardTestView view, IChiKeyboardTestModel model)
        {
            // Both checks run before any view call, so a null argument raises
            // ArgumentNullException instead of failing inside a helper.
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // The hidden initial state is set before the event handlers are attached, so a
            // PlugInStarted raised right after subscription cannot be undone by this reset.
            InitializeUIControlsState(view);
            LocalizeStrings(view);
            AttachModelEvents(model, view);

            // The fields are assigned after subscription, but nothing is lost if an event fires
            // first, because the handlers use the captured parameters, not these fields.
            this.model = model;
            this.view = view;
        }

        /// <summary>
        /// Keyboard test plug-in activated
        /// </summary>
        public void Activate()
        {
            model.Activate();
        }

        /// <summary>
        /// Keyboard test plug-in deactivated
        /// </summary>
        public void Deactivate()
        {
            model.Deactivate();
        }

        /// <summary>
        /// Clears pressed keys from view
        /// </summary>
        public void ClearKeys()
        {
            view.ClearKeyEvents();
        }

        /// <summary>
        /// Initializes the UI controls state.
        /// </summary>
        /// <param name="view">The view</param>
        private static void InitializeUIControlsState(IChiKeyboardTestView view)
        {
            // Everything stays hidden until the model raises PlugInStarted.
            view.SetWarningVisible(false);
            view.SetKeyboardVisible(false);
            view.SetClearButtonVisible(false);
        }

        /// <summary>
        /// Localizes the localized resource strings
        /// </summary>
        /// <param name="view">view object</param>
        private static void LocalizeStrings(IChiKeyboardTestView view)
        {
            view.SetPlugInName(Resources.Feature_DisplayName);
            view.SetOverviewText(Resources.OverviewText);
            view.SetHeaderText(Resources.OverviewHeaderText);
            view.SetKeyboardHeaderText(Resources.KeyboardHeaderText);
            view.SetClearButtonText(Resources.ClearButtonText);
            view.SetNameColumnHeaderText(Resources.NameColumnHeaderText);
            view.SetStateColumnHeaderText(Resources.StateColumnHeaderText);
        }

        /// <summary>
        /// Attaches the model events.
        /// </summary>
        /// <param name="model">Model to attach</param>
        /// <param name="view">View to attach</param>
        private static void AttachModelEvents(IChiKeyboardTestModel model, IChiKeyboardTestView view)
        {
            model.PlugInStarted += (sender, args) =>
            {
                view.InvokeIfNeeded(viewElement =>
                {
                    viewElement.SetWarningVisible(false);
                    viewElement.SetKeyboardVisible(true);
                    // Clears any message left over from an earlier stop or error while the warning
                    // is hidden.
                    viewElement.SetWarningText(string.Empty);
                    viewElement.SetClearButtonVisible(true);
                });
            };
            model.PlugInStopped += (sender, args) =>
            {
                view.InvokeIfNeeded(viewElement =>
                {
                    // PlugInStopped and ErrorOccured run the same five steps. Both drop the logged
                    // key events, so a later start begins with an empty list.
                    viewElement.SetKeyboardVisible(false);
                    viewElement.SetWarningVisible(true);
                    viewElement.SetWarningText(args.Message);
                    viewElement.ClearKeyEvents();
                    viewElement.SetClearButtonVisible(false);
                });
            };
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
                    // The invariant culture keeps the key code text the same in every locale: a
                    // code of 12 shows as "12". The state uses its default ToString.
                    viewElement.AddKeyEvent(args.KeyCode.ToString(CultureInfo.InvariantCulture), args.State.ToString());
                });
            };
        }
    }
}
