/*
 * Drives the mode-change dialog from its load, worker and completion events. On load, the dialog
 * closes at once with the current mode if the device already reports the target mode. Otherwise
 * connection events are suppressed and the background worker starts. The worker sets the target
 * mode and then waits 600 ms. On completion, events are resumed and the dialog closes with either
 * the returned mode or the error.
 */
namespace Nokia.CareSuite.PlugIns.PelravikProductMode
{
    using System.ComponentModel;
    using System.Threading;

    using Nokia.Definitions;

    internal sealed class ProductModeChangeWorkerDialogPresenter
    {
        private readonly IProductModeChangeWorkerDialogView view;
        private readonly IProductModeChangeWorkerDialogModel model;

        public ProductModeChangeWorkerDialogPresenter(
            IProductModeChangeWorkerDialogView view, IProductModeChangeWorkerDialogModel model)
        {
            this.view = view;
            this.model = model;
        }

        public void OnViewLoaded()
        {
            OperatingMode productMode = model.GetProductMode();
            if (productMode == model.TargetProductMode)
            {
                view.Result = productMode;
                view.Close();
                return;
            }

            // Only OnRunWorkerCompleted undoes this suppression, so every started run must reach
            // completion.
            model.SuppressConnectionEvents(true);
            view.RunWorkerAsync();
        }

        public void OnRunWorkerCompleted(RunWorkerCompletedEventArgs args)
        {
            model.SuppressConnectionEvents(false);
            view.Error = args.Error;
            // The result is cast only when there is no error, because BackgroundWorker throws when
            // Result is read after a failed run.
            if (args.Error == null)
            {
                view.Result = (OperatingMode)args.Result;
            }

            view.Close();
        }

        public void OnDoWork(DoWorkEventArgs args)
        {
            OperatingMode targetProductMode = model.TargetProductMode;
            args.Result = model.SetProductMode(targetProductMode);
            Thread.Sleep(600);
        }
    }
}
