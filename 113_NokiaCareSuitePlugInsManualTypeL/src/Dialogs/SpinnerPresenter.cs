/*
 * Starts the model's asynchronous operation once the form is shown, then passes the completed
 * result to the view and closes the dialog.
 */
namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs {
    using System;
    internal class SpinnerPresenter<T> {
        private readonly ISpinnerView<T> view;
        private readonly ISpinnerModel<T> model;
        public SpinnerPresenter(ISpinnerView<T> view, ISpinnerModel<T> model) {
            if (view == null) {
                throw new ArgumentNullException("view");
            }
            if (model == null) {
                throw new ArgumentNullException("model");
            }
            this.view = view;
            this.model = model;
            // Subscribed here so the handler is attached before HandleFormShown can start the
            // operation.
            this.model.AsyncOperationCompleted += HandleAsyncOperationCompleted;
        }
        public void HandleFormShown() {
            model.PerformOperationAsync();
        }
        private void HandleAsyncOperationCompleted(object sender, AsyncOperationCompletedEventArgs<T> e) {
            // Stored before closing, so the result is already set when the dialog closes.
            view.Result = e.Result;
            view.CloseDialog();
        }
    }
}
