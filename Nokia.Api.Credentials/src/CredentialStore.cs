/*
 * Keeps each application's credential in a file of the current user's local application data
 * (Nokia\Credentials\<application unique id>.xml), so that the launcher and the application it
 * starts share it. The password is encrypted for the current user with the data protection API;
 * a file that cannot be read or decrypted counts as no credential. A named mutex serialises access
 * between the processes.
 */
namespace Nokia.Api.Credentials
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using System.Xml.Linq;
    using Nokia.FiRe.Repository;
    using File = System.IO.File;

    /// <summary>
    /// Stores the credentials of applications for the current user.
    /// </summary>
    public sealed class CredentialStore : ICredentialStore
    {
        private static readonly byte[] Entropy = Encoding.UTF8.GetBytes("Nokia.Api.Credentials");

        private readonly string directoryPath;
        private readonly Mutex mutex = new Mutex(false, @"Local\Nokia.Api.Credentials.CredentialStore");
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialStore"/> class.
        /// </summary>
        public CredentialStore()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.Combine("Nokia", "Credentials")))
        {
        }

        internal CredentialStore(string directoryPath)
        {
            this.directoryPath = directoryPath;
        }

        /// <summary>
        /// Gets a reader of the stored credentials.
        /// </summary>
        /// <returns>The credential store reader.</returns>
        public static ICredentialStoreReader GetCredentialStoreReader()
        {
            return new CredentialStore();
        }

        public UserCredential ReadCredentials(string applicationUniqueId)
        {
            string path = this.GetFilePath(applicationUniqueId);
            return this.Locked(() =>
            {
                if (!File.Exists(path))
                {
                    return null;
                }

                try
                {
                    XElement root = XDocument.Load(path).Root;
                    XElement server = root.Element("ServerConfiguration");
                    ServerConfiguration serverConfiguration = null;
                    if (server != null)
                    {
                        serverConfiguration = new ServerConfiguration
                        {
                            Name = (string)server.Element("Name"),
                            AuthenticationMethod = (AuthenticationMethod)Enum.Parse(typeof(AuthenticationMethod), (string)server.Element("AuthenticationMethod")),
                            AuthenticationRequired = (bool)server.Element("AuthenticationRequired"),
                            AuthenticationUrl = (string)server.Element("AuthenticationUrl"),
                            RepositoryUrl = (string)server.Element("RepositoryUrl"),
                            ReleaseNotesUrl = (string)server.Element("ReleaseNotesUrl"),
                            ServiceBreakNotificationUrl = (string)server.Element("ServiceBreakNotificationUrl")
                        };
                    }

                    string password = null;
                    string protectedPassword = (string)root.Element("Password");
                    if (!string.IsNullOrEmpty(protectedPassword))
                    {
                        byte[] bytes = ProtectedData.Unprotect(Convert.FromBase64String(protectedPassword), Entropy, DataProtectionScope.CurrentUser);
                        password = Encoding.UTF8.GetString(bytes);
                    }

                    return new UserCredential((string)root.Element("UserName"), password, serverConfiguration)
                    {
                        WorkOffline = (bool)root.Element("WorkOffline")
                    };
                }
                catch (Exception ex)
                {
                    if (ex is XmlException || ex is CryptographicException || ex is FormatException || ex is ArgumentException || ex is NullReferenceException || ex is IOException)
                    {
                        return null;
                    }

                    throw;
                }
            });
        }

        public void WriteCredentials(string applicationUniqueId, UserCredential credential)
        {
            if (credential == null)
            {
                throw new ArgumentNullException("credential");
            }

            string path = this.GetFilePath(applicationUniqueId);
            var root = new XElement(
                "Credential",
                new XElement("UserName", credential.UserName ?? string.Empty),
                new XElement("Password", credential.Password == null ? string.Empty : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(credential.Password), Entropy, DataProtectionScope.CurrentUser))),
                new XElement("WorkOffline", credential.WorkOffline));
            ServerConfiguration server = credential.ServerConfiguration;
            if (server != null)
            {
                root.Add(new XElement(
                    "ServerConfiguration",
                    new XElement("Name", server.Name ?? string.Empty),
                    new XElement("AuthenticationMethod", server.AuthenticationMethod.ToString()),
                    new XElement("AuthenticationRequired", server.AuthenticationRequired),
                    new XElement("AuthenticationUrl", server.AuthenticationUrl ?? string.Empty),
                    new XElement("RepositoryUrl", server.RepositoryUrl ?? string.Empty),
                    new XElement("ReleaseNotesUrl", server.ReleaseNotesUrl ?? string.Empty),
                    new XElement("ServiceBreakNotificationUrl", server.ServiceBreakNotificationUrl ?? string.Empty)));
            }

            this.Locked(() =>
            {
                Directory.CreateDirectory(this.directoryPath);
                new XDocument(root).Save(path);
                return (object)null;
            });
        }

        public void InvalidateCredentials(string applicationUniqueId)
        {
            string path = this.GetFilePath(applicationUniqueId);
            this.Locked(() =>
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                return (object)null;
            });
        }

        public void Dispose()
        {
            if (!this.disposed)
            {
                this.mutex.Dispose();
                this.disposed = true;
            }
        }

        private string GetFilePath(string applicationUniqueId)
        {
            if (string.IsNullOrEmpty(applicationUniqueId))
            {
                throw new ArgumentException("The application unique identifier must not be empty.", "applicationUniqueId");
            }

            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                applicationUniqueId = applicationUniqueId.Replace(invalid, '_');
            }

            return Path.Combine(this.directoryPath, applicationUniqueId.ToUpper(CultureInfo.InvariantCulture) + ".xml");
        }

        private T Locked<T>(Func<T> action)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }

            try
            {
                this.mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
            }

            try
            {
                return action();
            }
            finally
            {
                this.mutex.ReleaseMutex();
            }
        }
    }
}
