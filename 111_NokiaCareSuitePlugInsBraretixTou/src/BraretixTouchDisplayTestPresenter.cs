/*
 * Connects the touch display view to the model by subscribing to the model's five events in the
 * constructor and turning them into view updates: warning text, panel visibility, cursor position
 * and coordinate labels. The drawn touch area is shrunk by resolutionDivider, which is computed
 * when the watcher starts, while the coordinate labels keep the raw touchpad values. Activate
 * resets the display before activating the model, and Deactivate deactivates the model before
 * resetting.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest.TouchScreen;

namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest
{
    /// <summary>
    /// Represents the presenter for the Braretix touch display test
    /// </summary>
    public sealed class BraretixTouchDisplayTestPresenter : IActivatable
    {
        private readonly IBraretixTouchDisplayTestModel model;
        private readonly IBraretixTouchDisplayTestView view;
        /// <summary>
        /// Starts at 1, so coordinates are unscaled until the first watcher start event computes a
        /// divider from the touchpad size.
        /// </summary>
        private int resolutionDivider = 1;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="BraretixTouchDisplayTestPresenter" /> class.
        /// </summary>
        /// <param name="view"> The view.</param>
        /// <param name="model"> The model.</param>
        /// <exception cref="System.ArgumentNullException">View or Model.</exception>
        public BraretixTouchDisplayTestPresenter(IBraretixTouchDisplayTestView view, IBraretixTouchDisplayTestModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            this.view = view;
            this.model = model;

            // Every panel stays hidden until the model raises an event.
            InitializeUiControlsState();
            this.model.ErrorOccurred += OnErrorOccurred;
            this.model.TouchpadWatcherStarted += OnTouchpadWatcherStarted;
            this.model.ProductStateChanged += OnProductStateChanged;
            this.model.CoordinatesReceived += OnCoordinatesReceived;
            this.model.CoordinatesCleared += OnCoordinatesCleared;
        }

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // model.Activate can raise ProductStateChanged synchronously, so the display is reset
            // first and not after those updates.
            ClearTouchDisplay();
            model.Activate();
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            // The model's final disconnected event hides the panels and shows the warning; the
            // display reset follows it.
            model.Deactivate();
            ClearTouchDisplay();
        }

        private void InitializeUiControlsState()
        {
            view.SetWarningVisible(false);
            view.SetTouchDisplayVisible(false);
            view.SetTableLayoutPanelVisible(false);
        }

        private void ClearTouchDisplay()
        {
            // Mode None, an empty point and "-" labels are the idle state, shared by activation,
            // errors, connection and touch release.
            view.SetMode(TouchScreenControlMode.None);
            view.SetCursorPoint(System.Drawing.Point.Empty);
            view.SetCoordinateX("-");
            view.SetCoordinateY("-");
        }


        private void CalculateResolutionDivider(System.Drawing.Size size)
        {
            // Integer division adds one step for every 400 pixels of height. For example, height
            // 800 gives 800/400+1 = 3, height 399 gives 1, and height 400 gives 2; for
            // non-negative heights the result is at least 1.
            resolutionDivider = (size.Height / 400) + 1;
        }

        private void OnErrorOccurred(object sender, ErrorEventArgs e)
        {
            // An error hides both panels and shows only the warning message.
            ClearTouchDisplay();
            view.SetTouchDisplayVisible(false);
            view.SetTableLayoutPanelVisible(false);
            view.SetWarningText(e.Message);
            view.SetWarningVisible(true);
        }

        private void OnTouchpadWatcherStarted(object sender, TouchTestStartingEventArgs e)
        {
            view.SetWarningVisible(false);

            CalculateResolutionDivider(e.TouchpadSize);
            // For example, a 480x800 touchpad gives a divider of 3 and a drawn size of 160x266,
            // since integer division drops remainders.
            view.SetTouchScreenSize(new System.Drawing.Size(e.TouchpadSize.Width / resolutionDivider, e.TouchpadSize.Height / resolutionDivider));
            view.SetTouchDisplayVisible(true);
            view.SetTableLayoutPanelVisible(true);
        }

        private void OnProductStateChanged(object sender, ProductStateChangedEventArgs e)
        {
            // On connect, only the display is reset and the warning hidden; the panels become
            // visible only in OnTouchpadWatcherStarted.
            if (e.Connected)
            {
                ClearTouchDisplay();
                view.SetWarningVisible(false);
            }
            else
            {
                view.SetWarningText(e.Message);
                view.SetWarningVisible(true);
                view.SetTouchDisplayVisible(false);
                view.SetTableLayoutPanelVisible(false);
            }
        }

        private void OnCoordinatesReceived(object sender, TouchpadPositionEventArgs e)
        {
            // Only the cursor is scaled; for example, x=300 with a divider of 3 is drawn at 100,
            // while the label still shows 300.
            view.SetCursorPoint(new System.Drawing.Point(e.XPosition / resolutionDivider, e.YPosition / resolutionDivider));
            view.SetMode(TouchScreenControlMode.PointerPosition);
            view.SetCoordinateX(e.XPosition.ToString(CultureInfo.InvariantCulture));
            view.SetCoordinateY(e.YPosition.ToString(CultureInfo.InvariantCulture));
        }

        private void OnCoordinatesCleared(object sender, EventArgs e)
        {
            // Releasing the touchpad returns the view to the idle state, with mode None and "-"
            // labels.
            ClearTouchDisplay();
        }
    }
}
