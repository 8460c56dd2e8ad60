/*
 * Defines two one-method interfaces and an ISynchronizeInvoke whose only working call, Invoke,
 * runs a delegate on a thread-pool thread and blocks the caller until it ends. BeginInvoke and
 * EndInvoke always throw NotSupportedException. Invoke shares its locals with the worker and reads
 * them back once an AutoResetEvent signals completion.
 */
using System;
using System.Threading;
using System.ComponentModel;

namespace Nokia.Braretix
{
    public interface IInitializable
    {
        void Initialize();
    }

    public interface IReleasable
    {
        void Release();
    }

    public class SynchronizeInvoke : ISynchronizeInvoke
    {
        #region ISynchronizeInvoke Members

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            throw new NotSupportedException();
        }

        public object EndInvoke(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        public object Invoke(Delegate method, params object[] args)
        {
            AutoResetEvent resetEvent = new AutoResetEvent(false);
            Exception exception = null;
            object returnValue = null;

            ThreadPool.QueueUserWorkItem(delegate(object ob)
                {
                    try
                    {
                        // DynamicInvoke wraps an exception thrown by the target in
                        // TargetInvocationException, so that wrapper is what gets caught and
                        // rethrown.
                        returnValue = method.DynamicInvoke(args);
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                        string message = "Braretix Invoke()" + "exception:" + exception.Message;
                        HelperFunctions.AppendTraceText(message);
                    }
                    finally
                    {
                        // Set sits in finally so the waiting caller is released even when the
                        // delegate throws; without it WaitOne would block forever.
                        resetEvent.Set();
                    }
                });

            resetEvent.WaitOne();
            resetEvent.Dispose();

            if (exception != null)
                throw exception;
            return returnValue;
        }

        public bool InvokeRequired
        {
            get
            {
                // True for any thread not in a multithreaded apartment, such as an STA thread.
                return (Thread.CurrentThread.GetApartmentState() != ApartmentState.MTA);
            }
        }

        #endregion
    }
}
