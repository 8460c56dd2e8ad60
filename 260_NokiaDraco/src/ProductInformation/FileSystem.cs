/*
 * Talks to a device's file service by sending IsiMessage requests to the File resource and
 * checking that each reply carries the matching response id. CreateInstance must be followed by
 * Initialize before any request, because Initialize fetches the messaging object and subscribes a
 * handler that pushes every received indication into the shared responses queue. Operations that
 * expect one reply use SendAndReceive. Directory listing and file reading instead clear the queue,
 * send once, and pull replies through WaitForResponse until a status other than FILE2_MORE_DATA
 * arrives. Reading a file takes OpenFile for a handle, ReadFile with that handle, then CloseFile.
 */
namespace Nokia.Draco.ProductInformation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using Nokia.Draco.Connectivity;
    using Nokia.Draco.Connectivity.Messaging;
    using Nokia.Draco.Diagnostics;
    using Nokia.Fuse.Messages;
    using MessagingMessage = Nokia.Fuse.Messages.Message;

    /// <summary>
    /// Provides access to the device file system.
    /// </summary>
    internal class FileSystem
    {
        /// <summary>
        /// The Dracco interface connection.
        /// </summary>
        private IDracoConnection connection;

        /// <summary>
        /// The Dracco ISI messaging interface.
        /// </summary>
        private IDracoIsiMessaging messaging;

        /// <summary>
        /// Queue that contains responses messages from device.
        /// </summary>
        private Queue<MessagingMessage> responses;

        /// <summary>
        /// Default timeout.
        /// </summary>
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSystem"/> class.
        /// </summary>
        /// <param name="connection">The connection instance to use.</param>
        private FileSystem(IDracoConnection connection)
        {
            // Only the connection is stored here; the messaging field stays null until Initialize
            // runs, so calling a request method first fails with a NullReferenceException.
            this.connection = connection;
            // One queue is shared between the ReceivedIndication handler, which fills it, and
            // WaitForResponse, which drains it; both lock on the queue object itself.
            this.responses = new Queue<MessagingMessage>();
        }

        /// <summary>
        /// Creates a new file system instance.
        /// </summary>
        /// <param name="connection">The connection instance to use.</param>
        /// <returns>
        /// The created instance.
        /// </returns>
        public static FileSystem CreateInstance(IDracoConnection connection)
        {
            Tracer<FileSystem>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            // The constructor is private, so this factory is the only way to get an instance; the
            // object it returns still needs Initialize.
            return new FileSystem(connection);
        }

        /// <summary>
        /// Initializes the messaging interface.
        /// </summary>
        public void Initialize()
        {
            Tracer<FileSystem>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            // The connection's messaging object must implement the interface cast to here,
            // otherwise the as cast yields null and the subscription on the next line throws
            // NullReferenceException.
            this.messaging = this.connection.GetMessaging() as IDracoIsiMessaging;
            // Every indication is appended, whether or not a request is pending; the lock keeps
            // this enqueue from interleaving with a dequeue in WaitForResponse.
            this.messaging.ReceivedIndication += (sender, e) => { lock (this.responses) { this.responses.Enqueue(e.Message); } };
        }

        /// <summary>
        /// Waits for the next queued response message from device.
        /// </summary>
        /// <returns>The dequeued message.</returns>
        private MessagingMessage WaitForResponse()
        {
            // The deadline is fixed once per call, so each reply in a multi-part exchange gets its
            // own five seconds rather than sharing one budget.
            DateTime deadline = DateTime.UtcNow + this.defaultWaitTimeout;
            while (true)
            {
                lock (this.responses)
                {
                    // The queue is checked before the deadline, so a message that arrived just
                    // before expiry is still returned; replies come out in arrival order.
                    if (this.responses.Any())
                    {
                        return this.responses.Dequeue();
                    }
                }

                if (DateTime.UtcNow > deadline)
                {
                    // With the default timeout the text ends in 00:00:05, because string.Format
                    // renders the TimeSpan.
                    throw new FileSystemException("No response received from device within {0}", this.defaultWaitTimeout);
                }

                // Polls every 100 ms outside the lock, so the event handler can enqueue in
                // between.
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Resource byte placed on every request this class sends.
        /// </summary>
        internal enum DeviceResource : byte
        {
            File = 0x6D
        }

        /// <summary>
        /// Each response id is its request id plus one, for example FileOpenReq 0x72 is answered by
        /// FileOpenResp 0x73.
        /// </summary>
        internal enum MessageId : byte
        {
            FileSystemReq = 0x76,

            FileSystemResp = 0x77,

            FileOpenReq = 0x72,

            FileOpenResp = 0x73,

            DirectoryListGetReq = 0x68,

            DirectoryListGetResp = 0x69,

            FileReadReq = 0x5C,

            FileReadResp = 0x5D,

            FileCloseReq = 0x74,

            FileCloseResp = 0x75,

            MmcProductionTestReq = 0x7A,

            MmcProductionTestResp = 0x7B
        }

        /// <summary>
        /// Read from the first data byte of replies; the listing and read loops accept only
        /// FILE2_OK, FILE2_MORE_DATA and FILE2_EMPTY, while open and close accept only FILE2_OK.
        /// </summary>
        private enum Status : int
        {
            FILE2_OK = 0,
            FILE2_FAIL = 1,
            FILE2_EBADF = 2,
            FILE2_EACCES = 3,
            FILE2_EEXIST = 4,
            FILE2_EMFILE = 5,
            FILE2_ENOENT = 6,
            FILE2_ESHARE = 7,
            FILE2_ENOSPC = 8,
            FILE2_ENOTREADY = 9,
            FILE2_EBADDIR = 10,
            FILE2_EINVAL = 11,
            FILE2_EFAIL = 12,
            FILE2_MORE_DATA = 13,
            FILE2_EMPTY = 14,
            FILE2_EIO = 15,
            FILE2_OFFSET_ERROR = 16,
            FILE2_FORMAT_FAIL = 17,
            FILE2_INIT_FAIL = 18,
            FILE2_PREDEF_CREATE_FAIL = 19,
            FILE2_EINVALIDPATH = 20,
            FILE2_EACCESSDENIED = 21,
            FILE2_UNMOVABLE_FILES = 22,
            FILE2_ILLEGAL_CRITERIA = 23,
            FILE2_EROOTFULL = 24,
            FILE2_EDEVICE = 25,
            FILE2_COPYRIGHT_FILES = 26
        }

        /// <summary>
        /// GetFileSystem casts the first reply byte straight to this enum, so 0, 1 and 2 map to
        /// None, FMan and File2, and any other byte becomes an unnamed value.
        /// </summary>
        public enum FileSystemType : int
        {
            None,
            FMan,
            File2
        }

        /// <summary>
        /// Each construction writes its message to the error trace as soon as the exception object
        /// is created.
        /// </summary>
        public class FileSystemException : Exception
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="FileSystemException"/> class with a specified error message.
            /// </summary>
            /// <param name="message">The message that describes the error.</param>
            public FileSystemException(string message)
                : base(message)
            {
                Tracer<FileSystem>.WriteError(message);
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="FileSystemException"/> class with a specified error message.
            /// </summary>
            /// <param name="format">The format string that describes the error.</param>
            /// <param name="args">Arguments that were used to genereate the error message.</param>
            public FileSystemException(string format, params object[] args)
                : base(string.Format(format, args))
            {
                Tracer<FileSystem>.WriteError(string.Format(format, args));
            }
        }

        /// <summary>
        /// Splits a 32-bit value into four bytes, most significant first: Marshal.SizeOf of a uint
        /// is 4, so the shift falls from 24 to 0. For example 0x00000105 gives 00 00 01 05; callers
        /// needing a 16-bit field take Skip(2) of the result.
        /// </summary>
        private static IEnumerable<byte> TtoA(uint Tx)
        {
            List<byte> data = new List<byte>();
            for (int a = 1; a <= Marshal.SizeOf(Tx); a++)
            {
                data.Add((byte)(Tx >> ((Marshal.SizeOf(Tx) - a) * 8)));
            }
            return data;
        }

        internal FileSystemType GetFileSystem()
        {
            Tracer<FactorySettings>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            // The request body is two zero bytes.
            var data = new byte[2].ToList();
            IsiMessage inMessage = new IsiMessage() { Resource = (byte)DeviceResource.File, MessageId = (byte)MessageId.FileSystemReq, IsiData = data.ToArray() };
            // One reply is expected, so SendAndReceive is used rather than the indication queue.
            IsiMessage messageResponse = this.messaging.SendAndReceive(inMessage, this.defaultWaitTimeout);

            if (messageResponse[IsiMessage.MessageIdIndex] != (byte)MessageId.FileSystemResp)
            {
                throw new FileSystemException("Unable get filesystem type, wrong message id: got {0}, expected {1}", messageResponse[IsiMessage.MessageIdIndex], (byte)MessageId.FileSystemResp);
            }

            // The first data byte of the reply is the filesystem kind.
            return (FileSystemType)messageResponse.IsiData[0];
        }

        internal bool IsCardInserted()
        {
            Tracer<FactorySettings>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            // The request body is the bytes 1 and 0, sent with the MmcProductionTestReq id.
            byte[] cardProductionData = new byte[2] { (byte)1, (byte)0 };
            IsiMessage inMessage = new IsiMessage() { Resource = (byte)DeviceResource.File, MessageId = (byte)MessageId.MmcProductionTestReq, IsiData = cardProductionData.ToArray() };
            IsiMessage messageResponse = this.messaging.SendAndReceive(inMessage, this.defaultWaitTimeout);

            if (messageResponse[IsiMessage.MessageIdIndex] != (byte)MessageId.MmcProductionTestResp)
            {
                throw new FileSystemException("Unable get close file, wrong message id: got {0}, expected {1}", messageResponse[IsiMessage.MessageIdIndex], (byte)MessageId.MmcProductionTestResp);
            }

            // A zero first data byte counts as inserted; any other value returns false.
            return messageResponse.IsiData[0] == 0;
        }

        /// <summary>
        /// Builds a tree rooted at a Directory item named src, taking one directory per pass from a
        /// stack, so the last pushed is listed first. Each kept entry is attached to its
        /// directory's Items with Parent and Path set. Throws FileSystemException on a wrong reply
        /// id, a status outside the three accepted ones, or a reply timeout.
        /// </summary>
        internal FileSystemItem GetDirectoryListing(string src, bool recursive = true, bool emptySubDirectories = true, bool hidden = true, bool system = true)
        {
            Stack<FileSystemItem> directoryStack = new Stack<FileSystemItem>();
            FileSystemItem directoryItem = new FileSystemItem { FileName = src, Type = FileSystemItem.ItemType.Directory };
            directoryStack.Push(directoryItem);

            while (directoryStack.Any())
            {
                FileSystemItem directory = directoryStack.Pop();
                // The root has no Path, which concatenates as empty; doubled separators collapse,
                // so a src of C:\ gives C:\\* and then C:\*.
                string directoryName = (directory.Path + directory.FileName + "\\*").Replace("\\\\", "\\");

                List<byte> request = new List<byte>();
                // Two-byte big-endian length holding the character count plus one; the ushort
                // widens to a uint, so TtoA returns four bytes and Skip(2) keeps the low two. A
                // six-character pattern gives 00 07.
                request.AddRange(TtoA((ushort)(directoryName.Count() + 1)).Skip(2));
                // The pattern follows as UTF-16 big-endian, two bytes per character, then two zero
                // bytes.
                request.AddRange(Encoding.BigEndianUnicode.GetBytes(directoryName));
                request.AddRange(new byte[2]); // unused
                // Pads the body to a multiple of four bytes: the pad is 2 minus ((count - 2) mod
                // 4), and count - 2 is always even, so the pad is 0 or 2. A four-character pattern
                // makes 2+8+2 = 12 bytes and gets no pad; five characters make 14 and get 2,
                // giving 16.
                request.AddRange(Enumerable.Repeat((byte)0x00, -request.Count() + (request.Count() - 2 + 4 - ((request.Count() - 2) % 4))));

                IsiMessage messageRequest = new IsiMessage { Resource = (byte)DeviceResource.File, MessageId = (byte)MessageId.DirectoryListGetReq, IsiData = request.ToArray() };

                // Stale indications are dropped before sending, so replies to an earlier request
                // cannot be read as part of this listing; clearing after the send could discard
                // the first reply.
                lock (this.responses) { this.responses.Clear(); }
                this.messaging.Send(messageRequest, this.defaultWaitTimeout);

                // The flag is inverted: it is reset to true for each reply and set to false only
                // on FILE2_MORE_DATA, so reading continues while the device reports more and stops
                // on FILE2_OK or FILE2_EMPTY.
                bool more = false;
                do
                {
                    more = true;
                    // The queued message is rebuilt from its raw Contents as an IsiMessage so its
                    // id byte and IsiData can be read.
                    IsiMessage messageResponse = new IsiMessage(this.WaitForResponse().Contents, false, false);

                    if (messageResponse[IsiMessage.MessageIdIndex] != (byte)MessageId.DirectoryListGetResp)
                    {
                        throw new FileSystemException("Unable get filesystem type, wrong message id: got {0}, expected {1}", messageResponse[IsiMessage.MessageIdIndex], (byte)MessageId.DirectoryListGetResp);
                    }

                    // Any status other than the three accepted below aborts the whole listing,
                    // discarding entries gathered so far.
                    Status status = (Status)messageResponse.IsiData[0];

                    switch (status)
                    {
                        case Status.FILE2_OK:
                        case Status.FILE2_MORE_DATA:
                        case Status.FILE2_EMPTY:
                            break;
                        default:
                            throw new FileSystemException("Unable to open file: error code {0}", status);
                    }
                    
                    // Each reply carries one entry, which is parsed even when the status is
                    // FILE2_EMPTY.
                    FileSystemItem item = ParseDirectoryListResponse(messageResponse.IsiData);

                    // An entry is dropped if it is hidden and hidden is false, if it is system and
                    // system is false, or if the status is FILE2_EMPTY and emptySubDirectories is
                    // false.
                    if ((hidden || !item.Hidden) &&
                        (system || !item.System) &&
                        (emptySubDirectories || status != Status.FILE2_EMPTY))
                    {
                        directory.Items.Add(item);
                        item.Parent = directory;
                        // Path is the parent's full path plus a separator, which the pattern on a
                        // later pass builds on.
                        item.Path = directory.Path + directory.FileName + "\\";

                        // Entries from a FILE2_EMPTY reply are never pushed; others only when
                        // their Directory flag is set and recursive is true.
                        if (item.Directory && status != Status.FILE2_EMPTY)
                        {
                            if (recursive)
                            {
                                directoryStack.Push(item);
                            }
                        }
                    }

                    if (status == Status.FILE2_MORE_DATA)
                    {
                        more = false;
                    }
                }
                while (!more);
            }

            // Returns the root item, whose Items hold the listed entries.
            return directoryItem;
        }

        /// <summary>
        /// Decodes one entry: data[0] is the status and fields from offset 2 are big-endian, so
        /// each slice is reversed before BitConverter, which reads host order. On a little-endian
        /// host, bytes 00 00 10 00 at offset 6 give a Size of 4096. Type starts as File.
        /// </summary>
        private FileSystemItem ParseDirectoryListResponse(byte[] data)
        {
            FileSystemItem item = new FileSystemItem
            {
                Mode = BitConverter.ToUInt32(data.Skip(2).Take(4).Reverse().ToArray(), 0),
                Size = BitConverter.ToUInt32(data.Skip(6).Take(4).Reverse().ToArray(), 0),
                AccessDate = BitConverter.ToUInt32(data.Skip(10).Take(4).Reverse().ToArray(), 0),
                AccessTime = BitConverter.ToUInt32(data.Skip(14).Take(4).Reverse().ToArray(), 0),
                DeviceId = BitConverter.ToUInt32(data.Skip(18).Take(4).Reverse().ToArray(), 0),
                FatAttributes = BitConverter.ToUInt32(data.Skip(22).Take(4).Reverse().ToArray(), 0),
                FileNameLength = BitConverter.ToUInt16(data.Skip(26).Take(2).Reverse().ToArray(), 0),
                Type = FileSystemItem.ItemType.File
            };

            // The name starts at offset 28 and FileNameLength counts one more than its characters,
            // so FileNameLength*2 - 2 bytes are decoded: a length of 5 reads 8 bytes, four
            // characters. A length of 0 makes Take negative, which yields an empty name.
            item.FileName = Encoding.BigEndianUnicode.GetString(data.Skip(28).Take((item.FileNameLength * 2) - 2).ToArray());
            
            // Bit 0x4000 of Mode marks the entry as a directory by changing Type.
            if((item.Mode & 0x4000) != 0)
            {
                item.Type = FileSystemItem.ItemType.Directory;
            }

            return item;
        }

        /// <summary>
        /// Flags are ORed into one value and OpenFile sends only its low byte; every combination
        /// fits, the largest being 0x7F.
        /// </summary>
        public enum AccessFlags : int
        {
            FILE2_O_RDONLY = 0x00,
            FILE2_O_WRONLY = 0x01,
            FILE2_O_RDWR = 0x02,
            FILE2_F_NOSHARE = 0x04,
            FILE2_O_APPEND = 0x08,
            FILE2_O_CREAT = 0x10,
            FILE2_O_TRUNC = 0x20,
            FILE2_O_EXCL = 0x40
        }

        /// <summary>
        /// Returns the device handle for the path. The body is the mode byte, a 0x01 byte, the
        /// two-byte length, the UTF-16 big-endian path and two zero bytes, without the padding the
        /// listing request adds.
        /// </summary>
        internal int OpenFile(string filePath, AccessFlags mode)
        {
            Tracer<FactorySettings>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            List<byte> data = new byte[] { (byte)mode, 0x01 }.ToList();
            // The low two bytes of characters plus one, so a 9-character path gives 00 0A.
            data.AddRange(TtoA((uint)(filePath.Count() + 1)).Skip(2));
            data.AddRange(Encoding.BigEndianUnicode.GetBytes(filePath));
            data.AddRange(new byte[2]); // unused
            IsiMessage inMessage = new IsiMessage() { Resource = (byte)DeviceResource.File, MessageId = (byte)MessageId.FileOpenReq, IsiData = data.ToArray() };
            IsiMessage messageResponse = this.messaging.SendAndReceive(inMessage, this.defaultWaitTimeout);

            if (messageResponse[IsiMessage.MessageIdIndex] != (byte)MessageId.FileOpenResp)
            {
                throw new FileSystemException("Unable get filesystem type, wrong message id: got {0}, expected {1}", messageResponse[IsiMessage.MessageIdIndex], (byte)MessageId.FileOpenResp);
            }

            // Any status but FILE2_OK throws, with the raw byte in the message.
            if (messageResponse.IsiData[0] != (byte)Status.FILE2_OK)
            {
                throw new FileSystemException("Unable to open file: error code {0}", messageResponse.IsiData[0]);
            }

            // The handle is data bytes 2 to 5, big-endian, so 00 00 00 07 returns 7.
            return BitConverter.ToInt32(messageResponse.IsiData.Skip(2).Take(4).Reverse().ToArray(), 0);
        }

        /// <summary>
        /// Reads a whole open file in one exchange: a single request is sent and replies are
        /// collected until one arrives without FILE2_MORE_DATA, with their payloads joined in
        /// order.
        /// </summary>
        internal IEnumerable<byte> ReadFile(int fileHandle)
        {
            Tracer<FactorySettings>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            List<byte> data = new List<byte>();
            List<byte> request = new List<byte>();
            request.AddRange(Enumerable.Repeat((byte)0x00, 2)); // unused                                                
            // Asks for up to 1280 bytes per reply, written as 00 00 05 00.
            request.AddRange(TtoA((uint)1280)); // read buf length
            // The handle from OpenFile, also four big-endian bytes.
            request.AddRange(TtoA((uint)fileHandle)); // handle            
            IsiMessage messageRequest = new IsiMessage { Resource = (byte)DeviceResource.File, MessageId = (byte)MessageId.FileReadReq, IsiData = request.ToArray() };

            // Cleared before sending, as in GetDirectoryListing, so leftover indications are not
            // read as file data.
            lock (this.responses) { this.responses.Clear(); }
            this.messaging.Send(messageRequest, this.defaultWaitTimeout);

            bool more = false;
            do
            {
                more = true;
                IsiMessage messageResponse = new IsiMessage(this.WaitForResponse().Contents, false, false);

                if (messageResponse[IsiMessage.MessageIdIndex] != (byte)MessageId.FileReadResp)
                {
                    throw new FileSystemException("Unable read file, wrong message id: got {0}, expected {1}", messageResponse[IsiMessage.MessageIdIndex], (byte)MessageId.FileReadResp);
                }

                Status status = (Status)messageResponse.IsiData[0];

                switch (status)
                {
                    case Status.FILE2_OK:
                    case Status.FILE2_MORE_DATA:
                    case Status.FILE2_EMPTY:
                        break;
                    default:
                        throw new FileSystemException("Unable to read file: error code {0}", status);
                }

                // Bytes 2 to 5 give this reply's payload length; the payload starts at offset 6.
                int bytesRead = (int)(BitConverter.ToUInt32(messageResponse.IsiData.Skip(2).Take(4).Reverse().ToArray(), 0));

                // A reply must hold at least bytesRead + 6 data bytes, so a full 1280-byte chunk
                // needs 1286.
                if(bytesRead + 6 > messageResponse.IsiData.Count())
                {
                    throw new FileSystemException("Unable to read file, message does not contain enough data: got {0} requested {1}", messageResponse.IsiData.Count(), bytesRead + 6);
                }

                data.AddRange(messageResponse.IsiData.Skip(6).Take(bytesRead));

                if (status == Status.FILE2_MORE_DATA)
                {
                    more = false;
                }
            }
            while (!more);

            return data;
        }

        /// <summary>
        /// Releases a handle from OpenFile: the body is two zero bytes then the handle as four
        /// big-endian bytes, and any status but FILE2_OK throws with the Status name.
        /// </summary>
        internal void CloseFile(int handle)
        {
            Tracer<FactorySettings>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            List<byte> data = new List<byte>();
            data.AddRange(Enumerable.Repeat((byte)0x00, 2)); // unused                                                
            data.AddRange(TtoA((uint)handle)); // handle            
            IsiMessage inMessage = new IsiMessage { Resource = (byte)DeviceResource.File, MessageId = (byte)MessageId.FileCloseReq, IsiData = data.ToArray() };
            IsiMessage messageResponse = this.messaging.SendAndReceive(inMessage, this.defaultWaitTimeout);

            if (messageResponse[IsiMessage.MessageIdIndex] != (byte)MessageId.FileCloseResp)
            {
                throw new FileSystemException("Unable get close file, wrong message id: got {0}, expected {1}", messageResponse[IsiMessage.MessageIdIndex], (byte)MessageId.FileCloseResp);
            }

            if (messageResponse.IsiData[0] != (byte)Status.FILE2_OK)
            {
                throw new FileSystemException("Unable to close file: error code {0}", (Status)messageResponse.IsiData[0]);
            }
        }
    }
}
