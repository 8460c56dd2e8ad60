/*
 * Connects the product info model to its view. Model events drive UI updates, and view gestures
 * such as expanding a section, toggling auto read or copying rows drive model reads. Each section
 * keeps a ReadInfoStatus: expanding a NotStarted section starts a read tagged with the current
 * sync root and marks it InProgress. A completion is applied only while its section is InProgress
 * and its UserState is that same root, so results from an earlier connection are dropped once a
 * reconnect replaces the root. If the section was collapsed in the meantime, its status returns to
 * NotStarted and the next expand reads again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.PlugIns.PapiProductInfo.Properties;

namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    internal class PapiProductInfoPresenter : IActivatable
    {
        private readonly IPapiProductInfoModel model;
        private readonly IPapiProductInfoView view;

        private readonly ISystemHelper systemHelper;

        /// <summary>
        /// Uses the real SystemHelper, whose sync root stays null until a product-connected event
        /// calls CreateNewSyncRoot.
        /// </summary>
        public PapiProductInfoPresenter(IPapiProductInfoView view, IPapiProductInfoModel model)
            : this(view, model, new SystemHelper())
        {
        }

        /// <summary>
        /// Takes an injected ISystemHelper, the source of the sync root that every completion
        /// handler compares against.
        /// </summary>
        internal PapiProductInfoPresenter(IPapiProductInfoView view, IPapiProductInfoModel model, ISystemHelper systemHelper)
        {
            this.model = model;
            this.view = view;

            this.systemHelper = systemHelper;

            this.model.ProductStateChanged += HandleProductStateChanged;
            this.model.SoftwareStatusChanged += HandleSoftwareStatusChanged;
            this.model.ReadExtendedInfoCompleted += HandleReadExtendedInfoCompleted;
            this.model.ReadBasicInfoCompleted += HandleReadBasicInfoCompleted;
            this.model.ReadLifeTimeInfoCompleted += HandleReadLifeTimeInfoCompleted;
            this.model.ReadSimInfoCompleted += HandleReadSimInfoCompleted;
        }

        /// <summary>
        /// Passes through to the model; HandleProductStateChanged reads it on connect to decide
        /// whether Basic is read automatically.
        /// </summary>
        public bool AutoRead
        {
            get { return model.AutoRead; }
            set { model.AutoRead = value; }
        }

        public bool CanShowFailedItem
        {
            get { return model.CanShowFailedItem; }
        }

        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        /// <summary>
        /// Writes each pair as key, tab, value, one pair per line, and puts the result on the
        /// clipboard as plain text. For {"A": "1", "B": "2"} the text is "A\t1", a newline, then
        /// "B\t2".
        /// </summary>
        public void CopySelected(Dictionary<string, string> selectedRows)
        {
            // An empty selection must return here, because on an empty builder the newline removal
            // below would get a negative start index and throw.
            if (selectedRows.Keys.Count <= 0)
            {
                return;
            }

            StringBuilder stringBuilder = new StringBuilder(500);

            foreach (KeyValuePair<string, string> keyValue in selectedRows)
            {
                stringBuilder.AppendFormat("{0}\t{1}{2}", keyValue.Key, keyValue.Value, Environment.NewLine);
            }

            // Drops the newline that was appended after the last row.
            stringBuilder.Remove(stringBuilder.Length - Environment.NewLine.Length, Environment.NewLine.Length);
            // Clipboard.SetText needs an STA thread, so this must run on the UI thread.
            Clipboard.SetText(stringBuilder.ToString(), TextDataFormat.Text);
        }

        public void SelectAll(DataGridView dataGridView)
        {
            view.SelectAllRows(dataGridView);
        }

        public void HandleAutoReadCheckBoxCheckedChanged(bool autoRead)
        {
            model.AutoRead = autoRead;
        }

        /// <summary>
        /// Only an expand does anything. A read starts only from NotStarted, while an InProgress or
        /// Completed section just refits its height.
        /// </summary>
        public void HandleBasicInfoSectionExpandedChanged(bool expanded)
        {
            if (expanded)
            {
                if (model.BasicInfoReadStatus == ReadInfoStatus.NotStarted)
                {
                    view.SetBusyAnimation(true, ProductInformationType.Basic);

                    // The status becomes InProgress only after this call returns, so a completion
                    // raised synchronously inside the call fails the InProgress check and is
                    // dropped.
                    model.BeginReadBasicInformation(systemHelper.SyncRoot);
                    model.BasicInfoReadStatus = ReadInfoStatus.InProgress;
                }

                view.FitSectionHeightToContent(ProductInformationType.Basic);
            }
        }

        /// <summary>
        /// Follows the same pattern as the Basic section, for Sim.
        /// </summary>
        public void HandleSimInfoSectionExpandedChanged(bool expanded)
        {
            if (expanded)
            {
                if (model.SimInfoReadStatus == ReadInfoStatus.NotStarted)
                {
                    view.SetBusyAnimation(true, ProductInformationType.Sim);

                    model.BeginReadSimInformation(systemHelper.SyncRoot);
                    model.SimInfoReadStatus = ReadInfoStatus.InProgress;
                }
                view.FitSectionHeightToContent(ProductInformationType.Sim);
            }
        }

        /// <summary>
        /// Follows the same pattern as the Basic section, for LifeTime.
        /// </summary>
        public void HandleLifeTimeSectionExpandedChanged(bool expanded)
        {
            if (expanded)
            {
                if (model.LifeTimeInfoReadStatus == ReadInfoStatus.NotStarted)
                {
                    view.SetBusyAnimation(true, ProductInformationType.LifeTime);

                    model.BeginReadLifeTimeInformation(systemHelper.SyncRoot);
                    model.LifeTimeInfoReadStatus = ReadInfoStatus.InProgress;
                }

                view.FitSectionHeightToContent(ProductInformationType.LifeTime);
            }
        }

        /// <summary>
        /// Unlike the other sections, this clears the extended rows before the read starts.
        /// </summary>
        public void HandleExtendedInfoSectionExpandedChanged(bool expanded)
        {
            if (expanded)
            {
                if (model.ExtendedInfoReadStatus == ReadInfoStatus.NotStarted)
                {
                    view.ClearExtendedInfo();
                    view.SetBusyAnimation(true, ProductInformationType.Extended);

                    model.BeginReadExtendedInformation(systemHelper.SyncRoot);
                    model.ExtendedInfoReadStatus = ReadInfoStatus.InProgress;
                }
                view.FitSectionHeightToContent(ProductInformationType.Extended);
            }
        }

        /// <summary>
        /// Compares the text with resource strings using exact string Equals: up to date is green,
        /// out of date or not upgradeable is red, not available is dark orange, and null or
        /// anything else is black.
        /// </summary>
        public Color GetCellColor(string value)
        {
            if (value == null) { return Color.Black; }
            if (value.Equals(Resources.SoftwareStatus_UpToDate)) { return Color.Green; }
            if (value.Equals(Resources.SoftwareStatus_OutOfDate)) { return Color.Red; }
            if (value.Equals(Resources.SoftwareStatus_NotUpgradeable)) { return Color.Red; }
            if (value.Equals(Resources.SoftwareStatus_NotAvailable)) { return Color.DarkOrange; }
            return Color.Black;
        }

        /// <summary>
        /// A null exception means the clicked cell carries no error, so nothing is shown.
        /// </summary>
        public void OnWarningCellClicked(Exception exception)
        {
            if (exception != null)
            {
                view.ShowWarningDialog(exception);
            }
        }

        #region Event Handler

        /// <summary>
        /// Runs on each connect and disconnect. The view is enabled or disabled and cleared in both
        /// cases, but only a connect creates a new sync root and resets all four statuses.
        /// </summary>
        private void HandleProductStateChanged(object sender, ProductStateChangedEventArgs args)
        {
            view.SetEnabled(args.ProductConnected);
            view.ClearUi();

            if (!args.ProductConnected) { return; }

            // The new root must exist before reads restart, so that completions tagged with the
            // old root fail the reference check.
            systemHelper.CreateNewSyncRoot();
            view.PrepareUi();

            model.BasicInfoReadStatus = ReadInfoStatus.NotStarted;
            model.SimInfoReadStatus = ReadInfoStatus.NotStarted;
            model.LifeTimeInfoReadStatus = ReadInfoStatus.NotStarted;
            model.ExtendedInfoReadStatus = ReadInfoStatus.NotStarted;

            // With auto read on, Basic is expanded and its read started by calling the expand
            // handler directly. If the view's expand also reaches that handler, the second call
            // finds InProgress and starts no second read.
            if (!AutoRead) { return; }

            view.ExpandBasicInfoSection();
            view.FitSectionHeightToContent(ProductInformationType.Basic);
            HandleBasicInfoSectionExpandedChanged(true);
        }

        /// <summary>
        /// Warning-column visibility is updated on every completion, even a stale one that the
        /// check below then discards.
        /// </summary>
        private void HandleReadExtendedInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            bool isExtendedInfoSectionExpanded = view.IsExtendedInfoSectionExpanded();

            view.SetExtendedWarningColumnVisible(!String.IsNullOrEmpty(e.ErrorMessage) && model.CanShowFailedItem);

            // == on object compares references, so a result carrying an earlier connection's root
            // never matches.
            if (model.ExtendedInfoReadStatus == ReadInfoStatus.InProgress && e.UserState == systemHelper.SyncRoot)
            {
                IDictionary<string, ProductInfoItem> information = new Dictionary<string, ProductInfoItem>();

                // If the section was collapsed during the read, the result is discarded, empty
                // content is still set, and the status goes back to NotStarted.
                if (isExtendedInfoSectionExpanded)
                {
                    foreach (ProductInfoItem productInfoItem in e.Information)
                    {
                        // Dictionary.Add throws on a duplicate key, so item names within one
                        // result must be unique.
                        information.Add(productInfoItem.Name, productInfoItem);
                    }

                    model.ExtendedInfoReadStatus = ReadInfoStatus.Completed;
                }
                else
                {
                    model.ExtendedInfoReadStatus = ReadInfoStatus.NotStarted;
                }

                view.SetSectionContent(ProductInformationType.Extended, information, false);
                view.SetBusyAnimation(false, ProductInformationType.Extended);
                view.FitExtendedProductInfoHeight();
                view.FitSectionHeightToContent(ProductInformationType.Extended);
            }
        }

        /// <summary>
        /// Follows the same flow as the extended handler, for the Basic section.
        /// </summary>
        private void HandleReadBasicInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            bool isBasicInfoSectionExpanded = view.IsBasicInfoSectionExpanded();

            view.SetBasicWarningColumnVisible(!String.IsNullOrEmpty(e.ErrorMessage) && model.CanShowFailedItem);

            if (model.BasicInfoReadStatus == ReadInfoStatus.InProgress && e.UserState == systemHelper.SyncRoot)
            {
                IDictionary<string, ProductInfoItem> information = new Dictionary<string, ProductInfoItem>();

                if (isBasicInfoSectionExpanded)
                {
                    foreach (ProductInfoItem productInfoItem in e.Information)
                    {
                        information.Add(productInfoItem.Name, productInfoItem);
                    }
                    
                    model.BasicInfoReadStatus = ReadInfoStatus.Completed;
                }
                else
                {
                    model.BasicInfoReadStatus = ReadInfoStatus.NotStarted;
                }

                view.SetSectionContent(ProductInformationType.Basic, information, false);
                view.SetBusyAnimation(false, ProductInformationType.Basic);
                view.FitBasicProductInfoHeight();
                view.FitSectionHeightToContent(ProductInformationType.Basic);
            }
        }

        /// <summary>
        /// Applies the status items to Basic with update=true, with no status or sync-root check;
        /// duplicate names throw here as well.
        /// </summary>
        private void HandleSoftwareStatusChanged(object sender, ProductInfoEventArgs e)
        {
            IDictionary<string, ProductInfoItem> data = new Dictionary<string, ProductInfoItem>();

            foreach (ProductInfoItem productInfoItem in e.Information)
            {
                data.Add(productInfoItem.Name, productInfoItem);
            }

            view.SetSectionContent(ProductInformationType.Basic, data, true);
        }

        /// <summary>
        /// Follows the same flow as the extended handler, for LifeTime.
        /// </summary>
        private void HandleReadLifeTimeInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            bool isLifeTimerInfoSectionExpanded = view.IsLifeTimerInfoSectionExpanded();

            view.SetLifeTimerWarningColumnVisible(!String.IsNullOrEmpty(e.ErrorMessage) && model.CanShowFailedItem);

            if (model.LifeTimeInfoReadStatus == ReadInfoStatus.InProgress && e.UserState == systemHelper.SyncRoot)
            {
                IDictionary<string, ProductInfoItem> information = new Dictionary<string, ProductInfoItem>();

                if (isLifeTimerInfoSectionExpanded)
                {
                    foreach (ProductInfoItem productInfoItem in e.Information)
                    {
                        information.Add(productInfoItem.Name, productInfoItem);
                    }

                    model.LifeTimeInfoReadStatus = ReadInfoStatus.Completed;
                }
                else
                {
                    model.LifeTimeInfoReadStatus = ReadInfoStatus.NotStarted;
                }

                view.SetSectionContent(ProductInformationType.LifeTime, information, false);
                view.SetBusyAnimation(false, ProductInformationType.LifeTime);
                view.FitLifeTimerProductInfoHeight();
                view.FitSectionHeightToContent(ProductInformationType.LifeTime);
            }
        }

        /// <summary>
        /// Follows the same flow as the other handlers, but only the section height is fitted,
        /// since there is no separate grid-height call for Sim.
        /// </summary>
        private void HandleReadSimInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            bool isReadSimInfoSectionExpanded = view.IsReadSimInfoSectionExpanded();

            view.SetSimWarningColumnVisible(!String.IsNullOrEmpty(e.ErrorMessage) && model.CanShowFailedItem);

            if (model.SimInfoReadStatus == ReadInfoStatus.InProgress && e.UserState == systemHelper.SyncRoot)
            {
                IDictionary<string, ProductInfoItem> information = new Dictionary<string, ProductInfoItem>();

                if (isReadSimInfoSectionExpanded)
                {
                    foreach (ProductInfoItem productInfoItem in e.Information)
                    {
                        information.Add(productInfoItem.Name, productInfoItem);
                    }
                    model.SimInfoReadStatus = ReadInfoStatus.Completed;
                }
                else
                {
                    model.SimInfoReadStatus = ReadInfoStatus.NotStarted;
                }

                view.SetSectionContent(ProductInformationType.Sim, information, false);
                view.SetBusyAnimation(false, ProductInformationType.Sim);
                view.FitSectionHeightToContent(ProductInformationType.Sim);
            }
        }

        #endregion
    }
}
