/*
 * Starts file downloads so that requests naming the same file share one core download, which is
 * created through the injected delegate and kept in a list guarded by a lock. Each caller gets its
 * own task from the shared core download. A first continuation reports the caller's completion to
 * the core download and removes the core from the list once IsRunningToCompletion is true; if the
 * caller's task was canceled, it waits on the core's canceled task instead. A second continuation
 * settles the task returned to the caller, then logs the outcome.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Downloads.Extensions;

namespace Nokia.CareSuite.Downloads.Internals
{
	internal class ParallelFileDownloadTaskFactory
	{
		private readonly object syncRoot = new object();
		private readonly System.Collections.Generic.IList<CoreFileDownload> coreDownloads = new System.Collections.Generic.List<CoreFileDownload>();
		/// <summary>
		/// Creates and starts a core download from key, uri, file name and task factory;
		/// CoreFileDownload.StartNew is the default.
		/// </summary>
		private readonly Func<int, string, string, IFileDownloadTaskFactory, CoreFileDownload> createStartedCoreDownload;

		internal ParallelFileDownloadTaskFactory() : this(CoreFileDownload.StartNew) { }

		internal ParallelFileDownloadTaskFactory(Func<int, string, string, IFileDownloadTaskFactory, CoreFileDownload> createStartedCoreDownload)
		{
			this.createStartedCoreDownload = createStartedCoreDownload;
		}

		public Task StartNew(string uri, string fileName, CancellationToken cancellationToken, IProgress<long> progress, IFileDownloadTaskFactory fileDownloadTaskFactory)
		{
			// The key is the file name's hash code, so requests for the same file share one core
			// download even when their uris differ.
			int key = GetFileDownloadId(fileName);
			CoreFileDownload coreFileDownload;
			Task task;

			lock (syncRoot)
			{
				RobustTracer<DownloadTaskRunner>.WriteInformation("Staring file download:{0} {1}", fileName, uri);
				coreFileDownload = coreDownloads.FirstOrDefault(d => d.Id == key);

				if (coreFileDownload == null)
				{
					RobustTracer<DownloadTaskRunner>.WriteInformation("Staring core (physical) download: {0} {1}", fileName, uri);
					coreFileDownload = createStartedCoreDownload(key, uri, fileName, fileDownloadTaskFactory);
					coreDownloads.Add(coreFileDownload);
				}
				else
				{
					RobustTracer<DownloadTaskRunner>.WriteInformation("Skipping core (physical) download: {0} {1}", fileName, uri);
				}

				// Lookup, creation and attaching this caller all happen under the lock, so the
				// completion continuation cannot remove the core download halfway through.
				task = coreFileDownload.GetTask(cancellationToken, progress);
			}

			var tcs = new TaskCompletionSource<object>();
			task
				.ContinueWith(t =>
				{
					lock (syncRoot)
					{
						// Holds the same lock as StartNew, so removal never overlaps a new caller
						// attaching to this core download.
						coreFileDownload.ReportTaskCompleted();
						if (coreFileDownload.IsRunningToCompletion)
						{
							RobustTracer<DownloadTaskRunner>.WriteInformation("Finished core (physical) download: {0} {1}", fileName, uri);
							coreDownloads.Remove(coreFileDownload);

							if (t.IsCanceled)
							{
								return coreFileDownload.WaitForCanceledTask();
							}
						}
					}

					// Both branches return a task, and Unwrap flattens it so the next continuation
					// sees the final outcome.
					return t;
				})
				.Unwrap()
				.ContinueWith(t =>
				{
					// The caller's task is settled from t before the outcome is logged.
					tcs.SetCompleted(t);

					if (t.IsCanceled)
					{
						RobustTracer<DownloadTaskRunner>.WriteInformation("Canceled download: {0} {1}", fileName, uri);
					}
					else if (t.IsFaulted)
					{
						RobustTracer<DownloadTaskRunner>.WriteInformation("Faulted download: {0} {1}", fileName, uri);
						RobustTracer<DownloadTaskRunner>.WriteError(t.Exception);
					}
					else
					{
						RobustTracer<DownloadTaskRunner>.WriteInformation("Completed download: {0} {1}", fileName, uri);
					}
				});

			return tcs.Task;
		}

		private static int GetFileDownloadId(string fileName)
		{
			return fileName.GetHashCode();
		}
	}
}
