using System;

using Nokia.Chi;
using Nokia.Connectivity;
using Nokia.Fuse.Messages;

namespace Nokia.Chi.Connectivity.Messaging
{
    /// <summary>
    /// The interface defines what functions ChiIsiMessaging provides. 
    /// It can then be used
    /// a) for implementing the ChiIsiMessaging class, and defining, e.g per test case, what 
    /// table constants are used.
    /// b) since the ChiIsiMessaging is referenced with an interface, and can therefore always 
    /// be created in a new separate appdomain.
    /// </summary>
    public interface IChiIsiMessaging : IInitializable, IReleasable
    {
        IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan);
        void Send(IsiMessage request, TimeSpan timeSpan);
        IsiMessage Wait(TimeSpan timeSpan);
        IsiMessage WaitInd(TimeSpan timeSpan);

        /// <summary>
        /// For not using filtering in active phase
        /// </summary>
        /// <param name="request">the isimessage request to be sent</param>
        /// <param name="timeSpan">messaging timeout</param>
        /// <param name="leaveFilterFalse">extra parameter to not mess baseMessaging.LeaveFilterFalse</param>
        /// <returns>isi response message</returns>
        IsiMessage SendAndReceiveAsync(IsiMessage request, TimeSpan timeSpan, bool leaveFilterFalse);

        /// <summary>
        /// Calls WaitInd from baseMessaging without starting focused phase or stopping it
        /// </summary>
        /// <param name="timeSpan">messaging timeout</param>
        /// <param name="leaveFilterFalse">extra parameter to not mess baseMessaging.LeaveFilterFalse</param>
        /// <returns>isi response message</returns>
        IsiMessage WaitIndAsync(TimeSpan timeSpan, bool leaveFilterFalse);

        /// <summary>
        /// Calls Wait from baseMessaging without starting focused phase or stopping it
        /// </summary>
        /// <param name="timeSpan">messaging timeout</param>
        /// <param name="leaveFilterFalse">extra parameter to not mess baseMessaging.LeaveFilterFalse</param>
        /// <returns>isi response message</returns>
        IsiMessage WaitAsync(TimeSpan timeSpan, bool leaveFilterFalse);
    }
}
