/*
 * Collects repair data in the background whenever the state reports that data is available.
 * Activate subscribes to the state's change event and handles the current availability at once.
 * Each change, like Activate, first cancels the previous run and purges finished tasks. Then, if
 * data is available and processing is enabled, it starts one long-running task on the scheduler's
 * device task scheduler; the task builds a RepairData, has the state fill it and saves it. Public
 * members and the event handler lock on the instance, so in this class the task list and the
 * cancellation source are touched only under that lock. Deactivate and Dispose unsubscribe and
 * cancel; Dispose also waits for every task and disposes an owned state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;

namespace Nokia.CareSuite.PlugIns.RepairDataAgent {
	public abstract class RepairDataAgentBase : IActivatable, IDisposable {
		/// <summary>
		/// Tasks started by TryProcessRepairDataStateAsync; PurgeTasks drops the finished ones
		/// after tracing faults and cancellations.
		/// </summary>
		readonly List<Task> tasks = new List<Task>();
		/// <summary>
		/// Source linked to the scheduler's default token for the latest run; it is null once
		/// CancelAndPurgeTasks has run and no new run was started.
		/// </summary>
		CancellationTokenSource currentCancellationTokenSource;
		readonly IRepairDataAgentState state;
		/// <summary>
		/// When true, Dispose(true) also disposes the state if it implements IDisposable.
		/// </summary>
		readonly bool ownsState;
		readonly IDeviceOperationScheduler deviceOperationScheduler;
		volatile bool isDisposed;
		volatile bool isActive;

		protected RepairDataAgentBase(IRepairDataAgentState state, bool ownsState, IDeviceOperationScheduler deviceOperationScheduler) {
			if (state == null) {
				throw new ArgumentNullException("state");
			}

			if (deviceOperationScheduler == null) {
				throw new ArgumentNullException("deviceOperationScheduler");
			}

			this.state = state;
			this.ownsState = ownsState;
			this.deviceOperationScheduler = deviceOperationScheduler;
		}

		/// <summary>
		/// Dispose(false) returns at once, so finalization neither unsubscribes nor cancels.
		/// </summary>
		~RepairDataAgentBase() {
			Dispose(false);
		}

		public bool IsActive {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				VerifyNotDisposed();
				return isActive;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool TryWaitForPendingTasks(TimeSpan timeout) {
			VerifyNotDisposed();
			return InternalTryWaitForPendingTasks(timeout);
		}

		#region Implementation of IDisposable

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Dispose() {
			// isDisposed is set only after Dispose(true) completes, so a call that throws there
			// can be repeated.
			if (isDisposed) {
				return;
			}

			Dispose(true);

			GC.SuppressFinalize(this);
			isDisposed = true;
		}

		#endregion

		#region Implementation of IActivatable

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Activate() {
			VerifyNotDisposed();

			isActive = true;
			// The handler is subscribed before availability is queried so a change raised in
			// between is not lost; raised on another thread, it blocks on the instance lock until
			// Activate returns.
			state.RepairDataStateChanged += HandleRepairDataStateChanged;

			bool repairDataAvailable = state.QueryRepairDataAvailable();
			InternalProcessRepairDataStateAsync(repairDataAvailable);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Deactivate() {
			VerifyNotDisposed();

			isActive = false;
			state.RepairDataStateChanged -= HandleRepairDataStateChanged;

			// This cancels the running task's token without waiting; the task stays in the list
			// until it finishes and a later purge removes it.
			CancelAndPurgeTasks();
		}

		#endregion

		protected void VerifyNotDisposed() {
			if (isDisposed) {
				throw new ObjectDisposedException(GetType().FullName);
			}
		}

		protected virtual void Dispose(bool disposing) {
			// The finalizer path touches no managed objects.
			if (!disposing) {
				return;
			}

			// Only an active agent is still subscribed and may hold a live cancellation source.
			if (isActive) {
				state.RepairDataStateChanged -= HandleRepairDataStateChanged;
				CancelAndPurgeTasks();
			}

			// A TimeSpan of -1 milliseconds waits without limit, so Dispose blocks until every
			// started task has ended, canceled or not.
			InternalTryWaitForPendingTasks(new TimeSpan(0, 0, 0, 0, -1));

			if (ownsState) {
				var disposable = state as IDisposable;

				if (disposable != null) {
					disposable.Dispose();
				}
			}
		}

		bool TryProcessRepairDataStateAsync(bool repairDataAvailable) {
			// Any earlier run is canceled first, even when no new run will start, so at most one
			// run holds an uncanceled token.
			CancelAndPurgeTasks();
			// Returning false leaves no new task, which InternalProcessRepairDataStateAsync traces
			// as synchronous completion.
			if (!repairDataAvailable || !state.QueryRepairDataProcessingEnabled()) {
				return false;
			}

			// Linking to the scheduler's default token lets either a scheduler-wide cancel or
			// CancelAndPurgeTasks stop the run.
			currentCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(deviceOperationScheduler.DefaultCancellationToken);
			CancellationToken cancellationToken = currentCancellationTokenSource.Token;
			// If the token is canceled before the task starts, the task ends Canceled without
			// running its body; once the body runs, only QueryRepairData receives the token, so
			// SaveRepairData still runs unless an exception stops it.
			Task task = Task.Factory.StartNew(
				() => {
					var repairData = new RepairData {
						CreationTime = state.QueryLocalTime(),
						CountryName = state.QueryCountryName()
					};
					state.QueryRepairData(repairData, cancellationToken);

					state.SaveRepairData(repairData);
				},
				cancellationToken,
				TaskCreationOptions.LongRunning,
				deviceOperationScheduler.DeviceTaskScheduler);

			tasks.Add(task);

			return true;
		}

		void CancelAndPurgeTasks() {
			if (currentCancellationTokenSource != null) {
				currentCancellationTokenSource.Cancel();
				// Cancel comes before Dispose so the task sees the request.
				currentCancellationTokenSource.Dispose();
				currentCancellationTokenSource = null;
			}

			PurgeTasks();
		}

		#region Event handler implementation code

		[MethodImpl(MethodImplOptions.Synchronized)]
		void HandleRepairDataStateChanged(object sender, RepairDataStateEventArgs e) {
			// Events that arrive after Deactivate, or that waited on the lock while Deactivate
			// ran, are ignored.
			if (!isActive) {
				return;
			}

			InternalProcessRepairDataStateAsync(e.IsRepairDataAvailable);
		}
		#endregion

		void InternalProcessRepairDataStateAsync(bool repairDataAvailable) {
			bool tryProcessStateAsync = TryProcessRepairDataStateAsync(repairDataAvailable);
			if (!tryProcessStateAsync) {
				Tracer<RepairDataAgentBase>.WriteVerbose("Processing repair data state has completed synchronously.");
			}
		}

		/// <summary>
		/// Task.WaitAll throws AggregateException when any task faulted or was canceled; this still
		/// counts as finished, and PurgeTasks then traces each fault. An empty list returns true at
		/// once.
		/// </summary>
		bool InternalTryWaitForPendingTasks(TimeSpan timeout) {
			try {
				bool waitResult = Task.WaitAll(tasks.ToArray(), timeout);
				// On timeout the list is left as it is, so a later wait can retry.
				if (!waitResult) {
					return false;
				}
			}
			catch (AggregateException) {
				// Swallow everything
			}

			PurgeTasks();
			return true;
		}

		void PurgeTasks() {
			// The index advances only when a task is kept, because RemoveAt shifts the next task
			// into the current slot. With [done, running, done], slot 0 is removed and the running
			// task moves to 0 and is kept; the index then becomes 1 and the last task is removed.
			for (int index = 0; index < tasks.Count; ) {
				Task task = tasks[index];
				if (task.IsCanceled || task.IsFaulted || task.IsCompleted) {
					// Task is done, purge it, but trace potential exceptions first.
					if (task.IsFaulted) {
						// ReSharper disable once AssignNullToNotNullAttribute
						foreach (Exception taskException in task.Exception.InnerExceptions) {
							Tracer<RepairDataAgentBase>.WriteError(taskException, "An error has occured while executing repair data agent task " + task.Id + ".");
						}
					}
					else if (task.IsCanceled) {
						Tracer<RepairDataAgentBase>.WriteVerbose("Repair data agent task " + task.Id + " has been canceled.");
					}

					tasks.RemoveAt(index);
				}
				else {
					index++;
				}
			}
		}
	}
}
