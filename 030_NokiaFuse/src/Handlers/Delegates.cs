namespace Nokia.Fuse.Handlers {
    using Nokia.Fuse.Messages;

    /// <summary>Generic function to send a message using the TCS comms API</summary>
    internal delegate uint SendDelegate(uint cookie, SendParameters sParams);

    /// <summary>Generic function to receive a message and use the TCS comms API</summary>
    internal delegate Message ReceiveDelegate(uint cookie, ReceiveParameters rParams);

    /// <summary>Generic function used to send and receive data using the TCS comms API</summary>
    internal delegate Message MsgIODelegate(uint cookie, SendParameters sParams, ReceiveParameters rParams);
}
