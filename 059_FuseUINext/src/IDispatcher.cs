/*
 * Mirrors the BeginInvoke and Invoke signatures of the WPF Dispatcher and adds a way to obtain a
 * TaskScheduler.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace FuseUINext
{
    public interface IDispatcher
    {
        DispatcherOperation BeginInvoke(Delegate method, params object[] args);
        object Invoke(Delegate method, params object[] args);
        TaskScheduler ToTaskScheduler();
    }
}
