namespace Nokia.Fuse.Messages {
    using System;

    /// <summary>The message types listed in the order they should be returned in the Message.QueryAll method</summary>
    [CLSCompliant(true)]
    public enum MessageType {
        Unknown = 0,
        Error,
        Raw,
        Phonet,
        IPMessageWithAddress,
        PhonetIsi
    }
}
