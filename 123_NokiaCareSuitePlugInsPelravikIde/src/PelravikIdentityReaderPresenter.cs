/*
 * Drives the identity reader view from the model. The constructor puts the view in a hidden,
 * disabled state with localized texts, then subscribes to all five model events. User actions
 * (read, save, choose folder) are forwarded to the model, and the view changes only when the model
 * reports back through an event. Each handler passes its view updates, together with the view, to
 * Utilities.InvokeIfNeeded. Together the handlers decide which buttons are enabled: a read
 * disables read, save and path, and the result or error event enables them again.
 */
using System;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.PlugIns.PelravikIdentityReader.Properties;

namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    [CLSCompliant(false)]
    internal class PelravikIdentityReaderPresenter
    {
        private readonly IPelravikIdentityReaderModel model;
        private readonly IPelravikIdentityReaderView view;

        public PelravikIdentityReaderPresenter(IPelravikIdentityReaderView view, IPelravikIdentityReaderModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // Setup order: controls disabled first, then texts, then model events, so no event
            // reaches a view that is not yet set up. The handlers capture the parameters, not the
            // fields, so assigning the fields afterwards does not affect them.
            InitializeUIControlsState(view);
            LocalizeStrings(view);
            AttachModelEvents(model, view);

            this.model = model;
            this.view = view;
        }

        /// <summary>
        /// Must run after construction, because model.Activate may raise PlugInStarted and start a
        /// product read at once; the handlers attached in the constructor turn these into view
        /// updates.
        /// </summary>
        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        /// <summary>
        /// Read, save and path stay disabled until the model answers: ProductInformationAvailable
        /// and ErrorOccurred enable read and path again, and save only after a read with no
        /// warnings.
        /// </summary>
        public void ReadProductInformation()
        {
            view.SetButtonReadEnabled(false);

            view.SetButtonSaveEnabled(false);

            view.SetButtonPathEnabled(false);

            model.ReadProductInformation();
        }

        /// <summary>
        /// Buttons are left unchanged; an unwritable file comes back through
        /// FileWriteErrorOccurred.
        /// </summary>
        public void SaveProductInformation()
        {
            model.SaveProductInformation();
        }

        public void SelectPath()
        {
            // The saved path is both the dialog's starting folder and the baseline for detecting a
            // change.
            string savedPath = model.LoadFolderPath();

            string displayPath = view.ShowFolderBrowserDialog(savedPath);
            // Only a different path is shown and stored. Example: saved C:\Reports, user picks
            // D:\Out, so the text box shows D:\Out and the preference is written; picking
            // C:\Reports again writes nothing.
            if (savedPath != displayPath)
            {
                view.SetPathText(displayPath);

                model.SaveFolderPath(displayPath);
            }
        }

        /// <summary>
        /// Everything starts hidden or disabled until PlugInStarted shows the reader and enables
        /// read and path. No handler here enables the path text box, so the folder is chosen
        /// through SelectPath.
        /// </summary>
        private static void InitializeUIControlsState(IPelravikIdentityReaderView view)
        {
            view.SetWarningVisible(false);

            view.SetIdentityReaderVisible(false);

            view.SetButtonReadEnabled(false);

            view.SetButtonSaveEnabled(false);

            view.SetPathTextBoxEnabled(false);

            view.SetButtonPathEnabled(false);
        }

        /// <summary>
        /// Result fields start empty and are filled only by ProductInformationAvailable.
        /// </summary>
        private static void LocalizeStrings(IPelravikIdentityReaderView view)
        {
            view.SetPlugInName(Resources.Feature_DisplayName);

            view.SetOverviewText(Resources.OverviewText);

            view.SetHeaderText(Resources.OverviewHeaderText);

            view.SetPsnLabelText(Resources.PsnLabel);

            view.SetHWIdLabelText(Resources.HwIdLabel);

            view.SetImeiLabelText(Resources.ImeiLabel);

            view.SetPsnResultText(string.Empty);

            view.SetHWIdResultText(string.Empty);

            view.SetImeiResultText(string.Empty);

            view.SetButtonReadText(Resources.ReadButtonText);

            view.SetButtonSaveText(Resources.SaveButtonText);

            view.SetPathLabelText(Resources.PathLabelText);
        }

        private static void AttachModelEvents(IPelravikIdentityReaderModel model, IPelravikIdentityReaderView view)
        {
            // Started: the warning is cleared, the reader is shown and the folder path is
            // displayed. Save keeps its previous state, which the constructor and PlugInStopped
            // leave disabled until a clean read.
            model.PlugInStarted += (sender, args) =>
                                       {
                                           Utilities.InvokeIfNeeded(
                                               view,
                                               viewElement =>
                                                   {
                                                       viewElement.SetWarningVisible(false);

                                                       viewElement.SetIdentityReaderVisible(true);

                                                       viewElement.SetButtonReadEnabled(true);

                                                       viewElement.SetButtonPathEnabled(true);

                                                       viewElement.SetPathText(args.Path);
                                                   });
                                       };

            // Stopped: the model's disconnect message becomes the warning and read and save are
            // disabled. The path button and the last result texts are left as they were.
            model.PlugInStopped += (sender, args) =>
                                       {
                                           Utilities.InvokeIfNeeded(
                                               view,
                                               viewElement =>
                                                       {
                                                           viewElement.SetWarningVisible(true);

                                                           viewElement.SetWarningText(args.Message);

                                                           viewElement.SetIdentityReaderVisible(false);

                                                           viewElement.SetButtonReadEnabled(false);

                                                           viewElement.SetButtonSaveEnabled(false);
                                                       });
                                       };

            // Read failure: the generic failure message is shown, and read and path come back so
            // the user can retry or change folder. Save is disabled, so a failed read offers
            // nothing to save.
            model.ErrorOccurred += (sender, args) =>
                                       {
                                           Utilities.InvokeIfNeeded(
                                               view,
                                               viewElement =>
                                                       {
                                                           viewElement.SetWarningVisible(true);

                                                           viewElement.SetWarningText(args.Message);

                                                           viewElement.SetButtonReadEnabled(true);

                                                           viewElement.SetButtonPathEnabled(true);

                                                           viewElement.SetButtonSaveEnabled(false);
                                                       });
                                       };

            // The warning banner is hidden even when the product reports warnings; those appear in
            // the result fields instead.
            model.ProductInformationAvailable += (sender, args) =>
                                                     {
                                                         Utilities.InvokeIfNeeded(
                                                             view,
                                                             viewElement =>
                                                                     {
                                                                         viewElement.SetWarningVisible(false);

                                                                         viewElement.SetButtonReadEnabled(true);

                                                                         viewElement.SetButtonPathEnabled(true);

                                                                         // WarningsCount decides what the three result fields
                                                                         // show. A count of 0 shows the Psn, HWId and Imei
                                                                         // values and enables save; any other count shows the
                                                                         // warning texts and disables save. Example:
                                                                         // WarningsCount 1 fills all three fields from
                                                                         // PsnWarning, HWIdWarning and ImeiWarning.
                                                                         if (args.ProductInformation.WarningsCount == 0)
                                                                         {
                                                                             viewElement.SetButtonSaveEnabled(true);

                                                                             viewElement.SetPsnResultText(
                                                                                     args.ProductInformation.Psn);

                                                                             viewElement.SetHWIdResultText(
                                                                                     args.ProductInformation.HWId);

                                                                             viewElement.SetImeiResultText(
                                                                                     args.ProductInformation.Imei);
                                                                         }
                                                                         else
                                                                         {
                                                                             viewElement.SetButtonSaveEnabled(false);

                                                                             viewElement.SetPsnResultText(
                                                                                     args.ProductInformation.PsnWarning);

                                                                             viewElement.SetHWIdResultText(
                                                                                     args.ProductInformation.HWIdWarning);

                                                                             viewElement.SetImeiResultText(
                                                                                     args.ProductInformation.ImeiWarning);
                                                                         }
                                                                     });
                                                     };

            // Write failure: the message is shown as the warning, and read and save are enabled so
            // the save can be retried, for example after SelectPath picks a writable folder. The
            // path button is not touched.
            model.FileWriteErrorOccurred += (sender, args) =>
                                                {
                                                    Utilities.InvokeIfNeeded(
                                                        view, 
                                                        viewElement =>
                                                            {
                                                                viewElement.SetWarningVisible(true);

                                                                viewElement.SetWarningText(args.Message);

                                                                viewElement.SetButtonReadEnabled(true);

                                                                viewElement.SetButtonSaveEnabled(true);
                                                            });
                                                };
        }
    }
}
