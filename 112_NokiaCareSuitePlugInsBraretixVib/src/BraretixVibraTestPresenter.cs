namespace Nokia.CareSuite.PlugIns.BraretixVibraTest
{
    using System;

    using Nokia.CareSuite.PlugIns.BraretixVibraTest.Properties;

    /// <summary>
    /// Presenter for Vibra Test.
    /// </summary>
    public class BraretixVibraTestPresenter
    {
        /// <summary>
        /// The initial vibra level.
        /// </summary>
        private const int InitialVibrationLevel = 50;

        /// <summary>
        /// The vibra model.
        /// </summary>
        private readonly IBraretixVibraTestModel model;

        /// <summary>
        /// The vibra view.
        /// </summary>
        private readonly IBraretixVibraTestView view;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixVibraTestPresenter"/> class.
        /// </summary>
        /// <param name="view">The view to initialize.</param>
        /// <param name="model">The model to initialize.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if view or model is null.</exception>
        public BraretixVibraTestPresenter(IBraretixVibraTestView view, IBraretixVibraTestModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            InitializeUIControlsState(view);
            LocalizeStrings(view);
            AttachModelEvents(model, view);

            this.model = model;
            this.view = view;
        }

        /// <summary>
        /// Activate model.
        /// </summary>
        public void Activate()
        {
            this.model.Activate();
        }

        /// <summary>
        /// Deactivate model.
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Set vibra.
        /// </summary>
        /// <param name="value">The vibra value.</param>
        public void SetVibra(int value)
        {
            if (this.view.GetStartedState())
            {
                this.model.SetVibrationLevel(value);
            }
        }

        /// <summary>
        /// Start vibra.
        /// </summary>
        /// <param name="value">The vibra value.</param>
        public void StartVibra(int value)
        {
            Utilities.InvokeIfNeeded(this.view, viewElement => { viewElement.SetStartedState(); });
            this.model.SetVibrationLevel(value);
        }

        /// <summary>
        /// Stop vibra.
        /// </summary>
        public void StopVibra()
        {
            Utilities.InvokeIfNeeded(this.view, viewElement => { viewElement.SetStoppedState(); });
            this.model.SetVibrationLevel(0);
        }

        /// <summary>
        /// Initializes the ui controls state.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        private static void InitializeUIControlsState(IBraretixVibraTestView view)
        {
            view.SetWarningVisible(false);
            view.SetVibrationVisible(false);
        }

        /// <summary>
        /// Localize strings.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        private static void LocalizeStrings(IBraretixVibraTestView view)
        {
            view.SetPlugInName(Resources.Feature_DisplayName);
            view.SetOverviewText(Resources.OverviewText);
            view.SetHeaderText(Resources.OverviewHeaderText);
        }

        /// <summary>
        /// The attach model events.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        /// <param name="view">
        /// The view.
        /// </param>
        private static void AttachModelEvents(IBraretixVibraTestModel model, IBraretixVibraTestView view)
        {
            model.VibraTestStarted += (sender, args) =>
                {
                    Utilities.InvokeIfNeeded(view, viewElement =>
                                                       {
                                                           viewElement.SetWarningVisible(false);
                                                           viewElement.SetVibrationVisible(true);
                                                           viewElement.SelectVibrationLevel(InitialVibrationLevel);
                                                       });
                };

            model.VibraTestStopped += (sender, args) =>
                {
                    Utilities.InvokeIfNeeded(
                        view, viewElement =>
                                  {
                                      if (viewElement.GetStartedState())
                                      {
                                          model.SetVibrationLevel(0);
                                      }

                                      viewElement.SetStoppedState();
                                      viewElement.SetVibrationVisible(false);
                                      viewElement.SetWarningVisible(true);
                                      viewElement.SetWarningText(args.Message);
                                  });
                };

            model.ErrorOccurred += (sender, args) =>
                {
                    Utilities.InvokeIfNeeded(
                        view,
                        viewElement =>
                            {
                                viewElement.SetStoppedState();
                                viewElement.SetWarningVisible(true);
                                viewElement.SetWarningText(args.Message);
                            });
                };
        }
    }
}
