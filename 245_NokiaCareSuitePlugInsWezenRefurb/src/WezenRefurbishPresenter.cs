/*
 * Connects the refurbish view to the model: model change events become label text and the start
 * button state, and view actions drive the model. Activate activates the model and then pushes its
 * current values to the view. The button handler pauses model events while the refurbish dialog is
 * shown, and completion shows the outcome and sends the action report. Deactivation is refused
 * while the dialog is open.
 */
using Nokia.CareSuite.PlugIns.WezenRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.WezenRefurbish.Properties;
using System;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    internal class WezenRefurbishPresenter : IActivatable
    {
        private readonly IWezenRefurbishView view;
        private readonly IWezenRefurbishModel model;

        private bool isRefurbishOngoing;

        public WezenRefurbishPresenter(IWezenRefurbishView view, IWezenRefurbishModel model)
        {
            this.model = model;
            this.view = view;

            // These subscriptions are made in the constructor, so the view also receives the
            // events the model raises during its own Activate.
            this.model.CurrentSoftwareVersionChanged += HandleCurrentSoftwareVersionChanged;
            this.model.NewSoftwareVersionChanged += HandleNewSoftwareVersionChanged;
            this.model.RefurbishAvailableChanged += HandleModelRefurbishAvailableChanged;
        }

        public void HandleRefurbishButtonClick()
        {
            model.SuppressEvents();
            // The flag and the suppression are undone in the finally block, so an exception from
            // the dialog still resumes model events and allows Deactivate again.
            isRefurbishOngoing = true;

            try
            {
                view.ShowRefurbishDialog();
            }
            finally
            {
                isRefurbishOngoing = false;
                model.RestoreEvents();
            }
        }

        public void Activate()
        {
            model.Activate();
            // Values are pushed explicitly because the model's setters fire only on change. For
            // example, a version that stays empty through model activation raises no event, and
            // its label would otherwise never be set.
            HandleCurrentSoftwareVersionChanged(model, new SoftwareVersionChangedEventArgs(model.CurrentSoftwareVersion));
            HandleNewSoftwareVersionChanged(model, new SoftwareVersionChangedEventArgs(model.NewSoftwareVersion));
            HandleModelRefurbishAvailableChanged(model, new RefurbishAvailableChangedEventArgs(model.RefurbishAvailable));
        }

        public void Deactivate()
        {
            if (this.isRefurbishOngoing)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenRefurbishIsOngoing);
            }

            this.model.Deactivate();
        }

        public void HandleRefurbishCompleted(Exception refurbishError, bool canceled)
        {
            // This uses the same precedence as the model's report: canceled first, then success on
            // a null error. The flag passed to the view is false for cancel and true for success.
            if (canceled)
            {
                view.ShowSoftwareUpdateSucceeded(Resources.RefurbishCanceledMessage, false);
            }
            else if (refurbishError == null)
            {
                view.ShowSoftwareUpdateSucceeded(Resources.RefurbishCompletedMessage, true);
            }
            else
            {
                view.ShowSoftwareUpdateFailed(
                    Resources.RefurbishFailedMessage,
                    GetTrueErrorMessage(refurbishError));
            }

            model.SendActionReport(refurbishError, canceled);
        }

        /// <summary>
        /// Walks the inner exceptions and stops at the first whose type full name contains
        /// "Nokia.FiRe", otherwise returning the innermost. The outermost exception is never
        /// tested: Outer → FiRe → Inner yields the FiRe exception, Outer → Inner yields Inner, and
        /// an exception with no inner is returned as is.
        /// </summary>
        private Exception GetTrueErrorMessage(Exception refurbishError)
        {
            Exception trueException = refurbishError;

            while (trueException.InnerException != null)
            {
                trueException = trueException.InnerException;
                if (trueException.GetType().FullName.Contains("Nokia.FiRe"))
                {
                    break;
                }
            }

            return trueException;
        }

        private void HandleModelRefurbishAvailableChanged(object sender, RefurbishAvailableChangedEventArgs e)
        {
            view.SetStartButtonState(e.RefurbishAvailable);
        }

        private void HandleNewSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
            // A null or empty version, which the model uses for an unknown version, shows the
            // not-available text instead.
            string versionText = string.IsNullOrEmpty(e.SoftwareVersion)
                ? Resources.WezenRefurbish_SoftwareVersionNotAvailable
                : e.SoftwareVersion;
            view.SetNewSoftwareVersionLabel(versionText);
        }

        private void HandleCurrentSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
            string versionText = string.IsNullOrEmpty(e.SoftwareVersion)
                ? Resources.WezenRefurbish_SoftwareVersionNotAvailable
                : e.SoftwareVersion;
            view.SetCurrentSoftwareVersionLabel(versionText);
        }
    }
}
