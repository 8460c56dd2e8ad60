/*
 * Keeps one shared flashing object per connection id, handed out by CreateInstance with a
 * reference count and torn down only when the last holder releases it. Initialize builds raw
 * messaging over the connection and starts the ProgrammerAdaptation's threads and event
 * subscriptions; Program must come after it. Program passes the file and an option string to that
 * adaptation and turns its byte-count progress events into percentage events. The static
 * dictionary and its lock are shared by every instance, so creation and release across all
 * connections are serialized.
 */
namespace Nokia.Pelravik.Uefi.FlashApp
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Threading;
	using Nokia.Pelravik.Connectivity;
	using Nokia.Pelravik.Connectivity.RawMessaging;
	using Nokia.Pelravik.Diagnostics;
	using Nokia.Pelravik.Uefi.FlashApp.CoreProgrammerAdaptation;

	public class PelravikRDFlashApp : IPelravikRDFlashApp
	{
		public event EventHandler<ProgressionEventArgs> ProgressChanged;

		/// <summary>
		/// Maps a connection id to the one instance serving it; it is read or written only while
		/// holding the lock below.
		/// </summary>
		private static readonly Dictionary<string, PelravikRDFlashApp> PelravikRDFlashAppInstances;
		private static readonly object PelravikRDFlashAppInstancesFlagLock;

		private readonly IPelravikConnection pelravikConnection;

		private IPelravikRawMessaging pelravikRawMessaging;
		private String connectionId;

		/// <summary>
		/// Running totals fed by ProgrammerAdaptationProgressChange; bytesProgrammed and
		/// remainingBytes are reset at the start of each Program call.
		/// </summary>
		private long bytesProgrammed;
		private long remainingBytes;
		private int currentProgressPercentage;

		private long totalFileSize;

		private bool initialized;
		private bool released;
		/// <summary>
		/// Number of CreateInstance calls not yet matched by a release; it is changed only under
		/// the instance lock.
		/// </summary>
		private int ReferenceCount { set; get; }
		private ProgrammerAdaptation programmerAdaptation;

		static PelravikRDFlashApp()
		{
			PelravikRDFlashAppInstancesFlagLock = new object();
			PelravikRDFlashAppInstances = new Dictionary<String, PelravikRDFlashApp>();
		}

		[CLSCompliant(false)]
		protected PelravikRDFlashApp(IPelravikConnection pelravikConnection)
		{
			if (pelravikConnection == null) throw new ArgumentNullException("pelravikConnection");
			this.connectionId = pelravikConnection.GetConnectionId();
			this.pelravikConnection = pelravikConnection;
			programmerAdaptation = new ProgrammerAdaptation(this.pelravikConnection);
			programmerAdaptation.ProgressChange += ProgrammerAdaptationProgressChange;
		}

		public void Initialize()
		{
			// It's ok to initialize again, if not released yet.
			if (released) throw new ObjectDisposedException(ToString());
			// The initialized flag is set only after every step, so a failure part way leaves it
			// false and a later call repeats all steps.
			if (initialized) return;

			this.pelravikRawMessaging = PelravikRawMessaging.CreateInstance(pelravikConnection);
			((IInitializable)this.pelravikRawMessaging).Initialize();

			this.programmerAdaptation.Initialize();
			this.programmerAdaptation.StartThreads();
			this.programmerAdaptation.SubscribeEvents();

			this.initialized = true;
		}

		public void Release()
		{
			Release(true);
			// The public call always does the full teardown; SuppressFinalize then stops the
			// runtime from finalizing this object.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Each call drops one reference, and while other holders remain it returns early and
		/// leaves everything running. With release false, the adaptation and raw messaging are left
		/// untouched and only the flags change. Example: two CreateInstance calls give a count of
		/// 2; the first Release lowers it to 1 and returns, and the second lowers it to 0 and tears
		/// down.
		/// </summary>
		protected virtual void Release(bool release)
		{
			if (released) return;

			ReleaseInstance(this.connectionId);
			if (ReferenceCount > 0)
				return;

			if (release)
			{
				if (this.programmerAdaptation != null)
				{
					// Teardown runs in the reverse order of Initialize: handler and events off,
					// threads stopped, then the adaptation itself released.
					this.programmerAdaptation.ProgressChange -= ProgrammerAdaptationProgressChange;
					this.programmerAdaptation.UnsubscribeEvents();
					this.programmerAdaptation.StopThreads();
					this.programmerAdaptation.Release();
					this.programmerAdaptation = null;
				}

				if (this.pelravikRawMessaging != null)
				{
					((IReleasable)this.pelravikRawMessaging).Release();
					this.pelravikRawMessaging = null;
				}
			}
			this.released = true;
			this.connectionId = String.Empty;
		}

		private static void ReleaseInstance(String connectionId)
		{
			// Waits up to 5000 ms for the shared lock and throws
			// SimultaneousResourceHandlingException rather than blocking longer.
			if (!Monitor.TryEnter(PelravikRDFlashAppInstancesFlagLock, 5000))
			{
				var message = "The method is being called simultaneously, simultaneous resource handling is prohibited.";
				Tracer<PelravikFlashApp>.WriteInformation(message);
				throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
			}
			try
			{
				// An id with no entry, such as one already removed, changes nothing.
				if (PelravikRDFlashAppInstances.ContainsKey(connectionId))
				{
					var pelravikRDFlashApp = PelravikRDFlashAppInstances[connectionId];
					pelravikRDFlashApp.ReferenceCount--;
					// At zero the entry is removed, so the next CreateInstance for this id builds
					// a fresh object.
					if (pelravikRDFlashApp.ReferenceCount <= 0)
					{
						PelravikRDFlashAppInstances.Remove(connectionId);
					}
				}
			}
			finally
			{
				Monitor.Exit(PelravikRDFlashAppInstancesFlagLock);
			}
		}

		[CLSCompliant(false)]
		public static IPelravikRDFlashApp CreateInstance(IPelravikConnection pelravikConnection)
		{
			if (pelravikConnection == null) throw new ArgumentNullException("pelravikConnection");


			// Same 5000 ms guard as ReleaseInstance, so creation and release never touch the
			// dictionary at the same time.
			if (!Monitor.TryEnter(PelravikRDFlashAppInstancesFlagLock, 5000))
			{
				var message = "The method is being called simultaneously, simultaneous resource handling is prohibited.";
				Tracer<PelravikFlashApp>.WriteInformation(message);
				throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
			}
			try
			{
				// The first call for an id creates the instance; later calls reuse it and only
				// raise the count.
				if (!PelravikRDFlashAppInstances.ContainsKey(pelravikConnection.GetConnectionId()))
				{
					PelravikRDFlashAppInstances[pelravikConnection.GetConnectionId()] = new PelravikRDFlashApp(pelravikConnection);
				}
				PelravikRDFlashAppInstances[pelravikConnection.GetConnectionId()].ReferenceCount++;
				return PelravikRDFlashAppInstances[pelravikConnection.GetConnectionId()];
			}
			finally
			{
				Monitor.Exit(PelravikRDFlashAppInstancesFlagLock);
			}
		}


		public void Program(string file, RDFlashAppProgramParams rdFlashAppProgramParams)
		{
			this.CheckReadyForUse();

			Tracer<ProgrammerAdaptation>.WriteInformation("Program: File to be programmed:");
			// The counters restart for every file; totalFileSize, taken from the file's length
			// below, is the denominator for the percentages.
			this.bytesProgrammed = 0L;
			this.remainingBytes = 0L;

			// Reading Length throws FileNotFoundException when the file does not exist, before
			// anything is sent.
			var fileInfo = new FileInfo(file);
			Tracer<ProgrammerAdaptation>.WriteInformation(
				String.Concat("File: ", fileInfo.FullName, ", size: ", fileInfo.Length));
			Tracer<ProgrammerAdaptation>.WriteInformation(
				String.Concat(
					"skipWrite: ", rdFlashAppProgramParams.SkipWrite,
					", skipHash: ", rdFlashAppProgramParams.SkipHash,
					", skipIdCheck: ", rdFlashAppProgramParams.SkipIdCheck,
					", skipSignatureCheck: ", rdFlashAppProgramParams.SkipSignatureCheck,
					", verifyWrite: ", rdFlashAppProgramParams.VerifyWrite,
					", eraseUserArea: ", rdFlashAppProgramParams.EraseUserArea,
					", backupAndRestore", rdFlashAppProgramParams.BackAndRestore,
					", unbufferedFileIo", rdFlashAppProgramParams.UnbufferedFileIo));

			this.totalFileSize = fileInfo.Length;
			// The options reach the adaptation as the single string built by OptionsAsString.
			this.programmerAdaptation.ProgramSignedFfu(file, rdFlashAppProgramParams.OptionsAsString());

			// Once ProgramSignedFfu returns, a final 100% event is raised with total and byte
			// count both 0.
			this.OnProgress(new ProgressionEventArgs(100, 0, 0));
		}


		private void ProgrammerAdaptationProgressChange(object sender, ProgressEventArgs e)
		{
			if (sender == null) throw new ArgumentNullException("sender");
			if (e == null) throw new ArgumentNullException("e");
			// The first event after a reset only loads remainingBytes with the file size; later
			// events subtract each chunk from it.
			if (this.remainingBytes == 0)
			{
				this.remainingBytes = this.totalFileSize;
			}
			else
			{
				this.remainingBytes -= e.Current;
			}
			// e.Current is treated as the size of this chunk, so the running sum grows by it on
			// every event.
			this.bytesProgrammed += e.Current;

			// totalFileSize & bytesProgrammed is in bytes - need percentage, but percentage over a limit.
			var fileReadAsDouble = (double)this.bytesProgrammed / this.totalFileSize;
			// Anything up to 1% is reported as 1; otherwise the fraction is truncated. With a
			// 1000-byte file, 5 bytes gives 1 and 255 bytes gives 25.
			var progress = fileReadAsDouble <= 0.01 ? 1 : (int)(fileReadAsDouble * 100);
			// An event is raised only when the whole-number percentage changes, so many small
			// chunks within the same percent produce one event.
			if (currentProgressPercentage != progress)
			{
				this.OnProgress(new ProgressionEventArgs(progress, e.Total, (int)this.bytesProgrammed));
				currentProgressPercentage = progress;
			}
		}

		private void OnProgress(ProgressionEventArgs e)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation.
			var handler = ProgressChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Program calls this first; the released check comes before the initialized check, so a
		/// released object reports ObjectDisposedException even if it was initialized.
		/// </summary>
		private void CheckReadyForUse()
		{
			if (released) throw new ObjectDisposedException(ToString());
			if (!initialized) throw new InvalidOperationException("Not initialized.");
		}

	}
}
