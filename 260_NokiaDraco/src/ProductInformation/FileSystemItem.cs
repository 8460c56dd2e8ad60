using System;
using System.Collections.Generic;

namespace Nokia.Draco.ProductInformation
{
    /// <summary>
    /// Filesystem item, either directory or file.
    /// </summary>
    public class FileSystemItem
    {
        /// <summary>
        /// Parent directory.
        /// </summary>
        public FileSystemItem Parent
        {
            get;
            internal set;
        }

        /// <summary>
        /// File name or directory name.
        /// </summary>
        public string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// If the item is a directory, contains the items for the directory.
        /// </summary>
        public List<FileSystemItem> Items
        {
            get;
            set;
        }

        public ItemType Type
        {
            get;
            set;
        }

        public enum ItemType
        {
            Unknown,
            File,
            Directory
        }

        public string Path
        {
            get;
            set;
        }

        /// <summary>
        /// is hidden
        /// </summary>
        public bool Hidden
        {
            get;
            set;
        }

        public bool System
        {
            get;
            set;
        }

        public bool Directory
        {
            get;
            set;
        }

        /// <summary>
        /// File mode
        /// </summary>
        public uint Mode
        {
            get;
            set;
        }

        /// <summary>
        /// The size of the file in byteds
        /// </summary>
        public uint Size
        {
            get;
            set;
        }

        /// <summary>
        /// File access date
        /// </summary>
        public uint AccessDate
        {
            get;
            set;
        }

        /// <summary>
        /// File acce time
        /// </summary>
        public uint AccessTime
        {
            get;
            set;
        }

        /// <summary>
        /// Type of the device 
        /// </summary>
        public uint DeviceId
        {
            get;
            set;
        }

        /// <summary>
        /// Fat attributes of the file
        /// </summary>
        public uint FatAttributes
        {
            get;
            set;
        }

        /// <summary>
        /// Length of the filename
        /// </summary>
        public ushort FileNameLength
        {
            get;
            set;
        }

        public FileSystemItem()
        {
            this.Parent = null;
            this.Items = new List<FileSystemItem>();
        }
    }
}
