/*
 * Runs a delegate on an MTA thread and turns its failures into FuseException types. It runs inline
 * if the caller is already MTA; otherwise it runs on a thread-pool thread while the caller blocks.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Nokia.Fuse
{
    internal class MTAInvocationContext : IInvocationContext
    {
        public T Invoke<T>(Func<T> func)
        {
            // An MTA caller runs the delegate directly, without a thread hop.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.MTA)
            {
                try
                {
                    return func();
                }
                catch (COMException e)
                {
                    throw COMExceptionTranslator.Translate(e);
                }
                catch (Exception e)
                {
                    throw new FuseException(e);
                }
            }
            else
            {
                // The pool thread writes the return and exception slots, and the caller reads them
                // only after Wait returns; Set is in finally, so the caller is released even on
                // failure.
                var resetEvent = new ManualResetEventSlim(false);
                var returnValue = default(T);
                Exception exception = null;
                ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            returnValue = func();
                        }
                        catch (COMException e)
                        {
                            exception = COMExceptionTranslator.Translate(e);
                        }
                        catch (Exception e)
                        {
                            exception = new FuseException(e);
                        }
                        finally
                        {
                            resetEvent.Set();
                        }
                    });
                resetEvent.Wait();
                if (exception != null)
                {
                    // The exception is rethrown on the calling thread, so callers see the same
                    // exception types as on the MTA path.
                    throw exception;
                }
                else
                {
                    return returnValue;
                }
            }
        }

        public void Invoke(Action func)
        {
            // The void form reuses the generic path with a placeholder null result.
            this.Invoke<object>(() =>
                {
                    func();
                    return null;
                });
        }
    }
}
