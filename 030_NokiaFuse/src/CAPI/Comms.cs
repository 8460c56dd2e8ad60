namespace Nokia.Fuse.CAPI {
    using System;
    using System.Runtime.InteropServices;
    using FuseLib;

    /// <summary>Delegate to a callback</summary>
    delegate void StartCallback(IntPtr parameters);

    /// <summary>Delegate to a callback for a received message</summary>
    delegate void ReceiveCallback(IntPtr data, uint dataLength, uint numberOfItems, uint dataType, ref IntPtr context);

    /// <summary>Delegate for a Send callback</summary>
    delegate void SendCallback(IntPtr context);

    /// <summary>This ensures the Phonet communication is initiated with the Fuse process</summary>
    static class GlobalCommunicationStreams {
        /// <summary>
        /// This method registers the client to the Phonet Communication service and provides a communcation channel between Phonet and the client
        /// </summary>
        /// <param name="dtlMessaging">The DTL object that implements the callbacks used by the Phonet Communication service to perform the reads and writes</param>
        /// <param name="cookie">The cookie</param>
        /// <param name="clientName">A string that identifies the client registering</param>
        /// <param name="clientMode">ED/FD</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSRegister(IDtlMessaging dtlMessaging, ref uint cookie, string clientName, uint clientMode);

        /// <summary>
        /// Cancels the receive callback pending for the specified client.
        /// NOTE: if TCSCancelSend or TCSCancelReceive was called with a valid eventPtr param then a Windows event will have been 
        /// released when the Send/Receive operation was cancelled.  If no event pointer was specified then no event was released.  
        /// If a CallBack was specified then it will be called.IN CASES WHERE THE CALLBACK IS A MANAGED DOT NET CLASS METHOD, THE 
        /// CALLBACK MUST NOT ACCESS ANY OF THE PARAMETERS VALUES PASSED TO IT, AS THE PARAMETERS ARE RELEASED WHEN THE DOT NET GARBAGE
        /// COLLECTOR FREES THE PARAMETER MEMORY, WHICH IS SOME TIME AFTER TCSCancelReceive() RETURNS.
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSCancelReceive(uint cookie);

        /// <summary>Called to cancel a pending send operation for the specified client and message id.</summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="messageId">The message id.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSCancelSend(uint cookie, uint messageId);

        /// <summary>
        /// This API is used to clears the specified client's receive buffer.
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSClearBuffer(uint cookie);

        /// <summary>
        /// This API is used to clear the receive filter for the client
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSClearFilter(uint cookie);

        /// <summary>
        /// This API is used to define the receive message filter for the client.
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="filterData">Filter data to be matched against in the address of the message to be received.</param>
        /// <param name="filterDataLength">Number of bytes that will be matched.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSDefineFilter(uint cookie, uint[] filterData, uint filterDataLength);

        /// <summary>Called to enable/disable Object ID filtering.</summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="state">Filter active state.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSEnableObjectIDFilter(uint cookie, [MarshalAs(UnmanagedType.Bool)] bool state);

        /// <summary>Called to enable/disable time stamping of data that the client sends to TCS server.</summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="state">If true - time stamping on, if false - time stamping off.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSEnableTimeStamp(uint cookie, bool state);

        /// <summary>Called to enable/disable User filtering.</summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="state">Filter active state.</param>
        /// <returns>The A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSEnableUserFilter(uint cookie, bool state);

        /// <summary>Called to get object id from TCS.</summary>
        /// <param name="cookie">Parameter:    None.
        /// Retuns:   TCS_OK
        ///   TCS_FAIL          Operation failed.
        ///   TCS_NOT_REGISTERED  Client is not registered in TCS.
        ///   TCS_TIMEOUT       Operation timed out.
        ///   TCS_INVALID_PARAM ObjectID is NULL
        ///   TCS_INVALID_HANDLE uCookie is invalid.
        ///   TCS_QUEUE_FULL    Operation failed because queue was full.
        ///   TCS_CANCEL_LISTEN Operation cancelled.
        ///   TCS_INVALID_OBJ_ID Operation failed because of invalid ID.
        ///   TCS_OBJ_ID_UNAVAIL If ObjectID is not available now.
        ///   TCS_INVALID_TRANSACTION   UT-ID is invalid or not reserved</param>
        /// <param name="objectId">The object id.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSGetObjectID(uint cookie, ref byte objectId);

        /// <summary>
        /// The TCSReceive identifies the memory pointer to the received data
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="data">Pointer to received data.</param>
        /// <param name="bufferLength">Length of receive buffer.</param>
        /// <param name="dataLength">Length of received data.</param>
        /// <param name="dataType">Type of received data
        /// Corresponding data must be of corrrect format:
        ///   typedef struct Tag_ST_TCS_MEDIA_ITEM_BYTEARRAY
        ///     {
        ///         UINT uDataType;      // = TC_DATA_TYPE_BYTEARRAY = 1
        ///         PBYTE pArray;     // byte array pointer
        ///         UINT uArraySize; // in bytes
        ///     }ST_TCS_MEDIA_ITEM_BYTEARRAY; 
        ///   typedef struct ST_TCS_MEDIA_ITEM_UINT32_F1
        ///     {
        ///         UINT uDataType;      // = TC_DATA_TYPE_UINT32 = 2
        ///         UINT uDataField1;    // uint32 data field 1.
        ///
        ///     }
        ///   typedef struct ST_TCS_MEDIA_ITEM_UINT32
        ///     {
        ///         UINT uDataType;      // = TC_DATA_TYPE_UINT32 = 2
        ///         UINT uDataField1;    // uint32 data field 1.
        ///         UINT uDataField2;    // uint32 data field 2.
        ///         UINT uDataField3;    // uint32 data field 3.
        ///         UINT uDataField4;    // uint32 data field 4.
        ///
        ///     }ST_TCS_MEDIA_ITEM_UINT32;
        ///   typedef struct ST_TCS_MEDIA_ITEM_CHAR
        ///     {
        ///         UINT uDataType;      // = TC_DATA_TYPE_CHAR = 3
        ///         UINT uDataArrayLength; // character array length.
        ///         CHAR uDataString[2];    // character array.
        ///
        ///     }ST_TCS_MEDIA_ITEM_CHAR;
        /// </param>
        /// <param name="itemCount">Number of items received.
        ///                      In case of ST_TCS_MEDIA_ITEM_BYTEARRAY this is number of bytes in byte array.
        ///                      In case of ST_TCS_MEDIA_ITEM_UINT32 this is number of uint32s received.
        ///                      In case of ST_TCS_MEDIA_ITEM_CHAR this is the length of the string array.</param>
        /// <param name="timeOut">The time out.</param>
        /// <param name="eventPtr">Pointer to Windows event.</param>
        /// <param name="receiveCallback">Pointer to a callback function.</param>
        /// <param name="lpparams">Pointer to memory used by by TCSAPI for its internal parameter set.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSReceive(uint cookie, ref IntPtr data, ref uint bufferLength, ref uint dataLength, ref uint dataType, ref uint itemCount, uint timeOut, IntPtr eventPtr, ReceiveCallback receiveCallback, IntPtr lpparams);

        /// <summary>Called to release original failback call type.</summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="callBackType">Type of the call back.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSReleaseCallBack(uint cookie, uint callBackType);

        /// <summary>
        /// This function gets number of messages waiting to be read from the receive buffer associated with the window handle. 
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="rxMessageCount">The number of messages in TCS receive queue.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSGetRxMessageCount(uint cookie, ref uint rxMessageCount);

        /// <summary>
        /// This function gives UTID from TCS.
        /// </summary>
        /// <param name="pbyUtId">Pointer to transaction ID.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSGetUTID(ref byte pbyUtId);

        /// <summary>
        /// Releases an object that was returned from TCS
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSReleaseObjectID(uint cookie);

        /// <summary>Called to send data</summary>
        /// <param name="cookie">Order structure successfully returned by a prior call to TCSRegister.</param>
        /// <param name="data">Pointer to array of Media Items to be passed to TCS server.</param>
        /// <param name="dataLength">Total size of the data being sent.</param>
        /// <param name="dataType">Short value indicating type of information contained in data.</param>
        /// <param name="itemCount">Short value indicating the number of "media items" in the data array.</param>
        /// <param name="rimeOut">Number of milliseconds before the operation times out.</param>
        /// <param name="eventPtr">Pointer to a Windows event.</param>
        /// <param name="sendCallback">Pointer to a function which will be called when the send operation completes.</param>
        /// <param name="lpParams">Pointer to an internal parameter store used by the comms API.</param>
        /// <param name="messageId">A unique identifier associated with the message being sent.</param>
        /// <returns>Returns a response code</returns>
        /// <remarks>
        /// The TCSSend() function is used to pass data to the the TCS server.It differs from previous versions of the 
        /// TCS API in that now any structure can be passed, not just a standard media item structure.The data structure 
        /// can be anything, as long as the first uint32 in the structure describes the type of data being sent.
        /// 
        /// For example, to send a standard byte array to the server a structure may be defined such as:
        /// 
        /// typedef struct
        /// {
        ///  UINT32 uDataType;     // = TC_DATA_TYPE_BTYEARRAY
        ///  PBYTE pArray;      // byte array pointer
        ///  UINT32 uArraySize; // in bytes
        /// }ST_TCS_MEDIA_ITEM_BYTEARRAY;
        /// 
        /// A structure to send a UINT32 array may be defined as:
        /// typedef struct
        /// {
        ///  UINT32 uDataType;      // = TC_DATA_TYPE_UINT32
        ///  UINT32 uDataField1;    // uint32 data field 1.
        ///  UINT32 uDataField2;    // uint32 data field 2.
        ///  UINT32 uDataField3;    // uint32 data field 3.
        ///  UINT32 uDataField4;    // uint32 data field 4.
        /// }ST_TCS_MEDIA_ITEM_UINT32;
        /// 
        /// A structure to send a user-define structure may be defined as:
        /// 
        /// typedef struct
        /// {
        ///  UINT32 uDataType;      // = TC_DATA_TYPE_USER_2
        ///  USHORT    usNum;
        ///  UINT32    uObjectID;       // Serial number.
        ///  ULONGLONG ullThumbNail;    // Time when object created.
        ///  UINT32    uErrorCode;      // Error code.
        ///  UINT32    uOperation;      // Operation that generated may be an object id.
        ///  float     fOffset;         // Time zone offset.
        ///  UINT32    uDummy;          // For future padding.
        ///  char      cDesConfigFile[256]; // Description configuration file.
        ///  char      cDescription[1024];  // Free text.
        /// }ST_TCS_MEDIA_USER_2_DATA;
        /// </remarks>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSSend(uint cookie, byte[] data, uint dataLength, uint dataType, uint itemCount, uint rimeOut, IntPtr eventPtr, SendCallback sendCallback, IntPtr lpParams, ref uint messageId);

        /// <summary>
        /// This API is used to register callback functions to the failback callback type:
        /// end of message event callback
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="callBackType">The type for end of message event callback - TC_END_OF_MSG_EVENT</param>
        /// <param name="startCallback">The pointer to call back function.</param>
        /// <param name="piParams">The pi params.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSSetCallBack(uint cookie, uint callBackType, StartCallback startCallback, IntPtr piParams);

        /// <summary>Called to set the OnReceived call back.</summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="receiveCallback">Pointer to a callback function.</param>
        /// <param name="piParams">Pointer to an internal memory store used by the comms api.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSSetOnReceivedCallBack(uint cookie, ReceiveCallback receiveCallback, IntPtr piParams);

        /// <summary>Called to set the OnSent call back.</summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="sendCallback">Pointer to a call back function.</param>
        /// <param name="piParams">Pointer to an internal memory store used by the comms api.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSSetOnSentCallBack(uint cookie, SendCallback sendCallback, IntPtr piParams);

        /// <summary>This API is used to subscribe to a specific event type only.</summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="eventPtr">The event pointer.</param>
        /// <param name="eventType">Specifies which type of event the client is subscribing to.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSSubscribeEvents(uint cookie, IntPtr eventPtr, uint eventType);

        /// <summary>When the client has finished using the Phonet Communication service, it must unregister itself in order to release any resources it has been allocated and to inform the Phonet Communication service not to wait for further messages from it</summary>
        /// <param name="cookie">The cookie.</param>
        /// <returns>Returns a response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSUnregister(uint cookie);

        /// <summary>Called to unsubscribe the specified event.</summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSUnSubscribeEvents(uint cookie, uint eventType);

        /// <summary>
        /// A way of setting the reservation key
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="reservationKey">The reservation key.</param>
        /// <returns>A response code</returns>
        [DllImport(@"g_cs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern uint TCSSetReservationKey(uint cookie, string reservationKey);
    }
}
