/*
 * Copies the outcome of one task, or of a group of tasks, onto a completion source. Faults take
 * precedence over cancellation, and success sets the default result.
 */
namespace Nokia.CareSuite.Downloads.Extensions {
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    internal static class TaskCompletionSourceExtensionMethods {
        public static void SetCompleted<TResult>(this TaskCompletionSource<TResult> completionSource, Task task) {
            if (task.IsFaulted) {
                if (task.Exception != null) {
                    completionSource.SetException(task.Exception);
                    return;
                }

                completionSource.SetException(new Exception("Unknown error."));
            } else if (task.IsCanceled) {
                completionSource.SetCanceled();
            } else {
                completionSource.SetResult(default(TResult));
            }
        }

        /// <summary>
        /// The inner exceptions of all faulted tasks are flattened into one list, so the source's
        /// AggregateException holds each file error directly rather than nested aggregates. A
        /// canceled task cancels the source only when no task faulted.
        /// </summary>
        public static void SetCompleted<TResult>(this TaskCompletionSource<TResult> completionSource, Task[] tasks) {
            var exceptions = tasks
                .Where(t => t.IsFaulted && t.Exception != null)
                .Select(t => t.Exception)
                .ToArray();

            if (exceptions.Any()) {
                completionSource.SetException(exceptions.SelectMany(ex => ex.InnerExceptions));
            } else if (tasks.Any(t => t.IsCanceled)) {
                completionSource.SetCanceled();
            } else {
                completionSource.SetResult(default(TResult));
            }
        }
    }
}
