/*
 * The shell's FILEDESCRIPTORW and FILEGROUPDESCRIPTORW records, built in memory for the
 * "FileGroupDescriptorW" clipboard format of a drag: the count of files followed by one
 * 592-byte descriptor per file (flags, times, size and a 260-character name).
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Shell32
{
    using System;
    using System.IO;
    using System.Text;

    public sealed class FileDescriptor
    {
        public FileDescriptor(string fileName, ulong fileSize, DateTime writeTime, bool showProgress, bool linkUi)
        {
            this.FileName = fileName;
            this.FileSize = fileSize;
            this.WriteTime = writeTime;
            this.Flags = FileDescriptorFlags.FileSize | FileDescriptorFlags.WriteTime
                | (showProgress ? FileDescriptorFlags.ProgressUI : FileDescriptorFlags.None)
                | (linkUi ? FileDescriptorFlags.LinkUI : FileDescriptorFlags.None);
        }

        public string FileName { get; private set; }

        public ulong FileSize { get; private set; }

        public DateTime WriteTime { get; private set; }

        public FileDescriptorFlags Flags { get; private set; }

        internal void WriteTo(BinaryWriter writer)
        {
            writer.Write((uint)this.Flags);
            writer.Write(new byte[16]); // clsid
            writer.Write(new byte[16]); // sizel, pointl
            writer.Write(0u); // attributes
            writer.Write(0L); // creation time
            writer.Write(0L); // last access time
            writer.Write(this.WriteTime.ToFileTime());
            writer.Write((uint)(this.FileSize >> 32));
            writer.Write((uint)(this.FileSize & 0xFFFFFFFF));
            var name = new byte[520];
            byte[] text = Encoding.Unicode.GetBytes(this.FileName);
            Array.Copy(text, name, Math.Min(text.Length, name.Length - 2));
            writer.Write(name);
        }
    }

    public sealed class FileGroupDescriptor
    {
        private readonly FileDescriptor[] descriptors;

        public FileGroupDescriptor(FileDescriptor[] descriptors)
        {
            this.descriptors = descriptors;
        }

        public byte[] ToArray()
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write((uint)this.descriptors.Length);
                foreach (FileDescriptor descriptor in this.descriptors)
                {
                    descriptor.WriteTo(writer);
                }

                writer.Flush();
                return stream.ToArray();
            }
        }
    }
}
