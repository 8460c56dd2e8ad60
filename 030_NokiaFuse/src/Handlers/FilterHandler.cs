using System;
using Nokia.Fuse.CAPI;
using System.Diagnostics;

namespace Nokia.Fuse.Handlers
{
    /// <summary>
    /// This class holds all the filters used by the library and provides
    /// methods for setting the filters.
    /// </summary>
    internal sealed class FilterHandler
    {
        #region Internal constants

        private static readonly int TraceId = 2;

        #endregion

        #region Private variables

        /// <summary>
        /// Defines if the object ID filter is enabled.
        /// </summary>
        private bool objectIDFilterEnabled;

        /// <summary>
        /// The object ID.
        /// </summary>
        private byte objectID;

        /// <summary>
        /// Defines if the user filter is enabled.
        /// </summary>
        private bool userFilterEnabled;

        /// <summary>
        /// Defines if the user filter has been defined.
        /// </summary>
        private bool userFilterDefined;

        /// <summary>
        /// The tracer instance used.
        /// </summary>
        private ThreadSafeTracer tracer;

        #endregion

        #region Private locks

        /// <summary>
        /// Lock for object ID related members.
        /// </summary>
        private object objectIDLock = new object();

        /// <summary>
        /// Lock for user ID related members.
        /// </summary>
        private object userFilterLock = new object();

        #endregion

        /// <summary>
        /// Creates a new instance of the FilterHandler class.
        /// </summary>
        internal FilterHandler()
        {
            tracer = MessageStream.GetTracer();
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Initializing filter handler.");
        }
        #region Internal properties

        /// <summary>
        /// Returns a boolean value indicating if the object ID filter is set.
        /// </summary>
        internal bool IsObjectIdFilterEnabled
        {
            get
            {
                lock (this.objectIDLock)
                {
                    return objectIDFilterEnabled;
                }
            }
        }

        /// <summary>
        /// Returns a boolean value indicating if the user filter is enabled.
        /// </summary>
        internal bool IsUserFilterEnabled
        {
            get
            {
                lock (this.userFilterLock)
                {
                    return userFilterEnabled;
                }
            }
        }

        /// <summary>
        /// Returns a boolean value indicating if the user filter is defined.
        /// </summary>
        internal bool IsUserFilterDefined
        {
            get
            {
                lock (this.userFilterLock)
                {
                    return userFilterDefined;
                }
            }
        }

        /// <summary>
        /// Returns the user provided object ID.
        /// </summary>
        internal byte ObjectID
        {
            get
            {
                lock (this.objectIDLock)
                {
                    return objectID;
                }
            }
        }

        /// <summary>
        /// Returns the user provided object ID if it is enabled, 
        /// otherwise returns 0.
        /// </summary>
        internal byte ObjectIdIfEnabled
        {
            get
            {
                lock (this.objectIDLock)
                {
                    return objectIDFilterEnabled ? objectID : (byte)0;
                }
            }
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Sets a new user device filter.
        /// </summary>
        /// <param name="cookie">The cookie to use.</param>
        /// <param name="filter">The new filter. If this is null, the filter will be deleted.</param>
        internal void SetUserDefinedFilter(uint cookie, int[] filter)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Attempting to {0} the user filter.",
                filter != null ? "define" : "delete");
            try
            {
                if (filter != null)
                {
                    // Convert the filter to a uint array
                    uint[] temp = new uint[filter.Length];
                    for (int i = 0; i < filter.Length; i++)
                    {
                        temp[i] = Convert.ToUInt32(filter[i]);
                    }

                    lock (this.userFilterLock)
                    {
                        CapiMessageStream.Instance.DefineFilter(cookie, temp);
                        userFilterDefined = true;
                    }

                    return;
                }
            }
            catch (CapiMessagingException ex)
            {
                throw new MessagingException(
                    "Could not define the user ID filter.", ex);
            }

            // Filter was null so we need to clear it
            try
            {
                lock (this.userFilterLock)
                {
                    CapiMessageStream.Instance.ClearFilter(cookie);
                    userFilterDefined = false;
                }
            }
            catch (CapiMessagingException ex)
            {
                throw new MessagingException(
                    "Could not delete the user ID filter.", ex);
            }
        }

        /// <summary>
        /// Sets the user device filter state.
        /// </summary>
        /// <param name="cookie">The cookie to use.</param>
        /// <param name="newState">Boolean value indicating if the state should be set to active.</param>
        /// <returns>The state of the user filter before the new value was set.</returns>
        internal bool SetUserDefinedFilterState(uint cookie, bool newState)
        {
            tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Attempting to set the state of user ID filter to {0}.",
                newState.ToString());

            string errMsg;
            lock (this.userFilterLock)
            {
                try
                {
                    // If the new state is true and the current state is true, no change is necessary
                    if (newState && userFilterEnabled)
                    {
                        return newState;
                    }

                    // If the new state is false and the current state is false, no change is necessary
                    if (!newState && !userFilterEnabled)
                    {
                        return newState;
                    }

                    CapiMessageStream.Instance.EnableUserFilter(cookie, newState);
                    userFilterEnabled = newState;

                    return !newState;
                }
                catch (CapiMessagingException ex)
                {
                    errMsg = String.Format("Could not {0} the user filter.",
                        newState ? "enable" : "disable");
                    throw new MessagingException(errMsg, ex);
                }
            }
        }

        /// <summary>
        /// Sets a new state for the object ID filter.
        /// </summary>
        /// <param name="cookie">The cookie to use.</param>
        /// <param name="state">Boolean value indicating if the new state is enabled or disabled.</param>
        internal void SetObjectIDFilter(uint cookie, bool state)
        {
            lock (this.objectIDLock)
            {
                if (state == objectIDFilterEnabled)
                {
                    return;
                }

                tracer.TraceEvent(TraceEventType.Verbose, TraceId, "Attempting to change the state object ID filter to {0}.",
                    state.ToString());

                if (objectID == 0)
                {
                    try
                    {
                        objectID = CapiMessageStream.Instance.GetObjectID(cookie);
                    }
                    catch (CapiMessagingException ex)
                    {
                        throw new MessagingException(
                            "Could not retrieve an object ID, which is required for object ID filtering.",
                            ex);
                    }
                }

                try
                {
                    CapiMessageStream.Instance.EnableObjectIDFilter(cookie, state);
                    objectIDFilterEnabled = state;
                }
                catch (CapiMessagingException ex)
                {
                    throw new MessagingException(
                        "Could not enable the object ID filtering.", ex);
                }
            }
        }
        #endregion
    }
}
