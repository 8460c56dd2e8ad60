/*
 * While started, keeps the host feature with a fixed name active exactly when it has a current
 * implementation and is supported. TryStart subscribes to feature updates and then brings the
 * feature's present state into line; each later update for that feature is handled the same way.
 * TryStop unsubscribes and deactivates the feature regardless of its state. Dispose stops once and
 * marks the controller disposed. Public members and the update handler lock on the instance.
 */
using System;
using System.Runtime.CompilerServices;
using Nokia.CareSuite.PlugIns.FeatureHost;

namespace Nokia.CareSuite.PlugIns.RepairDataAgent {
	public sealed class RepairDataController : IDisposable {
		const string RepairDataAgentFeatureName = "Repair Data Agent";
		readonly IFeatureHost featureHost;
		volatile bool isDisposed;
		volatile bool isStarted;

		public RepairDataController(IFeatureHost featureHost) {
			if (featureHost == null) {
				throw new ArgumentNullException("featureHost");
			}

			this.featureHost = featureHost;
		}

		public bool IsStarted {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				CheckDisposed();

				return isStarted;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool TryStart() {
			CheckDisposed();

			// Returning early avoids attaching the handler twice.
			if (isStarted) {
				return false;
			}

			featureHost.FeatureUpdated += HandleFeatureUpdated;

			Feature featureTemp = featureHost.GetFeature(RepairDataAgentFeatureName);
			// A feature that does not exist yet is left alone; it is handled when an update for it
			// arrives.
			if (featureTemp != null) {
				TryCoerceFeatureActivationState(featureTemp);
			}

			isStarted = true;
			return true;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool TryStop() {
			CheckDisposed();

			if (!isStarted) {
				return false;
			}

			featureHost.FeatureUpdated -= HandleFeatureUpdated;
			// The feature is deactivated even if this controller never activated it.
			featureHost.SetIsActive(RepairDataAgentFeatureName, false);

			isStarted = false;
			return true;
		}
		
		#region Implementation of IDisposable

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Dispose() {
			if (isDisposed) {
				return;
			}

			// isDisposed is set in finally, so the controller counts as disposed even if TryStop
			// throws.
			try {
				TryStop();
			}
			finally {
				isDisposed = true;
			}
		}

		#endregion

		void TryCoerceFeatureActivationState(Feature feature) {
			// Updates for other features are ignored; the name match ignores case.
			if (!string.Equals(feature.Name, RepairDataAgentFeatureName, StringComparison.OrdinalIgnoreCase)) {
				return;
			}

			if (!feature.IsActive && feature.CurrentImplementation != null && feature.IsSupported) {
				featureHost.SetIsActive(RepairDataAgentFeatureName, true);
			}
			else if (feature.IsActive) {
				if (feature.CurrentImplementation == null || !feature.IsSupported) {
					featureHost.SetIsActive(RepairDataAgentFeatureName, false);
				}
			}
		}

		#region Mutator delegate implementation

		[MethodImpl(MethodImplOptions.Synchronized)]
		void HandleFeatureUpdated(object sender, FeatureUpdatedEventArgs args) {
			// Updates that waited on the lock while TryStop ran are dropped.
			if (!isStarted) {
				return;
			}

			TryCoerceFeatureActivationState(args.NewFeature);
		}

		#endregion

		void CheckDisposed() {
			if (isDisposed) {
				throw new ObjectDisposedException(typeof(RepairDataController).FullName);
			}
		}
	}
}
