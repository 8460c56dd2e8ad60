namespace Nokia.CareSuite.PlugIns.GammaRepairDataAgent
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Threading;

    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.RepairDataAgent;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Gamma.Common;
    using Nokia.Gamma.ProductInformation;

    public sealed partial class GammaRepairDataAgent
    {
        /// <summary>
        /// A repair data agent state implementation for the Gamma IS.
        /// </summary>
        internal sealed class GammaRepairDataAgentState : RepairDataAgentStateBase
        {
            /// <summary>
            /// The Gamma ISI adapter.
            /// </summary>
            private readonly IGammaIsi gammaIsi;

            public GammaRepairDataAgentState(IPreferences preferences, IGammaIsi gammaIsi)
                : base(preferences)
            {
                // The constructor subscribes to this adapter's events right away, so a null
                // adapter has to be rejected before anything else runs.
                if (gammaIsi == null)
                {
                    throw new ArgumentNullException("gammaIsi");
                }

                this.gammaIsi = gammaIsi;
                // This subscription keeps the state alive as long as the adapter is; it is removed
                // only in Dispose when disposing is true.
                this.gammaIsi.StateChanged += this.HandleGammaStateChanged;

                // The finalizer is suppressed at construction, so unsubscribing depends on Dispose
                // being called explicitly.
                GC.SuppressFinalize(this);
            }

            public override bool QueryRepairDataAvailable()
            {
                // We can read repair data only when the IS is ready and a product is connected
                GammaIsiState state = this.gammaIsi.GetState();
                // Both flags are needed, and the state-changed handler uses the same rule, so the
                // polled and pushed availability always agree.
                return state.IsReady && state.IsProductConnected;
            }

            protected override void QueryRepairDataCore(RepairData repairData, CancellationToken cancellationToken)
            {
                // Initialize product information reader
                ProductInformation productInformation = new ProductInformation(this.gammaIsi.GetIsiConnectivity());
                // The reader is initialized before any item is read; a new reader is created for
                // every query.
                productInformation.Initialize();

                // Each item is read on its own: a failed read is traced and leaves that field at
                // null, and the remaining items are still read.
                repairData.ProductionSerialNumber = this.ReadItem(new Func<string>(productInformation.ReadPsn), cancellationToken);
                // The IMEI is stored as the serial number, while the production serial number goes
                // into its own field.
                repairData.SerialNumber = this.ReadItem(new Func<string>(productInformation.ReadImei), cancellationToken);
                repairData.ProductCode = this.ReadItem(new Func<string>(productInformation.ReadProductCode), cancellationToken);
                repairData.SoftwareVersion = this.ReadItem(new Func<string>(productInformation.ReadSwVersion), cancellationToken);
                repairData.ProductType = this.ReadItem(new Func<string>(productInformation.ReadTypeDesignator), cancellationToken);
                // The double assignment writes the same value to the same property twice, so the
                // result is the single hardware ID read.
                repairData.HardwareVersion = repairData.HardwareVersion = this.ReadItem(new Func<string>(productInformation.ReadHwId), cancellationToken);
                // The product name is filled by a second read of the type designator, so it
                // matches the product type unless the two reads differ.
                repairData.ProductName = this.ReadItem(new Func<string>(productInformation.ReadTypeDesignator), cancellationToken);
            }

            /// <summary>
            /// Only the event is unhooked here; the adapter is injected and is not disposed by this
            /// state.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    this.gammaIsi.StateChanged -= this.HandleGammaStateChanged;
                }

                base.Dispose(disposing);
            }

            /// <summary>
            /// Reads the particular item.
            /// </summary>
            /// <typeparam name="T">The item type.</typeparam>
            /// <param name="func">The function that is used to read the item.</param>
            /// <param name="cancellationToken">Cancellation token.</param>
            /// <returns>The item read.</returns>
            private T ReadItem<T>(Func<T> func, CancellationToken cancellationToken)
            {
                Exception exception;
                // The exception is discarded here; callers see only the value, which is default(T)
                // on failure.
                return this.ReadValue(func, cancellationToken, out exception);
            }

            /// <summary>
            /// Reads the value.
            /// </summary>
            /// <typeparam name="T">The value type.</typeparam>
            /// <param name="func">The function that is used to read the value.</param>
            /// <param name="cancellationToken">Cancellation token.</param>
            /// <param name="error">The exception if something bad happened.</param>
            /// <returns>The value.</returns>
            private T ReadValue<T>(Func<T> func, CancellationToken cancellationToken, out Exception error)
            {
                // Cancellation is checked before each read and propagates as an exception, so a
                // cancelled query stops between items instead of returning partial defaults.
                cancellationToken.ThrowIfCancellationRequested();

                T value = default(T);
                try
                {
                    value = func();
                    error = null;
                }
                catch (Exception e)
                {
                    Tracer<GammaRepairDataAgent>.WriteError(e);
                    error = e;
                }

                return value;
            }

            /// <summary>
            /// Tries the specified reader.
            /// </summary>
            /// <typeparam name="TResult">The type of the result.</typeparam>
            /// <param name="reader">The reader.</param>
            /// <param name="cancellationToken">The cancellation token.</param>
            /// <param name="result">The result.</param>
            /// <returns>True if we were successful, false otherwise.</returns>
            private bool TryRead<TResult>(Func<TResult> reader, CancellationToken cancellationToken, out TResult result)
            {
                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    // Only COMException is turned into a false result; any other exception from
                    // the reader propagates to the caller.
                    result = reader();
                }
                catch (COMException)
                {
                    result = default(TResult);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Handles the <see cref="IGammaIsi.StateChanged"/>.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The <see cref="GammaIsiStateChangedEventArgs"/> instance
            /// containing the event data.</param>
            private void HandleGammaStateChanged(object sender, GammaIsiStateChangedEventArgs e)
            {
                // The event argument carries availability computed from the new state in the
                // event, not from a fresh GetState call.
                this.OnRepairDataStateChanged(new RepairDataStateEventArgs(e.NewState.IsProductConnected && e.NewState.IsReady));
            }
        }
    }
}
