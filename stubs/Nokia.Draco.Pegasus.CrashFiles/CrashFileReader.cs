/*
 * Stand-in for the crash file library of Draco (Pegasus) phones, which reads and erases the
 * phone's mobile crash files and x-files through the phone's file system server. The simulated
 * phone keeps them as comma separated file names in draco.crashfiles and draco.xfiles: a read
 * saves each one into the folder (its text names the file and the phone's model), an erase
 * empties the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using FuseLib;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;

namespace Nokia.Draco.Pegasus.CrashFiles
{
    /// <summary>
    /// Reads and erases the crash files of the phone.
    /// </summary>
    public interface ICrashFileReader : IInitializable, IReleasable
    {
        ReadOnlyCollection<MobileCrashFile> ReadMobileCrashFiles(string directory);

        ReadOnlyCollection<XFile> ReadXFiles(string directory);

        void EraseMobileCrashFiles();

        void EraseXFiles();
    }

    /// <summary>
    /// A crash file saved from the phone.
    /// </summary>
    public class MobileCrashFile
    {
        public MobileCrashFile(string fullName)
        {
            this.FullName = fullName;
        }

        public string FullName { get; private set; }
    }

    /// <summary>
    /// An x-file saved from the phone.
    /// </summary>
    public class XFile : MobileCrashFile
    {
        public XFile(string fullName)
            : base(fullName)
        {
        }
    }

    /// <summary>
    /// Reads and erases the crash files of a Draco phone.
    /// </summary>
    public class CrashFileReader : ICrashFileReader
    {
        private readonly IDracoConnection connection;
        private bool initialized;

        private CrashFileReader(IDracoConnection connection)
        {
            this.connection = connection;
        }

        public static ICrashFileReader CreateInstance(IDracoConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            return new CrashFileReader(connection);
        }

        public void Initialize()
        {
            if (!(this.connection.GetMessaging() is IDracoIsiMessaging))
            {
                throw new WrongConnectionTypeException("The connection has no ISI messaging.");
            }

            this.initialized = true;
        }

        public void Release()
        {
            this.initialized = false;
        }

        public ReadOnlyCollection<MobileCrashFile> ReadMobileCrashFiles(string directory)
        {
            return this.Read("draco.crashfiles", directory, name => new MobileCrashFile(name));
        }

        public ReadOnlyCollection<XFile> ReadXFiles(string directory)
        {
            return this.Read("draco.xfiles", directory, name => new XFile(name));
        }

        public void EraseMobileCrashFiles()
        {
            this.EnsureConnected();
            StandInPhone.Set("draco.crashfiles", string.Empty);
        }

        public void EraseXFiles()
        {
            this.EnsureConnected();
            StandInPhone.Set("draco.xfiles", string.Empty);
        }

        private ReadOnlyCollection<T> Read<T>(string key, string directory, Func<string, T> create)
        {
            this.EnsureConnected();
            var files = new List<T>();
            foreach (string name in StandInPhone.Get(key, string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string path = Path.Combine(directory, name.Trim());
                File.WriteAllText(path, name.Trim() + " of " + StandInPhone.Get("product.name"));
                files.Add(create(path));
            }

            return files.AsReadOnly();
        }

        private void EnsureConnected()
        {
            if (!this.initialized || !StandInPhone.IsConnected)
            {
                throw new InvalidOperationException("No phone: the crash file reader is not initialized or the phone is gone.");
            }
        }
    }
}
