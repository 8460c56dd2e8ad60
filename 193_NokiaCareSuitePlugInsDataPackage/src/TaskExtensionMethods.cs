/*
 * Extension methods on Task<T>.Factory that return tasks which are already finished. Each method
 * completes a TaskCompletionSource right away: canceled, with a null result, faulted with the
 * given exception, or with the given value. The online repository uses CreateCanceled for its
 * placeholder queries and CreateCompleted to cache a list it already has.
 */
using System;
using System.Threading.Tasks;

namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    internal static class TaskExtensionMethods
    {
        public static Task<T> CreateCanceled<T>(this TaskFactory<T> task) where T : class
        {
            TaskCompletionSource<T> result = new TaskCompletionSource<T>();
            result.SetCanceled();
            return result.Task;
        }

        public static Task<T> CreateEmpty<T>(this TaskFactory<T> task) where T : class
        {
            TaskCompletionSource<T> result = new TaskCompletionSource<T>();
            result.SetResult(null);
            return result.Task;
        }

        public static Task<T> CreateFaulted<T>(this TaskFactory<T> task, Exception error) where T : class
        {
            TaskCompletionSource<T> result = new TaskCompletionSource<T>();
            result.SetException(error);
            return result.Task;
        }

        public static Task<T> CreateCompleted<T>(this TaskFactory<T> task, T result) where T : class
        {
            TaskCompletionSource<T> source = new TaskCompletionSource<T>();
            source.SetResult(result);
            return source.Task;
        }
    }
}
