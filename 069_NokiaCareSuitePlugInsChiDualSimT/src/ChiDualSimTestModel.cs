/*
 * Wraps an IChiTest device connection and keeps one Sim object alive while the device reports a
 * ready state. It turns per-slot SIM readings into localized text and logs each action through
 * IActionReporting. Activate subscribes to StateChanged and replays the current state at once.
 * Deactivate unsubscribes and releases. Every state change releases any previous Sim before it may
 * build a new one, so at most one exists at a time. Listeners learn the outcome through
 * PlugInStarted, PlugInStopped and ErrorOccurred. The read methods rely on a Sim that a ready
 * state has created.
 */
namespace Nokia.CareSuite.PlugIns.ChiDualSimTest
{
	using System;

	using Nokia.CareSuite.ProductAdaptation;
	using Nokia.CareSuite.Reporting.ActionReporting;

	public class ChiDualSimTestModel : IChiDualSimTestModel
	{
		private readonly IChiTest chi;
		private readonly IActionReporting actionReporting;
		/// <summary>
		/// Non-null only between a ready state and the next state change or Deactivate. Each path
		/// that drops it calls Release first.
		/// </summary>
		private Sim sim;

		[System.CLSCompliant(false)]
		public ChiDualSimTestModel(IChiTest chi, IActionReporting actionReporting)
		{
			if (chi == null)
			{
				throw new ArgumentNullException("chi");
			}

			if (actionReporting == null)
			{
				throw new ArgumentNullException("actionReporting");
			}

			this.chi = chi;
			this.actionReporting = actionReporting;
		}

		public event EventHandler<EventArgs> PlugInStarted;

		public event EventHandler<ErrorEventArgs> PlugInStopped;

		public event EventHandler<ErrorEventArgs> ErrorOccurred;

		public void Activate()
		{
			var currentState = chi.GetState();
			// The current state is passed as both old and new so the handler runs the same path as
			// a real transition. A device that is already ready therefore starts immediately on
			// activation.
			var stateChangedArgs = new ChiTestStateChangedEventArgs(currentState, currentState);
			chi.StateChanged += this.HandleChiStateChanged;
			this.HandleChiStateChanged(this.chi, stateChangedArgs);
		}

		public void Deactivate()
		{
			chi.StateChanged -= this.HandleChiStateChanged;
			// This raises PlugInStopped even when no Sim existed, so every deactivation returns
			// listeners to the disconnected state.
			this.ClearAndReportDeviceDisconnected();
		}

		public string ReadSimPresenceStatus(int slot)
		{
			SimPresenceStatus simPresenceStatus = this.sim.ReadSimPresenceStatus(slot);
			switch(simPresenceStatus) 
			{
			// Only NotExecuted counts as a failed action. An empty slot still counts as a
			// successful reading: it reports Succeeded and returns the no-SIM text.
			case SimPresenceStatus.NotExecuted:
				this.SendActionReport(Properties.Resources.ChiSimPresenceCheck, ActionStatus.Failed, Properties.Resources.OperationNotExecuted);
				break;
			default:
				this.SendActionReport(Properties.Resources.ChiSimPresenceCheck, ActionStatus.Succeeded, Properties.Resources.ReadingSucceded);
				break;
			}

			return PrepareSimPresenceStatusText(simPresenceStatus);
		}

		public string ReadSimTestStatus(int slot)
		{
			SimTestStatus simTestStatus = this.sim.ReadSimTestStatus(slot);
			switch(simTestStatus) 
			{
			case SimTestStatus.NotExecuted:
				this.SendActionReport(Properties.Resources.ChiDualSimTest, ActionStatus.Failed, Properties.Resources.OperationNotExecuted);
				break;
			default:
				this.SendActionReport(Properties.Resources.ChiDualSimTest, ActionStatus.Succeeded, Properties.Resources.ReadingSucceded);
				break;
			}

			return PrepareSimTestStatusText(simTestStatus);
		}

		/// <summary>
		/// Maps each of the three known statuses to its resource text. Any other value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static string PrepareSimTestStatusText(SimTestStatus status)
		{
			switch (status)
			{
				case SimTestStatus.SimTestSucceeded:
					return Properties.Resources.SimTestSucceeded;
				case SimTestStatus.SimTestFailed:
					return Properties.Resources.SimTestFailed;
				case SimTestStatus.NotExecuted:
					return Properties.Resources.SimTestNotExecuted;
				default:
					throw new ArgumentOutOfRangeException("status", "Unexpected value of SimTestStatus");
			}
		}		

		private static string PrepareSimPresenceStatusText(SimPresenceStatus status)
		{
			switch (status)
			{
				case SimPresenceStatus.SimPresent:
					return Properties.Resources.SimPresent;
				case SimPresenceStatus.SimNotFound:
					return Properties.Resources.NoSim;
				case SimPresenceStatus.NotExecuted:
					return Properties.Resources.PresenceCheckNotExecuted;
				default:
					throw new ArgumentOutOfRangeException("status", "Unexpected value of SimPresenceStatus");
			}
		}
		private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs args)
		{
			// The old Sim is released on every transition, including ready to ready, so each new
			// ready state gets a fresh Sim.
			if (this.sim != null) 
			{
				this.sim.Release();
				this.sim = null;
			}
			// A null NewState is handled like a not-ready state and goes to the disconnected path.
			if (args.NewState != null && args.NewState.IsReady)
			{
				try 
				{
					this.sim = new Sim(chi);
				}
				catch (InvalidOperationException ex)
				{
					// If construction fails with InvalidOperationException, sim stays null and
					// PlugInStarted is not raised. Listeners get the failure report plus
					// ErrorOccurred carrying the exception.
					this.SendActionReport(Properties.Resources.ChiDualSimTest, ActionStatus.Failed, Properties.Resources.ChangeProductModeMessage);
					this.ReportOperationFailed(ex);
					return;
				}
				this.SendActionReport(Properties.Resources.ChiDualSimTest, ActionStatus.Succeeded, Properties.Resources.TestStartedMessage);
				// Raised only after the success report, once sim holds a usable instance.
				Utilities.RaiseEvent(PlugInStarted, this, EventArgs.Empty);
			}
			else
			{
				this.ClearAndReportDeviceDisconnected();
			}
		}
		
		private void ClearAndReportDeviceDisconnected()
		{
			if (this.sim != null) 
			{
				this.sim.Release();
				this.sim = null;
			}
			// The disconnected message is sent whatever caused the stop, including a plain
			// Deactivate.
			Utilities.RaiseEvent(this.PlugInStopped, this, new ErrorEventArgs(Properties.Resources.ProductDisconnectedMessage));
		}
		
		private void SendActionReport(string action, ActionStatus status, string message)
		{
			// Every report carries the same feature name, so only action, status and message vary
			// between calls.
			this.actionReporting.Send(new ActionReport(Properties.Resources.FeatureNameForActionReporting, action, status, message));
		}

		private void ReportOperationFailed(Exception ex)
		{
			// Pairs the generic failure text with the exception so listeners receive both.
			Utilities.RaiseEvent(this.ErrorOccurred, this, new ErrorEventArgs(Properties.Resources.TestFailedMessage, ex));
		}
	}
}
