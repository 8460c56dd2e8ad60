/*
 * Shares a main window handle between processes through a named memory-mapped file. One side
 * reserves a new 1024-byte block under the channel name and writes the handle. The other side
 * opens the existing block by the same name and reads the handle back. Each instance allows one
 * Reserve call, which must come before any read or write. Dispose releases the mapping and lets
 * the instance reserve again.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace FuseUINext
{
    public class ProcessCommunication : IProcessCommunication, IDisposable
    {
        private readonly string channelName;
        private MemoryMappedFile memoryMappedFile;

        public ProcessCommunication(string channelName)
        {
            this.channelName = channelName;
        }

        public void ReserveForWriting()
        {
            if (memoryMappedFile != null)
            {
                throw new InvalidOperationException("Process Communication alreday reserved.");
            }

            const long blockSize = 1024;
            // CreateNew fails if a mapping with this name already exists, so only one writer can
            // hold a channel name at a time.
            memoryMappedFile = MemoryMappedFile.CreateNew(channelName, blockSize);
        }

        public void ReserveForReading()
        {
            if (memoryMappedFile != null)
            {
                throw new InvalidOperationException("Process Communication alreday reserved.");
            }

            // OpenExisting throws if no mapping with this name exists yet, so the writing side
            // must reserve first.
            memoryMappedFile = MemoryMappedFile.OpenExisting(channelName);
        }

        public void WriteMainWindowHandle(IntPtr handle)
        {
            // A zero handle is skipped, leaving the block unchanged.
            if (handle == IntPtr.Zero)
            {
                return;
            }

            using (var accessor = memoryMappedFile.CreateViewStream())
            {
                var writer = new BinaryWriter(accessor);
                // The handle is stored as a 64-bit value at offset 0, so writer and reader share
                // the same 8-byte layout whatever their pointer size.
                writer.Write(handle.ToInt64());
            }
        }

        public IntPtr ReadMainWindowHandle()
        {
            using (var accessor = memoryMappedFile.CreateViewStream())
            {
                var reader = new BinaryReader(accessor);
                return new IntPtr(reader.ReadInt64());
            }
        }

        public void Dispose()
        {
            if (memoryMappedFile != null)
            {
                memoryMappedFile.Dispose();
                memoryMappedFile = null;
            }
        }
    }
}
