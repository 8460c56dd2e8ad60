/*
 * Base for agent states: subclasses report availability and fill device fields, while this class
 * supplies local time and the current region's English name, decides whether processing is
 * enabled, and saves records. The enabled flag is read once from application preferences and
 * cached as an int. A preference-changed event with the same name resets the cache, so the next
 * query reads it again. Each save builds a RepairDataStore for a directory taken from a
 * preference, or from the log path when reading that preference throws ArgumentNullException.
 * Subclasses raise RepairDataStateChanged through OnRepairDataStateChanged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.RepairDataAgent {
	public abstract class RepairDataAgentStateBase : IRepairDataAgentState, IDisposable {
		const string RepairDataProcessingEnabledPreferenceName = "RepairDataProcessingEnabled";

		/// <summary>
		/// Values cached in repairDataProcessing; Undetermined (0) means the preference must be
		/// read again.
		/// </summary>
		enum RepairDataProcessing {
			Undetermined = 0,
			ReadAndSave = 1,
			DoNotReadOrSave = 2
		}

		readonly IPreferences preferences;
		IPreferencesAccessor cachedApplicationPreferenceAccessor;
		volatile bool isDisposed;

		/// <summary>
		/// Held as an int so that Interlocked and Thread.VolatileRead/VolatileWrite can work on it.
		/// </summary>
		int repairDataProcessing;

		public abstract bool QueryRepairDataAvailable();

		protected abstract void QueryRepairDataCore(RepairData repairData, CancellationToken cancellationToken);

		protected RepairDataAgentStateBase(IPreferences preferences) {
			if (preferences == null) {
				throw new ArgumentNullException("preferences");
			}

			this.preferences = preferences;
			// This subscription lasts until Dispose(true); the finalizer does not remove it.
			this.preferences.PreferenceChanged += HandlePreferencesChanged;
		}

		~RepairDataAgentStateBase() {
			Dispose(false);
		}

		/// <summary>
		/// Fetches the accessor lazily; if two threads both fetch it, CompareExchange keeps the
		/// first one stored, but each caller uses the accessor it fetched.
		/// </summary>
		IPreferencesAccessor PreferenceAccessor {
			get {
				IPreferencesAccessor accessor = cachedApplicationPreferenceAccessor;
				if (accessor == null) {
					accessor = preferences.GetApplicationPreferenceAccessor();
					Interlocked.CompareExchange(ref cachedApplicationPreferenceAccessor, accessor, null);
				}

				return accessor;
			}
		}

		#region Implementation of IRepairDataAgentState

		public event EventHandler<RepairDataStateEventArgs> RepairDataStateChanged;

		public virtual DateTime QueryLocalTime() {
			return DateTime.Now;
		}

		public virtual string QueryCountryName() {
			return RegionInfo.CurrentRegion.EnglishName;
		}

		public void QueryRepairData(RepairData repairData, CancellationToken cancellationToken) {
			if (repairData == null) {
				throw new ArgumentNullException("repairData");
			}

			QueryRepairDataCore(repairData, cancellationToken);
		}

		public virtual bool QueryRepairDataProcessingEnabled() {
			// VolatileRead sees a reset written by HandlePreferencesChanged on another thread.
			var repairDataProcessingTemp = (RepairDataProcessing)Thread.VolatileRead(ref repairDataProcessing);

			RepairDataProcessing repairDataProcessingResult;
			switch (repairDataProcessingTemp) {
				case RepairDataProcessing.ReadAndSave:
					return true;
				case RepairDataProcessing.DoNotReadOrSave:
					return false;
				// Undetermined, or any other stored number, leads to a preference read.
				default:
					try {
						repairDataProcessingResult = PreferenceAccessor.Read<bool>(RepairDataProcessingEnabledPreferenceName)
							? RepairDataProcessing.ReadAndSave
							: RepairDataProcessing.DoNotReadOrSave;
					}
					catch (ArgumentNullException) {
						// ReadPreference can throw with ArgumentNullException if the preference is defined but has no default value.
						repairDataProcessingResult = RepairDataProcessing.DoNotReadOrSave;
					}

					// The result is stored only if the cache is still Undetermined, so a value
					// from a concurrent read is not overwritten; this call returns its own result
					// either way.
					Interlocked.CompareExchange(ref repairDataProcessing, (int)repairDataProcessingResult, (int)RepairDataProcessing.Undetermined);
					return repairDataProcessingResult == RepairDataProcessing.ReadAndSave;
			}
		}

		public void SaveRepairData(RepairData repairData) {
			if (repairData == null) {
				throw new ArgumentNullException("repairData");
			}

			SaveRepairDataCore(repairData);
		}

		public void Dispose() {
			if (isDisposed) {
				return;
			}

			Dispose(true);
			GC.SuppressFinalize(this);
			isDisposed = true;
		}

		#endregion

		/// <summary>
		/// A new store is built for each save, so Location is computed again from preferences every
		/// time.
		/// </summary>
		protected virtual void SaveRepairDataCore(RepairData repairData) {
			var repairDataStore = new RepairDataStore {
				Location = QueryRepairDataStoreLocation()
			};

			repairDataStore.Add(repairData);
		}

		/// <exception cref="UriFormatException">
		/// Repair data store file path specified by the <see cref="IPreferences"/> is invalid.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// Repair data store file path is not defined by the <see cref="IPreferences"/>.
		/// </exception>
		protected virtual Uri QueryRepairDataStoreLocation() {
			string repairDataDirectoryPath;
			try {
				repairDataDirectoryPath = PreferenceAccessor.Read<string>("RepairDataDirectoryPath");
			}
			catch (ArgumentNullException) {
				string logPath = PreferenceAccessor.Read<string>("LogPath");
				repairDataDirectoryPath = Path.Combine(logPath, "Product Information Files");
			}

			// The $(CommonApplicationData) token becomes the machine-wide application data folder.
			// The result must parse as a Uri, and an absolute local path becomes a file Uri, which
			// the store turns back into a local path.
			repairDataDirectoryPath = repairDataDirectoryPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
			return new Uri(repairDataDirectoryPath);
		}

		protected virtual void OnRepairDataStateChanged(RepairDataStateEventArgs args) {
			// Copying the delegate first means a handler removed on another thread cannot leave a
			// null invocation.
			EventHandler<RepairDataStateEventArgs> eventHandlers = RepairDataStateChanged;
			if (eventHandlers != null) {
				eventHandlers(this, args);
			}
		}

		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				preferences.PreferenceChanged -= HandlePreferencesChanged;
			}
		}

		void HandlePreferencesChanged(object sender, PreferenceChangedEventArgs e) {
			if (string.Equals(e.PreferencesName, RepairDataProcessingEnabledPreferenceName, StringComparison.Ordinal)) {
				// Resetting to Undetermined (0) makes the next QueryRepairDataProcessingEnabled
				// read the preference again; other preference names are ignored.
				Thread.VolatileWrite(ref repairDataProcessing, 0);
			}
		}
	}
}
