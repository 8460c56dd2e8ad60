// Stands in for the firmware repository server (FiRe): the sign-in pages the client's
// AuthenticationClient walks through, the SOAP interface (rpc/encoded) its FiReSoapClient proxy
// calls, and the file downloads of its DownloadClient. Everything comes from a local folder:
//   <folder>/users.txt                               "user = password" lines; without it no sign-in is asked
//   <folder>/<product type>/product.txt              optional "marketName = ..."
//   <folder>/<product type>/<product code>/variant.txt   optional "name = ...", "swVersion = ...", "variantVersion = ..."
//   <folder>/<product type>/<product code>/...       the files of that variant package (subfolders become relative paths)
//   <folder>/<product type>/*                        files beside the product codes: the product type's service files
//   <folder>/packets/<application id>/<packet id>/   an installation packet's files; optional "packet.txt" with
//                                                    "version = ..." and "description = ..."
//   <folder>/reports/                                the status reports it is sent, one XML file each
namespace FiReRepositoryServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Nokia.FiRe.Repository.ServiceModel;

    /// <summary>
    /// A small firmware repository answering on a loopback address from a folder of packages.
    /// </summary>
    public sealed class RepositoryServer : IDisposable
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string EncodingNamespace = "http://schemas.xmlsoap.org/soap/encoding/";
        private const string MethodNamespace = "http://www.care-suite-interface.example/POSTI_CareSuite_Interface.wsdl";
        private const string FaultPrefix = "com.nokia.posti.server.caresuite.webservice.";

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> signInTokens = new HashSet<string>();
        private readonly HashSet<string> sessions = new HashSet<string>();
        private readonly object gate = new object();
        private Thread thread;
        private int reportCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryServer"/> class.
        /// </summary>
        /// <param name="folder">The folder of packages to serve; reports are kept in its "reports" folder.</param>
        /// <param name="address">The address to answer on, such as http://127.0.0.1:8085/.</param>
        public RepositoryServer(string folder, string address)
        {
            this.Folder = Path.GetFullPath(folder);
            this.Address = address.EndsWith("/", StringComparison.Ordinal) ? address : address + "/";
            this.listener.Prefixes.Add(this.Address);

            string usersFile = Path.Combine(this.Folder, "users.txt");
            if (System.IO.File.Exists(usersFile))
            {
                foreach (var pair in ReadSettings(usersFile))
                {
                    this.users[pair.Key] = pair.Value;
                }
            }
        }

        /// <summary>Gets the folder of packages.</summary>
        public string Folder { get; private set; }

        /// <summary>Gets the address the server answers on.</summary>
        public string Address { get; private set; }

        /// <summary>Gets the sign-in address (the client's AuthenticationUrl).</summary>
        public string AuthenticationUrl
        {
            get { return this.Address + "auth"; }
        }

        /// <summary>Gets the SOAP interface address (the client's RepositoryUrl).</summary>
        public string RepositoryUrl
        {
            get { return this.Address + "repository"; }
        }

        /// <summary>Gets the folder the received reports are kept in.</summary>
        public string ReportsFolder
        {
            get { return Path.Combine(this.Folder, "reports"); }
        }

        /// <summary>
        /// Starts answering requests.
        /// </summary>
        public void Start()
        {
            this.listener.Start();
            this.thread = new Thread(this.Listen) { IsBackground = true, Name = "FiReRepositoryServer" };
            this.thread.Start();
        }

        /// <summary>
        /// Stops answering requests.
        /// </summary>
        public void Dispose()
        {
            if (this.listener.IsListening)
            {
                this.listener.Stop();
            }

            this.listener.Close();
        }

        private static Dictionary<string, string> ReadSettings(string fileName)
        {
            var settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in System.IO.File.ReadAllLines(fileName))
            {
                int index = line.IndexOf('=');
                if (index > 0 && !line.TrimStart().StartsWith("#", StringComparison.Ordinal))
                {
                    settings[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }

            return settings;
        }

        private static string Setting(Dictionary<string, string> settings, string key, string defaultValue)
        {
            string value;
            return settings.TryGetValue(key, out value) ? value : defaultValue;
        }

        private void Listen()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(state => this.Handle((HttpListenerContext)state), context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimStart('/');
                if (path == "auth")
                {
                    this.HandleAuthentication(context);
                }
                else if (path == "login.fcc")
                {
                    this.HandleSignIn(context);
                }
                else if (path == "repository")
                {
                    this.HandleSoap(context);
                }
                else if (path.StartsWith("files/", StringComparison.Ordinal))
                {
                    this.HandleDownload(context, Uri.UnescapeDataString(path.Substring("files/".Length)));
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try
                {
                    context.Response.StatusCode = 500;
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                try
                {
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        // The sign-in check: a valid sign-in cookie (or no users to sign in) gives a session cookie,
        // anything else is sent on to the sign-in form.
        private void HandleAuthentication(HttpListenerContext context)
        {
            Cookie token = context.Request.Cookies["SMSESSION"] ?? context.Request.Cookies["FORMCRED"];
            bool signedIn;
            lock (this.gate)
            {
                signedIn = this.users.Count == 0 || (token != null && this.signInTokens.Contains(token.Value));
            }

            if (!signedIn)
            {
                context.Response.StatusCode = 302;
                context.Response.RedirectLocation = this.Address + "login.fcc";
                return;
            }

            string session = Guid.NewGuid().ToString("N");
            lock (this.gate)
            {
                this.sessions.Add(session);
            }

            context.Response.Headers.Add("Set-Cookie", "JSESSIONID=" + session + "; Path=/");
            context.Response.Headers.Add("Set-Cookie", "SMSESSION=" + (token != null ? token.Value : session) + "; Path=/");
            WriteText(context, "text/html", "<html><body>Signed in.</body></html>");
        }

        // The sign-in form: the right user name and password give a sign-in cookie, a wrong one none.
        private void HandleSignIn(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            var form = body.Split('&')
                .Select(part => part.Split(new[] { '=' }, 2))
                .Where(part => part.Length == 2)
                .ToDictionary(part => Uri.UnescapeDataString(part[0].Replace('+', ' ')), part => Uri.UnescapeDataString(part[1].Replace('+', ' ')));
            string user = form.ContainsKey("USER") ? form["USER"] : null;
            string password = form.ContainsKey("PASSWORD") ? form["PASSWORD"] : null;

            string expected;
            if (user != null && this.users.TryGetValue(user, out expected) && expected == password)
            {
                string token = Guid.NewGuid().ToString("N");
                lock (this.gate)
                {
                    this.signInTokens.Add(token);
                }

                context.Response.Headers.Add("Set-Cookie", "SMSESSION=" + token + "; Path=/");
                WriteText(context, "text/html", "<html><body>Welcome.</body></html>");
            }
            else
            {
                WriteText(context, "text/html", "<html><body>Web Single Sign-On Login Page: wrong user name or password.</body></html>");
            }
        }

        private void HandleSoap(HttpListenerContext context)
        {
            XDocument request = XDocument.Load(context.Request.InputStream);
            XElement call = request.Root.Element(XName.Get("Body", SoapNamespace)).Elements().First();
            string method = call.Name.LocalName;
            string[] args = call.Elements().Select(element => element.Value).ToArray();

            bool authorized;
            lock (this.gate)
            {
                authorized = this.users.Count == 0 || (args.Length > 0 && this.sessions.Contains(args[0]));
            }

            if (!authorized)
            {
                WriteFault(context, FaultPrefix + "UnauthorizedFault: the session is not signed in.");
                return;
            }

            try
            {
                switch (method)
                {
                    case "GetProductList":
                        WriteResult(context, method, this.GetProducts(args[1]).ToArray());
                        break;
                    case "GetListOfAllProductCodes":
                        WriteResult(context, method, this.GetProductCodeFolders(args[1], null).Select(d => d.Name).ToArray());
                        break;
                    case "GetListOfAllLatestVariants":
                        // The file list inclusion is the last argument; a null string before it is left out of the call.
                        WriteResult(context, method, this.GetProductCodeFolders(args[1], args[2]).Select(d => this.GetVariant5(args[1], d, ParseInt(args[args.Length - 1]))).ToArray());
                        break;
                    case "GetListOfAllLatestVariants2":
                        // A null product code is left out of the call: it is found by its parameter name.
                        string productCode = call.Elements().Where(element => element.Name.LocalName == "string1").Select(element => element.Value).FirstOrDefault();
                        WriteResult(context, method, this.GetProductCodeFolders(args[1], productCode).Select(d => this.GetVariant6(args[1], d, ParseInt(args[args.Length - 1]))).ToArray());
                        break;
                    case "GetProductConfigFileList5":
                        WriteResult(context, method, this.GetServiceFiles(args[1], ParseInt(args[2])).ToArray());
                        break;
                    case "GetInstallPacketList":
                        WriteResult(context, method, this.GetPacketFolders(args[1], null).Select(d => long.Parse(d.Name, CultureInfo.InvariantCulture)).ToArray());
                        break;
                    case "GetInstallPacket":
                        WriteResult(context, method, this.GetInstallPacket(this.GetPacketFolders(null, args[1]).Single()));
                        break;
                    case "ReportUpdateStatus3":
                        WriteResult(context, method, new ReportMessage3 { status = 0, transactionID = this.KeepReport(call) });
                        break;
                    case "ReportUpdateStatus4":
                        WriteResult(context, method, new ReportMessage4 { status = 0, transactionID = this.KeepReport(call) });
                        break;
                    default:
                        WriteFault(context, "The method " + method + " is not served by this repository.");
                        break;
                }
            }
            catch (KeyNotFoundException ex)
            {
                WriteFault(context, ex.Message);
            }
        }

        private static int ParseInt(string value)
        {
            return int.Parse(value, CultureInfo.InvariantCulture);
        }

        private IEnumerable<Product> GetProducts(string productType)
        {
            long id = 0;
            foreach (var folder in this.GetProductTypeFolders(productType))
            {
                string productFile = Path.Combine(folder.FullName, "product.txt");
                var settings = System.IO.File.Exists(productFile) ? ReadSettings(productFile) : new Dictionary<string, string>();
                yield return new Product
                {
                    productID = ++id,
                    productType = folder.Name,
                    marketName = Setting(settings, "marketName", folder.Name),
                    image = new byte[0],
                    corePlatform = Setting(settings, "corePlatform", string.Empty),
                    supportedFlashSequences = Setting(settings, "supportedFlashSequences", string.Empty),
                    files = new Nokia.FiRe.Repository.ServiceModel.File[0]
                };
            }
        }

        private IEnumerable<DirectoryInfo> GetProductTypeFolders(string productType)
        {
            var folders = new DirectoryInfo(this.Folder).GetDirectories()
                .Where(d => d.Name != "reports" && d.Name != "packets")
                .Where(d => string.IsNullOrEmpty(productType) || string.Equals(d.Name, productType, StringComparison.OrdinalIgnoreCase))
                .OrderBy(d => d.Name, StringComparer.Ordinal)
                .ToList();
            if (!string.IsNullOrEmpty(productType) && folders.Count == 0)
            {
                throw new KeyNotFoundException(FaultPrefix + "ProductTypeNotFoundFault: " + productType);
            }

            return folders;
        }

        private IEnumerable<DirectoryInfo> GetProductCodeFolders(string productType, string productCode)
        {
            var folders = this.GetProductTypeFolders(productType)
                .SelectMany(d => d.GetDirectories())
                .Where(d => string.IsNullOrEmpty(productCode) || string.Equals(d.Name, productCode, StringComparison.OrdinalIgnoreCase))
                .OrderBy(d => d.Name, StringComparer.Ordinal)
                .ToList();
            if (!string.IsNullOrEmpty(productCode) && folders.Count == 0)
            {
                throw new KeyNotFoundException(FaultPrefix + "ProductCodeNotFoundFault: " + productCode);
            }

            return folders;
        }

        private IEnumerable<File5> GetServiceFiles(string productType, int fileType)
        {
            return this.GetProductTypeFolders(productType)
                .SelectMany(d => d.GetFiles().Where(f => f.Name != "product.txt").Select(f => new { Folder = d, File = f }))
                .Select(x =>
                {
                    var file = this.GetFile4(x.Folder, x.File);
                    return new File5
                    {
                        fileName = file.fileName,
                        relativePath = file.relativePath,
                        fileSize = file.fileSize,
                        downloadURL = file.downloadURL,
                        checksum = file.checksum,
                        checksumType = file.checksumType,
                        fileType = fileType
                    };
                });
        }

        private IEnumerable<DirectoryInfo> GetPacketFolders(string applicationId, string packetId)
        {
            var root = new DirectoryInfo(Path.Combine(this.Folder, "packets"));
            var folders = (root.Exists ? root.GetDirectories() : new DirectoryInfo[0])
                .Where(d => applicationId == null || d.Name == applicationId)
                .SelectMany(d => d.GetDirectories())
                .Where(d => packetId == null || d.Name == packetId)
                .OrderBy(d => d.Name, StringComparer.Ordinal)
                .ToList();
            if (packetId != null && folders.Count == 0)
            {
                throw new KeyNotFoundException("Install packet " + packetId + " was not found.");
            }

            return folders;
        }

        private InstallPacket GetInstallPacket(DirectoryInfo folder)
        {
            string packetFile = Path.Combine(folder.FullName, "packet.txt");
            var settings = System.IO.File.Exists(packetFile) ? ReadSettings(packetFile) : new Dictionary<string, string>();
            return new InstallPacket
            {
                installPacketID = long.Parse(folder.Name, CultureInfo.InvariantCulture),
                applicationID = long.Parse(folder.Parent.Name, CultureInfo.InvariantCulture),
                version = Setting(settings, "version", "1.0"),
                description = Setting(settings, "description", string.Empty),
                files = folder.GetFiles("*", SearchOption.AllDirectories)
                    .Where(f => f.FullName != packetFile)
                    .OrderBy(f => f.FullName, StringComparer.Ordinal)
                    .Select(f =>
                    {
                        var file = this.GetFile4(folder, f);
                        return new Nokia.FiRe.Repository.ServiceModel.File { fileName = file.fileName, relativePath = file.relativePath, fileSize = file.fileSize, downloadURL = file.downloadURL };
                    })
                    .ToArray()
            };
        }

        private Variant5 GetVariant5(string productType, DirectoryInfo folder, int includeFileList)
        {
            var variant = this.GetVariant6(productType, folder, includeFileList);
            return new Variant5
            {
                variantID = variant.variantID,
                name = variant.name,
                productCode = variant.productCode,
                mandatoryFilesSize = variant.mandatoryFilesSize,
                optionalFilesSize = variant.optionalFilesSize,
                files = variant.files,
                variantVersion = new VariantVersion { swVersion = variant.variantPkgVersion.swVersion, versions = variant.variantPkgVersion.versions }
            };
        }

        private Variant6 GetVariant6(string productType, DirectoryInfo folder, int includeFileList)
        {
            string variantFile = Path.Combine(folder.FullName, "variant.txt");
            var settings = System.IO.File.Exists(variantFile) ? ReadSettings(variantFile) : new Dictionary<string, string>();
            var allFiles = folder.GetFiles("*", SearchOption.AllDirectories)
                .Where(f => f.FullName != variantFile)
                .OrderBy(f => f.FullName, StringComparer.Ordinal)
                .ToList();

            // FileListInclusion: 0 = none, 1 = the packing list (.vpl) only, 2 = all files.
            var files = allFiles
                .Where(f => includeFileList == 2 || (includeFileList == 1 && f.Extension.Equals(".vpl", StringComparison.OrdinalIgnoreCase)))
                .Select(f => this.GetFile4(folder, f))
                .ToArray();

            string swVersion = Setting(settings, "swVersion", "1.0");
            return new Variant6
            {
                variantID = Math.Abs((long)folder.FullName.GetHashCode()),
                name = Setting(settings, "name", folder.Name),
                productCode = folder.Name,
                mandatoryFilesSize = allFiles.Sum(f => f.Length),
                optionalFilesSize = 0,
                files = files,
                variantPkgVersion = new VariantPackageVersion
                {
                    swVersion = swVersion,
                    variantVersion = Setting(settings, "variantVersion", string.Empty),
                    versions = new[] { new Nokia.FiRe.Repository.ServiceModel.Version { versionID = 1, version = swVersion } }
                }
            };
        }

        private File4 GetFile4(DirectoryInfo variantFolder, FileInfo file)
        {
            string relativeDirectory = file.DirectoryName.Length > variantFolder.FullName.Length
                ? file.DirectoryName.Substring(variantFolder.FullName.Length + 1).Replace(Path.DirectorySeparatorChar, '/')
                : string.Empty;
            string relativeToRoot = file.FullName.Substring(this.Folder.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
            return new File4
            {
                fileName = file.Name,
                relativePath = relativeDirectory,
                fileSize = file.Length,
                downloadURL = this.Address + "files/" + string.Join("/", relativeToRoot.Split('/').Select(Uri.EscapeDataString)),
                checksum = Crc32(file.FullName).ToString(CultureInfo.InvariantCulture),
                checksumType = 1
            };
        }

        private static uint Crc32(string fileName)
        {
            uint crc = uint.MaxValue;
            foreach (byte b in System.IO.File.ReadAllBytes(fileName))
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }

            return ~crc;
        }

        private long KeepReport(XElement call)
        {
            long id = Interlocked.Increment(ref this.reportCount);
            Directory.CreateDirectory(this.ReportsFolder);
            string name = string.Format(CultureInfo.InvariantCulture, "{0:yyyyMMddHHmmssfff}-{1}-{2}.xml", DateTime.UtcNow, id, call.Name.LocalName);
            new XDocument(call).Save(Path.Combine(this.ReportsFolder, name));
            return id;
        }

        private void HandleDownload(HttpListenerContext context, string relativePath)
        {
            string fullPath = Path.GetFullPath(Path.Combine(this.Folder, relativePath));
            if (!fullPath.StartsWith(this.Folder + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !System.IO.File.Exists(fullPath))
            {
                context.Response.StatusCode = 404;
                return;
            }

            byte[] content = System.IO.File.ReadAllBytes(fullPath);
            long start = 0;
            long end = content.Length - 1;
            string range = context.Request.Headers["Range"];
            if (!string.IsNullOrEmpty(range) && range.StartsWith("bytes=", StringComparison.Ordinal))
            {
                string[] bounds = range.Substring("bytes=".Length).Split('-');
                start = long.Parse(bounds[0], CultureInfo.InvariantCulture);
                if (bounds.Length > 1 && bounds[1].Length > 0)
                {
                    end = Math.Min(end, long.Parse(bounds[1], CultureInfo.InvariantCulture));
                }

                context.Response.StatusCode = 206;
                context.Response.AddHeader("Content-Range", string.Format(CultureInfo.InvariantCulture, "bytes {0}-{1}/{2}", start, end, content.Length));
            }

            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = end - start + 1;
            context.Response.OutputStream.Write(content, (int)start, (int)(end - start + 1));
        }

        private static void WriteText(HttpListenerContext context, string contentType, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        // Writes an rpc/encoded response "<method>Response" with one "result" part, as the proxy reads it.
        private static void WriteResult(HttpListenerContext context, string method, object result)
        {
            var member = new XmlReflectionMember { MemberName = "result", MemberType = result.GetType() };
            member.SoapAttributes = new SoapAttributes { SoapElement = new SoapElementAttribute("result") };
            var mapping = new SoapReflectionImporter().ImportMembersMapping(method + "Response", MethodNamespace, new[] { member }, true, true);
            var serializer = XmlSerializer.FromMappings(new XmlMapping[] { mapping })[0];
            WriteEnvelope(context, 200, writer => serializer.Serialize(writer, new[] { result }));
        }

        private static void WriteFault(HttpListenerContext context, string message)
        {
            WriteEnvelope(context, 500, writer =>
            {
                writer.WriteStartElement("soap", "Fault", SoapNamespace);
                writer.WriteElementString("faultcode", "soap:Server");
                writer.WriteElementString("faultstring", message);
                writer.WriteEndElement();
            });
        }

        private static void WriteEnvelope(HttpListenerContext context, int statusCode, Action<XmlWriter> writeBody)
        {
            var buffer = new MemoryStream();
            using (var writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteAttributeString("xmlns", "soapenc", null, EncodingNamespace);
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteStartElement("soap", "Body", SoapNamespace);
                writer.WriteAttributeString("soap", "encodingStyle", SoapNamespace, EncodingNamespace);
                writeBody(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            context.Response.StatusCode = statusCode;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = buffer.Length;
            buffer.WriteTo(context.Response.OutputStream);
        }
    }
}
