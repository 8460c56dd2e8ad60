using System;
using Nokia.Fuse.Messages;

namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// Interface definition for Base Messaging manager
    /// </summary>
    public interface IBaseMessaging : IInitializable, IReleasable
    {
        /// <summary>
        /// Initialize the base messaging manager
        /// </summary>
        void Initialize(bool objectFilter, bool userDefinedFilter);

        /// <summary>
        /// Sends BPM Message and waits for response bpm message of given timeout.
        /// </summary>
        /// <param name="req">Reqested BPM message</param>
        /// <param name="timeSpan">timeout Waits till last 0 and False if timed out.</param>
        /// <returns>returns response message as byte array</returns>
        byte[] SendAndReceive(Message req, TimeSpan timeSpan);

        /// <summary>
        /// Sends BPM Message and waits for response bpm message of given timeout.
        /// </summary>
        /// <param name="req">Reqested BPM message</param>
        /// <param name="timeSpan">timeout Waits till last 0 and False if timed out.</param>
        /// <returns>returns response message as byte array</returns>
        byte[] MsgIO(Message req, TimeSpan timeSpan);

        /// <summary>
        /// Sends BPM message with given timeout. 
        /// </summary>
        void Send(Message req, TimeSpan timeSpan);

        /// <summary>
        /// Waits for response message of given timeout
        /// </summary>
        /// <param name="timeSpan">timeout Waits till last 0 and False if timed out</param>
        byte[] Wait(TimeSpan timeSpan);

        /// <summary>
        /// Waits for response message of given timeout
        /// </summary>
        /// <param name="timeSpan">timeout Waits till last 0 and False if timed out</param>
        byte[] WaitInd(TimeSpan timeSpan);

        /// <summary>
        /// Sends BPM message and waits for response. Async Method returns len = 0 message immediately
        /// </summary>
        byte[] SendAndReceiveAsync(Message req, TimeSpan timeSpan);

        /// <summary>
        /// Waits upto timeSpan time for BPM message to be returned. 
        /// This method can overwrite the existing MsgIO event handler,
        /// it does not restore the event handler to previous state.
        /// </summary>
        /// <param name="timeSpan">time span of the wait</param>
        byte[] WaitIndAsync(TimeSpan timeSpan);

        /// <summary>
        /// Waits upto timeSpan time for BPM message to be returned. 
        /// This method can overwrite the existing MsgIO event handler,
        /// it does not restore the event handler to previous state.
        /// </summary>
        /// <param name="timeSpan">time span of the wait</param>
        byte[] WaitAsync(TimeSpan timeSpan);
    
        /// <summary>
        /// Sends BPM message and waits for response, as SendAndReceiveAsync(req, timeSpan).
        /// </summary>
        /// <param name="leaveFilterFalse">Filter handling flag passed to the messaging layer.</param>
        byte[] SendAndReceiveAsync(Message req, TimeSpan timeSpan, bool leaveFilterFalse);

        /// <summary>
        /// Waits for the indication after SendAndReceiveAsync; with leaveFilterFalse the message filters stay off.
        /// </summary>
        /// <param name="leaveFilterFalse">Filter handling flag passed to the messaging layer.</param>
        byte[] WaitIndAsync(TimeSpan timeSpan, bool leaveFilterFalse);

        /// <summary>
        /// Waits for a message received after SendAndReceiveAsync, as WaitAsync(timeSpan).
        /// </summary>
        /// <param name="leaveFilterFalse">Filter handling flag passed to the messaging layer.</param>
        byte[] WaitAsync(TimeSpan timeSpan, bool leaveFilterFalse);
    }
}
