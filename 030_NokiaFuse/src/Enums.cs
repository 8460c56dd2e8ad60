using System;

namespace Nokia.Fuse
{
    /// <summary>
    /// Reservation state of a connection.
    /// </summary>
    public enum ConnectionReservationState
    {
        Free,
        InUse,
        Reserved,
    }

    /// <summary>
    /// Whether the messaging is attached to a connection.
    /// </summary>
    public enum MessagingAttachmentState
    {
        MessagingAttached,
        MessagingDetached,
    }

    /// <summary>
    /// Presence of a product on a connection.
    /// </summary>
    public enum ProductPresenceState
    {
        NotPresent,
        Present,
        BootCompleted,
    }

    /// <summary>
    /// Which timeout expired.
    /// </summary>
    public enum Timeout
    {
        Undefined,
        Send,
        Receive,
    }

    /// <summary>
    /// Checks made on a received message.
    /// </summary>
    [Flags]
    public enum MessageChecks
    {
        None = 0,
        UtidCheck = 1,
        MessageIdCheck = 2,
        FuncResCheck = 4,
        CheckRecipientObject = 8,
        CheckObjectId = 16,
    }

    /// <summary>
    /// Kind of constraint on a media parameter.
    /// </summary>
    public enum MediaParameterConstraintType
    {
        Unknown,
        Integer,
        String,
        IntegerArray,
        StringArray,
    }

    /// <summary>
    /// How the connection identifier list changed.
    /// </summary>
    public enum CollectionChangedAction
    {
        Add,
        Remove,
        Modify,
        Move,
    }

    /// <summary>
    /// Type of the transferred data items.
    /// </summary>
    public enum DataType
    {
        ByteArray = 1,
        UInt32 = 2,
        Char = 3,
    }

    /// <summary>
    /// Direction of a data transfer.
    /// </summary>
    public enum DataDirection
    {
        Sent,
        Received,
    }

    /// <summary>
    /// Kind of a message stream event.
    /// </summary>
    public enum EventType
    {
        OnReceive,
        OnSent,
    }
}
