/*
 * Presents product information as collapsible sections whose rows are loaded on demand from the
 * product information state. Activation subscribes to the state's events, reloads the auto-read
 * preference, enables the sections and may start reading the first one. Deactivation unsubscribes,
 * cancels running reads and collapses the sections. Expanding a section queues a read that runs on
 * the device operation scheduler. A set of section headers stops the same section being queried
 * twice until the next deactivation. Most entry points are marked Synchronized, so they and the
 * continuation's lock(this) all serialise on this presenter instance.
 */
namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;

    /// <summary>
    /// Presenter for product information view.
    /// </summary>
    internal class ProductInfoPresenter
    {
        #region Fields

        private readonly IProductInfoView view;

        private readonly IProductInformationState state;

        private readonly Nokia.CareSuite.Preferences.IPreferences preferences;

        /// <summary>
        /// Headers of sections whose query has started or finished; an expand of a header already
        /// listed reads nothing new. Cleared on deactivation, and a header is removed again when
        /// its query neither completed nor was cancelled by deactivation.
        /// </summary>
        private readonly List<string> startedQueries = new List<string>();

        private readonly IDeviceOperationScheduler deviceOperationScheduler;

        /// <summary>
        /// Source for the current activation period; deactivation cancels it and swaps in a fresh
        /// one, so only queries started before that point see cancellation.
        /// </summary>
        private CancellationTokenSource currentCancellationTokenSource;

        /// <summary>
        /// Volatile because the event handlers check it to ignore events raised after deactivation.
        /// </summary>
        private volatile bool isActive;

        private bool readInfoAutomatically;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInfoPresenter"/> class.
        /// </summary>
        /// <param name="view">Product information view.</param>
        /// <param name="state">Product information state provider.</param>
        /// <param name="preferences">Preferences provider.</param>
        /// <param name="deviceOperationScheduler">
        /// Scheduler for all tasks to be executed on device.
        /// </param>
        public ProductInfoPresenter(IProductInfoView view, IProductInformationState state, Nokia.CareSuite.Preferences.IPreferences preferences, IDeviceOperationScheduler deviceOperationScheduler)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (state == null)
            {
                throw new ArgumentNullException("state");
            }

            if (deviceOperationScheduler == null)
            {
                throw new ArgumentNullException("deviceOperationScheduler");
            }

            this.view = view;
            this.state = state;
            // Preferences is not null-checked like the other arguments; ReloadPreferences and the
            // auto-read handler dereference it.
            this.preferences = preferences;
            this.deviceOperationScheduler = deviceOperationScheduler;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets ProductInfo plugin to active state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void OnActivate()
        {
            this.isActive = true;
            // A new source per activation, so queries started now are not tied to a source
            // cancelled earlier.
            this.currentCancellationTokenSource = new CancellationTokenSource();
            this.state.ProductInformationStateChanged += this.HandleProductInformationAvailabilityChanged;
            this.state.ProductInformationChanged += this.HandleProductInformationChanged;
            this.ReloadPreferences();
            // Runs inside this method's lock; ProcessProductInfoStateInternalAsync is also
            // Synchronized, and the same thread may re-enter the monitor.
            this.OnActivateInternal(this.state.QueryProductInformationAvailable());
        }

        /// <summary>
        /// Sets ProductInfo plugin to inactive state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void OnDeactivate()
        {
            this.isActive = false;
            this.state.ProductInformationStateChanged -= this.HandleProductInformationAvailabilityChanged;
            this.state.ProductInformationChanged -= this.HandleProductInformationChanged;
            this.OnDeactivateInternal();
        }

        /// <summary>
        /// Initialize the product information sections.
        /// </summary>
        public void OnHandleCreated()
        {
            // Gives queries a token even if a section is expanded before OnActivate has run.
            this.currentCancellationTokenSource = new CancellationTokenSource();

            foreach (string headerTitle in this.state.QuerySectionsNames())
            {
                IProductInfoSection section = this.view.CreateSection();
                section.Header = headerTitle;
                this.view.AddSection(section);
            }
        }

        /// <summary>
        /// Updates section state of view.
        /// </summary>
        /// <param name="section">The section whose expanded state has been toggled.</param>
        public void OnSectionExpandedChanged(IProductInfoSection section)
        {
            if (section.IsExpanded)
            {
                // Queued so the caller does not wait on the presenter lock that
                // ProcessProductInfoStateInternalAsync takes.
                ThreadPool.QueueUserWorkItem(
                                            _ =>
                                            {
                                                this.ProcessProductInfoStateInternalAsync(section);
                                            });
            }
        }

        /// <summary>
        /// Processes automatic reading option.
        /// </summary>
        /// <param name="checkBoxChecked">
        /// New state of automatic reading check box - true if it is checked, otherwise false.
        /// </param>
        public void OnAutoReadCheckBoxCheckedChanged(bool checkBoxChecked)
        {
            this.readInfoAutomatically = checkBoxChecked;
            // Persisted under the same key that ReloadPreferences reads on the next activation.
            this.preferences.GetApplicationPreferenceAccessor().Write("AutomaticProductInfoReadingEnabled", checkBoxChecked);
            // Uses the queued variant so this call returns without waiting on the presenter lock.
            this.TryReadProductInfoAutomaticallyAsync(this.state.QueryProductInformationAvailable(), checkBoxChecked);
        }

        /// <summary>
        /// Processes clicking on error column cell.
        /// </summary>
        /// <param name="row">Product info row corresponding to clicked cell.</param>
        public void OnErrorColumnCellClick(IProductInfoRow row)
        {
            if (row.Error != null)
            {
                this.view.ShowErrorDialog(row.Error);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps item status to row text color; an undefined enum value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static Color GetForegroundColor(ProductInformationItemStatus status)
        {
            switch (status)
            {
                case ProductInformationItemStatus.None:
                    return Color.Black;
                case ProductInformationItemStatus.Succeeded:
                    return Color.Green;
                case ProductInformationItemStatus.Warning:
                    return Color.DarkOrange;
                case ProductInformationItemStatus.Faulted:
                    return Color.Red;

                default:
                    throw new ArgumentOutOfRangeException("status");
            }
        }

        private void OnActivateInternal(bool stateAvailable)
        {
            bool readAutomatic = this.readInfoAutomatically;
            // With the state unavailable every section is disabled, but the view's checkbox still
            // reflects the stored preference.
            foreach (IProductInfoSection section in this.view.Sections)
            {
                section.IsEnabled = stateAvailable;
            }

            this.view.SetReadInfoAutomatically(readAutomatic);
            this.TryReadProductInfoAutomatically(stateAvailable, readAutomatic);
        }

        private void OnDeactivateInternal()
        {
            if (this.currentCancellationTokenSource != null)
            {
                // Cancelling makes activeToken report cancellation in pending continuations, so
                // their headers stay in startedQueries until the Clear below.
                this.currentCancellationTokenSource.Cancel();
                this.currentCancellationTokenSource = new CancellationTokenSource();
            }

            this.startedQueries.Clear();
            this.CollapseAndDisableSections();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void ProcessProductInfoStateInternalAsync(IProductInfoSection section)
        {
            // Expands the section when the read was started by auto-read rather than by the user.
            section.IsExpanded = true;

            // Example: expanding "A" twice adds "A" once and starts one query; the second call
            // returns here.
            if (this.startedQueries.Contains(section.Header))
            {
                return;
            }

            this.startedQueries.Add(section.Header);

            // Linked so a query stops when either the scheduler's default token or this
            // activation's token is cancelled.
            CancellationTokenSource linkedCancellationTokenSource =
                CancellationTokenSource.CreateLinkedTokenSource(
                    this.deviceOperationScheduler.DefaultCancellationToken,
                    this.currentCancellationTokenSource.Token);

            CancellationToken cancellationToken = linkedCancellationTokenSource.Token;
            // Captured now, because OnDeactivateInternal replaces currentCancellationTokenSource
            // and the continuation must test the source this query belongs to.
            CancellationToken activeToken = this.currentCancellationTokenSource.Token;
            bool completed = false;

            // Shows the busy state at once, before the task is picked up by the device scheduler.
            section.Clear();
            section.IsBusy = true;

            Task.Factory.StartNew(
                () =>
                {
                    section.Clear();
                    section.IsBusy = true;
                    try
                    {
                        ReadOnlyCollection<ProductInformationItem> items =
                            this.state.QueryProductInformation(
                                section.Header,
                                cancellationToken);

                        IEnumerable<IProductInfoRow> rows =
                                items.Select(
                                        item =>
                                        new ProductInfoRow(
                                            item.Key,
                                            item.Value,
                                            item.Error,
                                            GetForegroundColor(item.Status)));

                        section.IsBusy = false;
                        section.SetRows(rows);
                        completed = true;
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    catch (Exception ex)
                    {
                        Tracer<ProductInfoPresenter>.WriteError(ex);
                        // Rethrown after tracing, so the task is faulted; the continuation runs
                        // either way.
                        throw;
                    }
                }, 
                cancellationToken,
                TaskCreationOptions.PreferFairness,
                this.deviceOperationScheduler.DeviceTaskScheduler).ContinueWith(
                    task =>
                    {
                        // A failed or scheduler-cancelled query frees its header so a later expand
                        // retries it; after deactivation the header is left for
                        // OnDeactivateInternal's Clear.
                        if (!completed && !activeToken.IsCancellationRequested)
                        {
                            // Same monitor that the Synchronized methods use, so the removal does
                            // not interleave with Contains and Add.
                            lock (this)
                            {
                                this.startedQueries.Remove(section.Header);
                            }

                            section.IsBusy = false;
                        }

                        // Always disposed once the query ends, whatever its outcome.
                        linkedCancellationTokenSource.Dispose();
                    },
                    TaskScheduler.Default);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void HandleProductInformationAvailabilityChanged(object sender, ProductInformationStateEventArgs e)
        {
            if (!this.isActive)
            {
                return;
            }

            if (e.IsProductInformationAvailable)
            {
                // Going from ready to ready again resets the sections, cancels reads and clears
                // started headers, before activation re-enables them.
                if (e.OldStateIsReady)
                {
                    this.OnDeactivateInternal();
                }

                this.OnActivateInternal(true);
            }
            else
            {
                this.OnDeactivateInternal();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void HandleProductInformationChanged(object sender, ProductInformationEventArgs e)
        {
            if (!this.isActive)
            {
                return;
            }

            // First throws InvalidOperationException if no section has the event's section name.
            IProductInfoSection matchingSection = this.view.Sections.First(s => s.Header == e.SectionName);
            IProductInfoRow row = new ProductInfoRow(
                e.ProductInformationItem.Key,
                e.ProductInformationItem.Value,
                e.ProductInformationItem.Error,
                GetForegroundColor(e.ProductInformationItem.Status));

            // Updates a single row in place rather than re-running the section query.
            matchingSection.UpdateRow(row);
        }

        private void CollapseAndDisableSections()
        {
            foreach (IProductInfoSection section in this.view.Sections)
            {
                section.IsExpanded = false;
                section.IsEnabled = false;
                // Clearing together with the startedQueries reset means the next expand queries
                // the device again.
                section.Clear();
            }
        }

        /// <summary>
        /// Same checks as TryReadProductInfoAutomatically, but the read is queued to the thread
        /// pool instead of run on the calling thread.
        /// </summary>
        private void TryReadProductInfoAutomaticallyAsync(bool stateAvailable, bool readAutomatic)
        {
            if (readAutomatic)
            {
                if (stateAvailable)
                {
                    IProductInfoSection firstSection = this.view.Sections.FirstOrDefault();
                    if (firstSection != null)
                    {
                        ThreadPool.QueueUserWorkItem(
                            _ =>
                            {
                                this.ProcessProductInfoStateInternalAsync(firstSection);
                            });
                    }
                }
            }
        }

        /// <summary>
        /// Called from OnActivateInternal, which already holds the presenter lock, so the read
        /// starts directly.
        /// </summary>
        private void TryReadProductInfoAutomatically(bool stateAvailable, bool readAutomatic)
        {
            if (readAutomatic)
            {
                if (stateAvailable)
                {
                    IProductInfoSection firstSection = this.view.Sections.FirstOrDefault();
                    if (firstSection != null)
                    {
                        this.ProcessProductInfoStateInternalAsync(firstSection);
                    }
                }
            }
        }

        private void ReloadPreferences()
        {
            // Read<bool> supplies the value; what it returns for a missing key depends on the
            // preferences accessor.
            this.readInfoAutomatically =
                this.preferences.GetApplicationPreferenceAccessor().Read<bool>("AutomaticProductInfoReadingEnabled");
        }

        #endregion
    }
}
